/*
 * Exposes the contract run-watch operations by forwarding each call unchanged to one
 * ContractRunWatchDA instance, adding no logic of its own.
 */
using EMAppendEventBizDataAccessLib;

namespace EMContractRunWatchTableDispose
{
    public class ContractRunWatchTableDispose
    {
        /// <summary>
        /// One data-access object per wrapper, so all calls through the same wrapper share its
        /// ParamList and Times state.
        /// </summary>
        private ContractRunWatchDA CRWDA = new ContractRunWatchDA();

        /// <summary>
        /// Throws when no row matches, as the data-access method reads the first row directly.
        /// </summary>
        public string GetWatchID(string FieldName, object FieldVal)
        {
            return CRWDA.GetWatchID(FieldName, FieldVal);
        }

        public void UpDateContractRunWatchTable(string FieldName, object FieldVal, string ModifyTableFieldNameXml,
                                       string ModifyTableFieldValXml)
        {
            CRWDA.UpDateContractRunWatchTable(FieldName, FieldVal, ModifyTableFieldNameXml, ModifyTableFieldValXml);
        }

        /// <summary>
        /// OldContractDraftID may be null or empty, in which case the new watch row records zero
        /// re-approvals.
        /// </summary>
        public void IntsertIntoWatchTable(object CurrentContractDraftID, string OldContractDraftID)
        {
            CRWDA.IntsertIntoWatchTable(CurrentContractDraftID, OldContractDraftID);
        }

        public void InsertContractRunWatchDetail(string PrintKeyVal, string RequestPrintTime, string WatchID)
        {
            CRWDA.InsertContractRunWatchDetail(PrintKeyVal, RequestPrintTime, WatchID);
        }

        public void UpDateContractRunWatchDetail(string FieldName, object FieldVal, string ModifyTableFieldNameXml,
                                       string ModifyTableFieldValXml)
        {
            CRWDA.UpDateContractRunWatchDetail(FieldName, FieldVal, ModifyTableFieldNameXml, ModifyTableFieldValXml);
        }
    }
}
