namespace MinoLix.ClientControlCreator
{
    /// <summary>
    /// EMImputType codes that the control classes give as their ControlType (the index in HtmlControl.controlTypes).
    /// </summary>
    public static class Util
    {
        public const int ControlType02 = 2;
        public const int ControlType06 = 6;
        public const int ControlType22 = 22;
    }
}
