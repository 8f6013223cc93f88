namespace MinoLix.BL.BudgetController
{
    /// <summary>
    /// The control level of a budget category (the GroupControlLevel column, parsed by name or
    /// number). Only Infinity, no control of the level, is named by the code.
    /// </summary>
    public enum GroupCtrlLevel
    {
        Infinity
    }
}
