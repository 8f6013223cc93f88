namespace MinoLix.Util.Calculator
{
    /// <summary>
    /// Which rows a table calculation config applies to: its name is the ModuleMode value of
    /// EMExpressionCalculate ("Main": the master row).
    /// </summary>
    public enum EMCalculateScope
    {
        Main
    }
}
