namespace ContractMgrService.ROService.Logic.Data
{
    /// <summary>
    /// When a relation calculation config runs (its TriggerType). 0 is the save itself, which
    /// the save and the calculate-field service tell by number; the members named by the code
    /// take the next free numbers.
    /// </summary>
    public enum OperTimeType
    {
        //审核通过时
        ottWhenCheckPass = 1,
        //终审通过时
        ottWhenfinalCheckPass = 2,
        //审批中（终审或审核通过）
        ottWhenAuditing = 3
    }
}
