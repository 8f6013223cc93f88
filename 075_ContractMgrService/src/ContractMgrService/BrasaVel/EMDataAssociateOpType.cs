namespace ContractMgrService.BrasaVel
{
    /// <summary>
    /// 关联操作 of SysModuleAssociateConfig: the module operation that a linkage between modules is
    /// configured for. AddByMain is 0, as 068's copy of GetSysAssConfig passes it.
    /// </summary>
    public enum EMDataAssociateOpType
    {
        AddByMain = 0
    }
}
