namespace ContractMgrService.ROService.Rules
{
    /// <summary>
    /// IDs of the rule messages; each ID is its own name, looked up by GetLocalizedString.
    /// </summary>
    public static class LocalizedStringID
    {
        public const string Rule_KeyFieldValueMustNotBeNull = "Rule_KeyFieldValueMustNotBeNull";
        public const string Rule_MustProvideDetailTable = "Rule_MustProvideDetailTable";
    }
}
