/*
 * Declares the remote service contract for the field lists used in process monitoring: reading,
 * updating and inserting a user's chosen fields for a function, listing a function's view fields,
 * and getting its key field. Each call returns a success flag and passes an error message out.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.PreWarningFieldConfigService
{
    public interface IPreWarningFieldConfigService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// 获取流程监控可选字段
        /// </summary>
        /// <param name="funID">功能ID</param>
        /// <param name="userID">USERID</param>
        /// <returns>成功返回true</returns>
        bool GetConfig(int funID, string userID, out string dataXml, out string errMsg);
        /// <summary>
        /// 更新流程监控可选字段
        /// </summary>
        /// <param name="funID">功能ID</param>
        /// <param name="userID">USERID</param>
        /// <param name="fieldList">字段名列表</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns>成功返回true</returns>
        bool UpdateConfig(int funID, string userID, string fieldList, out string errMsg);

        bool InsertConfig(int funID, string userID, string fieldList, out string errMsg);

        bool GetViewFieldsByFunID(int funID, out string dataXml, out string errMsg);
        bool GetKeyFieldByFunId(int funID, out string keyField, out string errMsg);
    }
}
