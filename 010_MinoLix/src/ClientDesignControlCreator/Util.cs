namespace MinoLix.ClientDesignControlCreator
{
    /// <summary>
    /// EMImputType codes that the control classes give as their ControlType (the index in HtmlControl.controlTypes).
    /// </summary>
    public static class Util
    {
        public const int ControlType17 = 17;
        public const int ControlType18 = 18;
    }
}
