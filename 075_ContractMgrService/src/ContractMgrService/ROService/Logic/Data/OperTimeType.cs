namespace ContractMgrService.ROService.Logic.Data
{
    /// <summary>
    /// 关联模块计算字段的执行时机 (TriggerType of EMRelationModuleCalculateFieldConfig): 0 runs when the
    /// record is saved; these run on approval. The code tells none of their numbers: they take the next
    /// free ones after 0.
    /// </summary>
    public enum OperTimeType
    {
        ottWhenCheckPass = 1,
        ottWhenfinalCheckPass = 2,
        ottWhenAuditing = 3
    }
}
