namespace ContractMgrService.ROService.Rules
{
    /// <summary>
    /// IDs of the system messages the rules raise; each ID is its own name, looked up by GetLocalizedString.
    /// </summary>
    public static class SystemMessageString
    {
        public const string RES_INTERRUPTED_NO_EDIT = "RES_INTERRUPTED_NO_EDIT";
        public const string RES_OneOfTheTwoFieldValuesMustNotBeNull = "RES_OneOfTheTwoFieldValuesMustNotBeNull";
    }
}
