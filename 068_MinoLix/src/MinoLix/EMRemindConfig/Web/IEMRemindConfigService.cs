/*
 * The WCF contract of the reminder configuration service. Reads return strings, and writes take an
 * XML string and return an int. Lookups key on string IDs, except the ones noted below that take
 * an int function ID.
 */
using System.ServiceModel;

namespace MinoLix.EMRemindConfig.Web
{
    /// <summary>
    /// Contract of EMRemindConfigService.svc, as the reminder configuration's Silverlight client (036) calls it.
    /// </summary>
    [ServiceContract]
    public interface IEMRemindConfigService
    {
        [OperationContract]
        string GetRemindConfigBySourceIdAndFuncId(string SourceID, string FuncationID);

        [OperationContract]
        string GetRemindConfigByID(string Guid);

        [OperationContract]
        int SetRemindConfig(string strxml);

        /// <summary>
        /// Unlike GetRemindConfigBySourceIdAndFuncId, the function ID here is an int and comes
        /// second, after the string pricid.
        /// </summary>
        [OperationContract]
        string GetRemindConfigByFuncIDAndPriID(string pricid, int functioid);

        [OperationContract]
        int SetModuleData(string strxml);

        [OperationContract]
        string GetSysModuleList();

        [OperationContract]
        string GetPost(string PostID);

        [OperationContract]
        string GetDepartment(string DepartmentID);

        [OperationContract]
        string GetAllUserPopeDom(string strWhere);

        [OperationContract]
        string GetViewDateField(string viewname);

        /// <summary>
        /// Takes the function ID as an int, while TALRONEXGetData (265) and GetDataTableFieldData
        /// (277) take it as a string.
        /// </summary>
        [OperationContract]
        string GetSysModuleListById(int funcid);

        [OperationContract]
        string TALRONEXGetData(string Funid);

        [OperationContract]
        int TALRONEXSetData(string strxml);

        /// <summary>
        /// This method and DeleteBusinessData (298) say what to delete with an XML string, whereas
        /// DeleteBusinessDetialData (301) takes a NodeID.
        /// </summary>
        [OperationContract]
        int TALRONEXDeleteData(string strxml);

        [OperationContract]
        int TALRONEXActivate(string xml);

        [OperationContract]
        string GetDataTableFieldData(string FunId);

        [OperationContract]
        string GetBusinessDetialData(string NodeID);

        [OperationContract]
        string GetBusinessDetialDatabyFlowID(string FlowID);

        [OperationContract]
        string GetBusinessData(string FlowImageName);

        [OperationContract]
        string GetBusinessDataById(string id);

        [OperationContract]
        int SetBusinessDetialData(string strxml);

        [OperationContract]
        int SetBusinessData(string strxml);

        [OperationContract]
        int DeleteBusinessData(string strxml);

        [OperationContract]
        int DeleteBusinessDetialData(string NodeID);

        /// <summary>
        /// Takes two strings, dtNode and xml, and returns an int like the other writes.
        /// </summary>
        [OperationContract]
        int SetBusinessDetialDataAfterSave(string dtNode, string xml);

        /// <summary>
        /// The only call here that takes a bool, passed together with the FlowID.
        /// </summary>
        [OperationContract]
        int UpdateStatus(string FlowID, bool bFlag);

        [OperationContract]
        string GetDateTimeFieldListByFuncId(int funcId);
    }
}
