/*
 * Stores and reads, per function code and user, which search fields the multi-condition query
 * offers, kept as rows in WebEM_MoreSearchConfig. Update replaces a user's whole set inside one
 * transaction. GetConfig returns the saved rows as XML through the data access members inherited
 * from DataAccessBase. GetSchema hands table structure lookups to DataServer. Update and GetConfig
 * report failure through their bool result and errMsg instead of throwing.
 */
using System;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;
using ContractMgrService.ROService.Common.Tran;

namespace ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer
{
    /// <summary>
    /// 多条件查询过滤条件设置
    /// </summary>
    internal class MulQueryFieldConfig : ContractMgrService.ROService.Common.DataAccessBase
    {
        /// <summary>
        /// 更新字段值为是的到配置表
        /// </summary>
        /// <param name="valuesList">字段列表“，”隔开</param>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Update(string valuesList, int funId, string userID, out string errMsg)
        {
            bool walkResult = false;
            errMsg = string.Empty;//记录出错信息
            //开启事务
            IEMDbTranOperate tranOperate = new EMDbTranOperateFactory().Instance();
            try
            {
                // Deleting the user's existing rows first makes Update a full replacement: any
                // field missing from valuesList disappears from the configuration.
                string delSql = SqlUtil.GetDelsql("WebEM_MoreSearchConfig",
                    "FunCode=@funId and UserID=@userID");
                tranOperate.Sql = delSql;
                tranOperate.AddCmdParamList(new string[] { "@funId", "@userID" }, new object[] { funId, userID });
                tranOperate.ExcuteDataOperate();

                // Split keeps empty entries. "A,,B" yields three rows with an empty middle
                // SearchField, and an empty valuesList still yields one row with an empty
                // SearchField. A null valuesList throws here, and the catch rolls the delete back.
                string[] arrField = valuesList.Split(",".ToCharArray());//用逗号分割需要插入的字段列表
                string insertSql = string.Empty;
                // Rows are inserted in list order, each with the same FunCode and UserID; for
                // example "Name,Date" gives Name and then Date.
                for (int i = 0; i < arrField.Length; i++)//从左到右按顺序插入
                {
                    insertSql = SqlUtil.GetInsertsql(
                        "WebEM_MoreSearchConfig",
                        "FunCode,SearchField,UserID",
                        "@funId,@searchField,@userID"); 
                    tranOperate.Sql = insertSql;
                    tranOperate.AddCmdParamList(new string[] { "@funId", "@searchField", "@userID" }, new object[] { funId, arrField[i], userID });
                    tranOperate.ExcuteDataOperate();
                }
                tranOperate.Trans.Commit();
                walkResult = true;
            }
            catch (Exception ex)
            {
                // Rolling back also undoes the delete, so a failed insert leaves the earlier
                // configuration in place.
                tranOperate.Trans.Rollback();
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                walkResult = false;
            }
            return walkResult;
        }
        /// <summary>
        /// 获取表结构信息
        /// </summary>
        /// <param name="tableName">需要的表名</param>
        /// <param name="dataXml">表结构信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GetSchema(string tableName, out string dataXml, out string errMsg)
        {
            // The two string arguments pass through unchanged, and the result, dataXml and errMsg
            // all come from DataServer.
            DataServer dataServer = new DataServer();//从公共函数里得到所需要的信息
            return dataServer.GetTableDataSchemaXml(tableName,"1","2", out dataXml, out errMsg);
        }
        /// <summary>
        /// 获取多条件查询过滤条件列表已设置好的记录
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetConfig(int funId, string userID, out string dataXml, out string errMsg)
        {
            bool walkResult = false;
            errMsg = string.Empty;//记录出错信息
            dataXml = string.Empty;//返回的结果集
            try
            {
                // strSql, paraList and dataAccessIntf are inherited members shared by all calls on
                // this instance, so paraList is cleared before this query's parameters are added.
                strSql = SqlUtil.GetSelSql("*", "WebEM_MoreSearchConfig",
                    "FunCode=@funId and UserID=@userID");
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@userID", userID);

                System.Data.DataSet dSet = dataAccessIntf.GetDBDataSet(strSql, paraList);
                // Every column of each matching row is serialized to XML for the caller.
                dataXml =  DSXmlConvertor.GetXmlFromDS(dSet);
                walkResult = true;
            }
            catch (Exception ex)
            {
                walkResult = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return walkResult;
        }
    }
}
