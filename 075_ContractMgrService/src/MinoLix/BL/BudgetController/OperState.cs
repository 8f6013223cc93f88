namespace MinoLix.BL.BudgetController
{
    /// <summary>
    /// The operation a saved record goes through.
    /// </summary>
    public enum OperState
    {
        None,
        Add,
        Modify,
        Delete
    }
}
