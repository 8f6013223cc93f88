using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.AdvanceSearchServer
{
    /// <summary>
    /// Saved advanced search schemes, keyed by code.
    /// </summary>
    public interface IAdvanceSearchService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// Stores the search condition and order setting together with the scheme.
        /// </summary>
        bool Add(string code, string userId, string methodName, string description, string searchCondition, string orderSetting, bool isOpen,string tableName,string chkcommonUse, out string errMsg);

        bool Del(string code, out string errMsg);

        /// <summary>
        /// Update changes only the name, description and the open and common-use flags.
        /// </summary>
        bool Update(string code, string methodName, string description, bool isOpen,string chkcommonUse, out string errMsg);

        bool GetDetailMethod(string code, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取启用的方案
        /// </summary>
        /// <param name="code"></param>
        /// <param name="methodName"></param>
        /// <param name="isOpen"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetDetailOpenMethod(string code, string methodName, bool isOpen, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取当前用户已经创建的方案
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetExistMethod(string userId, string tableName, out string dataXml, out string errMsg);


        /// <summary>
        /// 根据主键获取方案名称和启用字段flag
        /// </summary>
        /// <param name="code"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSchemeNameAndFlag(string code, out string dataXml, out string errMsg);
    }
}
