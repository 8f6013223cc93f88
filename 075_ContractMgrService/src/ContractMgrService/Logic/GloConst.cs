namespace ContractMgrService.Logic
{
    /// <summary>
    /// Constants of the server's forms.
    /// </summary>
    public static class GloConst
    {
        /// <summary>
        /// Messages shown to the user.
        /// </summary>
        public static class MessageConst
        {
            public const string PORT_ERROR = "端口号为整数，最小值为0，最大值为65535";
        }
    }
}
