namespace ContractMgrService.ROService.Rules
{
    /// <summary>
    /// Message numbers of the rules, the IDs of the UI language table that GetLocalizedString(int) reads.
    /// </summary>
    public static class Constants
    {
        public enum MESSAGE_LOG_ID : short
        {
            相等制主表字段一致主表字段一致制约
        }
    }
}
