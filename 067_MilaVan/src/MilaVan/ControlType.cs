namespace MilaVan
{
    /// <summary>
    /// EMGrid单元格中可创建的控件类型
    /// </summary>
    public enum ControlType
    {
        /// <summary>
        /// Any SelControl entry is compared against Select.
        /// </summary>
        Select = 0,
        /// <summary>
        /// The drop-down whose items are the text list EMComboItemsText: a form field's EMImputType 18
        /// (HtmlControlType18), as DVindicatorDataSet compares it.
        /// </summary>
        ComboxForText = 18,
    }
}
