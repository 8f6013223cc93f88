namespace MinoLix.SelriVio
{
    /// <summary>
    /// A module's after-insert event: the server sets the module's function id and the new record's key,
    /// then runs Execute.
    /// </summary>
    public interface IAfterInsert
    {
        int funId { get; set; }

        object KeyFieldVal { get; set; }

        void Execute();
    }
}
