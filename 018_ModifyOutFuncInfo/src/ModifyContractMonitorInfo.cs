/*
 * Implements the field-update contract the same way as ModifyContractDraftInfo, but passes the
 * four strings unchanged to ContractRunWatchTableDispose.UpDateContractRunWatchTable.
 */
namespace ModifyOutFuncInfo
{
    using System;
    using EMContractRunWatchTableDispose;
    using MinoLix.Common.EmException;

    public class ModifyContractMonitorInfo : IModifyOutFuncInfo
    {
        public bool ModifyOutFuncInfo(string keyFieldName, string keyFieldValue, string modifyFieldName, string modifyFieldValue)
        {
            try
            {
                ContractRunWatchTableDispose f = new ContractRunWatchTableDispose();
                f.UpDateContractRunWatchTable(keyFieldName, keyFieldValue, modifyFieldName, modifyFieldValue);
                return true;
            }
            catch (Exception e)
            {
                // An exception from creating ContractRunWatchTableDispose or from the update goes
                // to ExceptionHandler and becomes a false result, matching
                // ModifyContractDraftInfo.
                string errorMessage = ExceptionHandler.GetMessageAndLogByException(e);
                return false;
            }
        }
    }
}
