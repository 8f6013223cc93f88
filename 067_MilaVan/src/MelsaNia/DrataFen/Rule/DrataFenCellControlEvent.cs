namespace MelsaNia.DrataFen.Rule
{
    /// <summary>
    /// EMGrid中某个单元格内的web控件事件对应的ClientSide名字
    /// </summary>
    public struct DrataFenCellControlEvent
    {
        /// <summary>
        /// web控件事件
        /// </summary>
        public DrataFenEventType CellEventType;

        /// <summary>
        /// web控件事件对应的ClientSide名
        /// </summary>
        public string CellEventName;
    }
}
