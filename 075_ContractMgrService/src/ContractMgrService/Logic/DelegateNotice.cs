namespace ContractMgrService.Logic
{
    /// <summary>
    /// A notice without arguments: the server's start and restart events (ContractBaseSever, ApplicationRestarter).
    /// </summary>
    public delegate void DelegateNotice();
}
