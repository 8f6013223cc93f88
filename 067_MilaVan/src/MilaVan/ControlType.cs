namespace MilaVan
{
    /// <summary>
    /// EMGrid单元格中可创建的控件类型
    /// </summary>
    public enum ControlType
    {
        /// <summary>
        /// Select is the only value, so any SelControl entry is compared against it.
        /// </summary>
        Select = 0,
    }
}
