using RemObjects.SDK;


namespace ContractMgrService.ROService.Common
{ 
	/// <summary>
	/// 基于FunID查询的通用服务接口
	/// </summary>
    public interface IFunIDQueryService : IROService
    {
        #region 表结构、字段、关系等

        /// <summary>
        /// 获取表结构及功能配置信息
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="dataXml">返回结果：XML格式表结构及功能配置信息</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTableSchemaXml(int funId, out string dataXml, out string errMsg);

        
        /// <summary>
        /// 查询当前功能的表格打印模板信息
        /// </summary>
        /// <param name="funcode">功能ID</param>
        /// <param name="dataXml">返回结果：打印模板信息</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetExcelTempleXml(int funcode, out string dataXml, out string errMsg);
        /// <summary>
        /// 获取功能对应的表的数据信息
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="keyValue">根据键值进行查询,按照该方法传入的参数顺序传入值!</param>
        /// <param name="dataXml">返回结果：记录集</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTableDataXml(int funId, string keyValue, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取视图结构及功能配置信息
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="dataXml">返回结果：XML格式表结构及功能配置信息</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetViewSchemaXml(int funId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取功能对应的视图的数据信息
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="keyValue">根据键值进行查询,按照该方法传入的参数顺序传入值!</param>
        /// <param name="dataXml">返回结果：记录集</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetViewDataXml(int funId, string keyValue, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取功能主键信息
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="dataXml">返回结果：XML格式主键信息</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetKeyDataXml(int funId, out string dataXml, out string errMsg);

        

        #endregion

        #region 表URL操作

        ///<summary>
        ///保存URL
        ///</summary>
        ///<param name="sUrl">sUrl</param>
        ///<returns>操作成功或失败</returns>
        bool SavePageUrl(string sUrl);

        ///<summary>
        ///删除URL
        ///</summary>
        ///<param name="sUrl">sUrl</param>
        ///<returns>操作成功或失败</returns>
        bool DeletePageUrl(string sUrl);


        /// <summary>
        /// 获取Url
        /// </summary>
        /// <param name="sUrl">sUrl</param>
        /// <returns>操作成功或失败</returns>
        bool GetPageUrl(string sUrl);

        #endregion

        #region 自动编码

        /// <summary>
        /// 生成自动编码
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyFieldName">主键字段名</param>
        /// <param name="autoID">自动编码</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool CreateAutoID(string tableName, string keyFieldName, out string autoID, out string errMsg);
        #endregion

        /// <summary>
        /// 根据funId，返回表结构、视图名称
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="dataXml">返回结果：表结构</param>
        /// <param name="viewName">返回结果：视图名称</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetSchemaXmlAndViewName(int funId, out string dataXml,out string viewName, out string errMsg);

        /// <summary>
        /// 获得单条数据信息
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="fieldName">字段名</param>
        /// <param name="fieldValue">字段值</param>
        /// <param name="dataXml">返回结果：记录集</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTableData(int funId, string fieldName, string fieldValue, out string dataXml, out string errMsg);
    }
}
