using System;
using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdvanceQueryServer
{
    /// <summary>
    /// A query scheme is identified by code. AddProject and ModifyProject take the same parameters
    /// in the same order. GetProjectByUserID narrows the schemes by viewName as well as by user.
    /// </summary>
    public interface IAdvanceQueryService : IROService
    {

        /// <summary>
        /// 添加查询条件方案
        /// </summary>
        /// <param name="code"></param>
        /// <param name="userID"></param>
        /// <param name="methodName"></param>
        /// <param name="xmlCondition"></param>
        /// <param name="xmlOrderOption"></param>
        /// <param name="description"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool AddProject(string code, string userID, string methodName, string xmlCondition, string xmlOrderOption, string description, string tableName, Boolean isOpen, out string errMsg);

        /// <summary>
        /// 删除查询条件
        /// </summary>
        /// <param name="code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        bool DeleteProject(string code, out string errMsg);

        /// <summary>
        /// 加载查询条件
        /// </summary>
        /// <param name="code"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetProject(string code, out string dataXml, out string errMsg);

        /// <summary>
        /// 修改查询条件
        /// </summary>
        /// <param name="code"></param>
        /// <param name="userID"></param>
        /// <param name="methodName"></param>
        /// <param name="xmlCondition"></param>
        /// <param name="xmlOrderOption"></param>
        /// <param name="description"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ModifyProject(string code, string userID, string methodName, string xmlCondition, string xmlOrderOption, string description, string tableName, Boolean isOpen,out string errMsg);

        /// <summary>
        /// 根据用户ID获取查询方案
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetProjectByUserID(string userID, string viewName, out string dataXml, out string errMsg);


        /// <summary>
        /// 获取表数据模型结构
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetTableSchema(string tableName, out string dataXml, out string errMsg);
    }

    
}
