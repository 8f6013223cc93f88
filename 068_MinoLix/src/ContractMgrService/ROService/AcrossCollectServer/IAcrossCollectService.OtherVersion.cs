/*
 * Declares the remote contract for cross-summary projects: callers read a view's schema and a
 * function's output and search field lists, list a user's saved projects, and delete, update or
 * save a project by ID, with results and error text returned through out strings.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AcrossCollectServer
{
    /// <summary>
    /// 交叉汇总服务接口
    /// </summary>
    public interface IAcrossCollectService : IROService
    {
        bool GetViewSchema(string viewName, out string outXml, out string errMsg);
        bool GetOutFieldList(string funId, string userId, out string outStr, out string errMsg);
        bool GetSearchFieldList(string funId, out string outStr, out string errMsg);
        bool GetAcrossCollectProjectList(string funId, string userId, out string outXml, out string errMsg);
        bool DeleteAcrossCollectProjectByID(string ID, out string errMsg);
        /// <summary>
        /// UpdateAcrossCollectProjectByID and SaveAcrossCollectProjectByID take the same eleven
        /// parameters in the same order, so one set of project values can be passed to either.
        /// </summary>
        bool UpdateAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg);
        bool SaveAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg);
    }
}
