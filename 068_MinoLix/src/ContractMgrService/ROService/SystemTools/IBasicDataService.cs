using RemObjects.SDK.Server;


namespace ContractMgrService.ROService.SystemTools
{
    /// <summary>
    /// Generic maintenance of base data tables by name.
    /// </summary>
    public interface IBasicDataService : RemObjects.SDK.IROService
    {
        //获取数据库表名
        bool GetDataBaseList(string strLanguage, out string strDataXml, out string strErrMessage);

        /// <summary>
        /// 据表名获取表结构
        /// </summary>
        /// <param name="strTable"></param>
        /// <param name="strControlXml"></param>
        /// <param name="strErrMessage"></param>
        /// <returns></returns>
        bool GetBaseControlDataXml(string strTable, out string strControlXml, out string strErrMessage);

        /// <summary>
        /// 根据表名和条件获取数据
        /// </summary>
        /// <param name="strTable"></param>
        /// <param name="strDataXml"></param>
        /// <param name="strErrMessage"></param>
        /// <returns></returns>
        bool GetBaseDataXml(string strTable, out string strDataXml, out string strErrMessage);

        /// <summary>
        /// 根据表名及主键取消选中
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strKeyField"></param>
        /// <param name="strKeyFieldVal"></param>
        /// <param name="strErrMessage"></param>
        /// <returns></returns>
        bool UnCheckedData(string strTableName, string strKeyField, string strKeyFieldVal, out string strErrMessage);

        //根据表名，主键名称，主键值获取内容
        bool GetBaseDataContent(string tableName, string keyField, string keyValue, out string outXml, out string errMsg);

        //添加基础数据内容
        bool AddSpecialBaseData(string tableName, string specialDataXml, out string errMsg);

        //更新特殊数据内容
        bool UpdateSpecialBaseData(string tableName, string keyFieldName, string keyValue, string specialDataXml, out string errMsg);

        //删除特殊基础数据
        bool DelSpecialBaseData(string tableName, string keyFieldName, string keyValue, out string errMsg);

        /// <summary>
        /// Saves the input UI control layout for table Tabname.
        /// </summary>
        bool SaveFormBaseDataInputUIControl(string Tabname, string dataXml, out string errMsg);
    }
}
