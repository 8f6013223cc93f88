using RemObjects.SDK;

namespace ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer
{
    /// <summary>
    /// 输出结果字段配置服务
    /// </summary>
    public interface IMulQueryFieldConfigService : IROService
    {
        /// <summary>
        /// 保存输出结果字段权限有关信息
        /// </summary>
        /// <param name="valuesList">字段名列表值，以“|”分隔</param>
        /// <param name="funID">功能ID</param>
        /// <param name="userID">人员ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool Update(string valuesList, int funID, string userID, out string errMsg);

        /// <summary>
        /// 获取表结构
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dataXml">返回值：XML格式表结构</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetSchema(string tableName, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取选中的字段及所有字段名数据
        /// </summary>
        /// <param name="funID">功能ID</param>
        /// <param name="userID">人员ID</param>
        /// <param name="dataXml">返回值：XML格式的数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetConfig(int funID, string userID, out string dataXml, out string errMsg);
    }
}
