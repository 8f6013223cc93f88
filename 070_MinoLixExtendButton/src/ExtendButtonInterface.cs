namespace MinoLix.ExtendButton
{
    public interface IExtendButton
    {
        /// <summary>
        /// 检车单据按钮
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="buttonparameter"></param>
        /// <returns></returns>
        bool ICheckButton(ButtonsParameter buttonparameter, out string errorMessage);
        /// <summary>
        /// 检车列表按钮
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="buttonparameter"></param>
        /// <returns></returns>
        bool ICheckButtons(ButtonsParameter buttonparameter, out string errorMessage);
    }

    /// <summary>
    /// Decides whether a configured button may be shown for the current page, document and user.
    /// </summary>
    public interface IExtendButtonExecJudge
    {
        /// <summary>
        /// Returning false hides the button; throwing also removes that row in PermitCreateButton.
        /// </summary>
        bool Judge(ExtendButtonExecParam param);
    }
}
