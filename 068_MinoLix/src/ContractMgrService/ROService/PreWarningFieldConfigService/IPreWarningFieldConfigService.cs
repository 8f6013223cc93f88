/*
 * Declares a RemObjects SDK service for pre-warning field configuration kept per function and
 * user. It also looks up the function's configurable view fields and key field.
 */
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.PreWarningFieldConfigService
{
    public interface IPreWarningFieldConfigService : RemObjects.SDK.IROService
    {
        bool GetConfig(int funID, string userID, out string dataXml, out string errMsg);

        /// <summary>
        /// UpdateConfig and InsertConfig share one signature, and the field list travels as a
        /// single string.
        /// </summary>
        bool UpdateConfig(int funID, string userID, string fieldList, out string errMsg);


        bool InsertConfig(int funID, string userID, string fieldList, out string errMsg); 

        //根据功能ID获取可配置字段
        bool GetViewFieldsByFunID(int funID, out string dataXml, out string errMsg);

        bool GetKeyFieldByFunId(int funID, out string keyField, out string errMsg);


    }
}
