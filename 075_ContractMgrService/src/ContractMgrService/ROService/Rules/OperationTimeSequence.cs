namespace ContractMgrService.ROService.Rules
{
    /// <summary>
    /// When an operation runs: Before the data is saved (the rules) or After it (the actions).
    /// </summary>
    public enum OperationTimeSequence
    {
        Before = 0,
        After = 1
    }
}
