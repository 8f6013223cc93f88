using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.AcrossCollectServer
{
    /// <summary>
    /// Remote contract served over RemObjects SDK. Each method reports its outcome as a bool and
    /// its message through errMsg. C# requires every out parameter to be assigned on every return
    /// path, so an implementation must set outXml or outStr and errMsg even when it fails.
    /// Renaming, reordering or retyping parameters changes the contract that clients were built
    /// against. UpdateAcrossCollectProjectByID and SaveAcrossCollectProjectByID take the same
    /// eleven parameters in the same order. isPublic and isCommonMark are strings, so their
    /// accepted values are settled between client and implementation, not by the type.
    /// </summary>
    public interface IAcrossCollectService : IROService
    {

        /// <summary>
        /// 从系统模块视图中获取相应数据模型结构
        /// </summary>
        /// <param name="viewName">视图名称</param>
        /// <param name="outXml">输出的数据模型结构文件</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool GetViewSchema(string viewName, out string outXml, out string errMsg);

        /// <summary>
        /// 获取输出列表
        /// </summary>
        /// <returns></returns>
        bool GetOutFieldList(string funId, string userId, out string outStr, out string errMsg);

        /// <summary>
        /// 获取可搜索字段列表
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSearchFieldList(string funId, out string outStr, out string errMsg);

        /// <summary>
        /// 获取跨界汇总项目
        /// </summary>
        /// <returns></returns>
        bool GetAcrossCollectProjectList(string funId, string userId, out string outXml, out string errMsg);

        #region 跨界项目操作 

        /// <summary>
        /// 删除跨界项目
        /// </summary>
        /// <param name="ID">ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool DeleteAcrossCollectProjectByID(string ID, out string errMsg);

        /// <summary>
        /// 修改跨界项目
        /// </summary>
        /// <param name="ID">项目ID</param>
        /// <param name="funCode">视图功能ID</param>
        /// <param name="x_axisFieldList">x轴字段列表</param>
        /// <param name="y_axisFieldList">y轴字段列表</param>
        /// <param name="countFieldList">统计字段列表</param>
        /// <param name="principalID">项目负责人</param>
        /// <param name="projectName">项目名称</param>
        /// <param name="isPublic">是否公开</param>
        /// <param name="command">备注</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool UpdateAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList,
            string y_axisFieldList, string countFieldList, string principalID,
            string projectName, string isPublic, string note, string isCommonMark, out string errMsg);


        /// <summary>
        /// 保存跨界项目
        /// </summary>
        /// <param name="ID">项目ID</param>
        /// <param name="funCode">视图功能ID</param>
        /// <param name="x_axisFieldList">x轴字段列表</param>
        /// <param name="y_axisFieldList">y轴字段列表</param>
        /// <param name="countFieldList">统计字段列表</param>
        /// <param name="principalID">项目负责人</param>
        /// <param name="projectName">项目名称</param>
        /// <param name="isPublic">是否公开</param>
        /// <param name="command">备注</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool SaveAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList,
            string y_axisFieldList, string countFieldList, string principalID,
            string projectName, string isPublic, string note, string isCommonMark, out string errMsg);

        #endregion
    }
}
