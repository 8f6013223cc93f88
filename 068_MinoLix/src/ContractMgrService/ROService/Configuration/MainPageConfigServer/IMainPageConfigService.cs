using RemObjects.SDK;

namespace ContractMgrService.ROService.Configuration.MainPageConfigServer
{
    /// <summary>
    /// 主页面-模块权限配置服务
    /// </summary>
    public interface IMainPageConfigService : IROService
    {
        /// <summary>
        /// 获取表结构
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dataXml">返回值：XML格式表结构</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetSchema(string tableName, out string dataXml, out string errMsg);

        /// <summary>
        /// 保存模块权限有关信息
        /// </summary>
        /// <param name="funID">功能ID</param>
        /// <param name="language">语言</param>
        /// <param name="dataXml">要更新的信息（XML格式）</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool Update(int funID, string language, string dataXml, out string errMsg);
    }
}
