using RemObjects.SDK;

namespace Your.Namespaces.Goes.Here
{
    /// <summary>
    /// 自由网格设置服务接口
    /// </summary>
    public interface ISysFreeGridConfigService : IROService
    {
        /// <summary>
        /// 删除某个功能的某个用户的自由网格设置
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="userId">自由网格设置用户</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns></returns>
        bool DeleteSysFreeGridConfig(int funId, string userId, out string errMsg);


        /// <summary>
        /// 保存某个用户的自由网格设置
        /// </summary>
        /// <param name="ColumnName">ColumnName</param>
        /// <param name="isUse">是否使用</param>
        /// <param name="funId">功能ID</param>
        /// <param name="userId">自由网格设置用户</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns></returns>
        bool SaveSysFreeGridConfig(string ColumnName, string isUse, int funId, string userId, out string errMsg);
        /// <summary>
        /// 获取表结构
        /// </summary>
        /// <param name="tableOrViewName">表名或者视图名</param>
        /// <param name="dataXml">数据集合</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns></returns>
        bool GetTableSchema(string tableOrViewName, out string dataXml, out  string errMsg);

        /// <summary>
        /// 获取某个用户某个表的自由网格设置
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="userId">自由网格设置用户</param>
        /// <param name="dataXml">数据集合</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns></returns>
        bool GetSysFreeGridConfig(int funId, string userId, out string dataXml, out  string errMsg);

        /// <summary>
        /// 保存某个用户的自由网格设置
        /// </summary>
        /// <param name="countType">自由网格设置类型(分主表字段统计:MainCountType)</param>
        /// <param name="fieldName">表字段名称或视图名称</param>
        /// <param name="funId">功能Id</param>
        /// <param name="userId">自由网格设置用户</param>
        /// <param name="errMsg">返回值，是否操作成功(true|false)</param>
        /// <returns></returns>
        bool UpdateSysFreeGridConfig(string countType, string fieldName, int funId, string userId,out string errMsg);
    }
}
