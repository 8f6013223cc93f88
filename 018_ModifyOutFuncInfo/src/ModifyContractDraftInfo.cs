/*
 * Implements the field-update contract by passing all four strings unchanged to
 * UpdateContractDraft.UpDateContractDraft and returning true once that call completes.
 */
namespace ModifyOutFuncInfo
{
    using System;
    using UpdateContractDraft;
    using MinoLix.Common.EmException;

    public class ModifyContractDraftInfo : IModifyOutFuncInfo
    {
        public bool ModifyOutFuncInfo(string keyFieldName, string keyFieldValue, string modifyFieldName, string modifyFieldValue)
        {
            try
            {
                var f = new UpdateContractDraft();
                f.UpDateContractDraft(keyFieldName, keyFieldValue, modifyFieldName, modifyFieldValue);
                return true;
            }
            catch (Exception e)
            {
                // An exception from constructing UpdateContractDraft or from the update is handed
                // to ExceptionHandler, and the caller gets false instead of the exception.
                string errorMessage = ExceptionHandler.GetMessageAndLogByException(e);
                return false;
            }
        }
    }
}
