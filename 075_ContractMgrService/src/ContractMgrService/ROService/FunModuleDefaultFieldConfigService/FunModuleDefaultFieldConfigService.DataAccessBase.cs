/*
 * Stores and reads the default search-field list for each function node in
 * SysModuleDefaultSearchField, keyed by FunId, and supplies lookup lists of system modules and
 * function keys. Every method builds its SQL text with SqlUtil helpers, fills the inherited
 * paraList with named parameters and runs the command through dataAccessIntf. Failures are
 * returned through errMsg via ExceptionHandler instead of being thrown. Read methods return the
 * result set as XML built by DSXmlConvertor. paraList is instance state shared by all methods, so
 * each method clears it first to keep parameters from an earlier call out of the next command.
 */
using System;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.DataBaseClient.EMDataAccess;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.BL.ROService.Common;
using RemObjects.SDK.Server;



namespace ContractMgrService.ROService.FunModuleDefaultFieldConfigService
{
    /// <summary>
    /// 系统功能节点默认搜索字段配置Service
    /// </summary> 
    public class FunModuleDefaultFieldConfigService : DataAccessBase, IFunModuleDefaultFieldConfigService
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FunModuleDefaultFieldConfigService()
        {
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="searchFieldList">搜索字段内部简称列表字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool Add(int funId, string searchFieldList, out string errMsg)
        {
            #region 处理组合SQL命令及SQL参数

            paraList.Clear();
            paraList.Add("@funId", funId);
            paraList.Add("@searchFieldList", searchFieldList);
            // EditDate is stamped from the server clock at call time; the client does not supply
            // it.
            paraList.Add("@EditDate", System.DateTime.Now);

            // Column names and value placeholders are matched by position, so adding a column
            // means adding its placeholder and its parameter in the same order.
            string sqlNames = "FunId, SearchFieldList, EditDate";
            string sqlValues = "@funId, @searchFieldList, @EditDate";

            string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("SysModuleDefaultSearchField", sqlNames, sqlValues);
            #endregion

            bool sucess = false;
            errMsg = "";
            try
            {
                // Success requires at least one affected row. An exception leaves success false
                // and puts the message in errMsg.
                int rowCount = this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                if (rowCount > 0)
                {
                    sucess = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return sucess;
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="searchFieldList">搜索字段内部简称列表字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool Modify(int funId, string searchFieldList, out string errMsg)
        {
            #region 处理组合SQL命令及SQL参数
            paraList.Clear();
            //更新指定的行
            string whereSqlCondition = "[" + "FunId"+ "]=";
            whereSqlCondition = whereSqlCondition + "@funId";
           paraList.Add("@funId", funId);

            paraList.Add("@searchFieldList", searchFieldList);
            paraList.Add("@EditDate", System.DateTime.Now);

            string sqlSets = "SearchFieldList=@searchFieldList, EditDate=@EditDate";

            string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("SysModuleDefaultSearchField", sqlSets, whereSqlCondition);
          #endregion

            bool sucess = false;
            errMsg = "";
            try
            {
                int rowCount = this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                // Modify never inserts. If no row has this FunId, rowCount is 0 and the method
                // returns false with an empty errMsg. For example, funId 42 with no saved row
                // gives false and "", so a caller can tell a missing row from a database error and
                // use Add instead.
                if (rowCount > 0)
                {
                    sucess = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return sucess;
        }

        /// <summary>
        /// 读取
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="dataXml">结果xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool Load(int funId, out string dataXml, out string errMsg)
        {
            bool success = false;
            dataXml = "";
            errMsg = "";

            #region 处理组合SQL命令及SQL参数
           paraList.Clear();
            string whereSqlCondition = "[" + "FunId"+ "]=";
            whereSqlCondition = whereSqlCondition + "@funId" ;
            paraList.Add("@funId", funId);

            string sqlColumnName = "FunId, SearchFieldList, EditDate";

            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql(sqlColumnName, "SysModuleDefaultSearchField", whereSqlCondition);
            #endregion
            try
            {
                // An unknown funId is not an error. success is still true, and dataXml holds
                // whatever the converter produces for zero rows.
                IDataSet dataSet = (IDataSet)this.dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(dataSet);

                success = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }
            return success;
        }


        /// <summary>
        /// 获取子系统取值列表
        /// </summary>
        /// <param name="dataXml">result result xml</param>
        /// <param name="errMsg">error message</param>
        /// <returns></returns>
        public bool GetSysModuleList(out string dataXml, out string errMsg)
        {
            bool success = false;
            dataXml = "";
            errMsg = "";
            // The right outer join keeps SysFileNameDefine rows, but the WHERE tests on
            // SystemModuleId drop any row whose module id is NULL, so only modules with a matching
            // file definition remain. Ids 1000, 3000, 4000 and 5000 are excluded and Valid must be
            // 1. EXISTS empties the result when SysSystemModule has no rows, and GROUP BY removes
            // duplicate id and memo pairs.
            string sql = @"Select SystemModuleId, SystemModuleMemo
			from SysSystemModule right outer join SysFileNameDefine on SysSystemModule.SystemModuleId = SysFileNameDefine.FileDefineId WHERE  Exists (SELECT NULL FROM SysSystemModule) and (SystemModuleId <> '1000' and SystemModuleId <> '3000' and SystemModuleId <> '4000' and SystemModuleId <> '5000' and Valid=1) group by SystemModuleId, SystemModuleMemo";
            try
            {

                IDataSet ds = (IDataSet)this.dataAccessIntf.GetDBDataSetWithSchema(sql, null, SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                success = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }
            return success;
        }

        /// <summary>
        /// 获取子菜单取值列表
        /// </summary>
        /// <param name="dataXml">result result xml</param>
        /// <param name="errMsg">error message</param>
        /// <returns></returns>
        public bool GetSysMenuList(out string dataXml, out string errMsg)
        {
            bool success = false;
            dataXml = "";
            errMsg = "";
            // This query text is identical to the one in GetSysModuleList, so both methods return
            // the same rows.
            string sql = @"Select SystemModuleId, SystemModuleMemo
			from SysSystemModule right outer join SysFileNameDefine on SysSystemModule.SystemModuleId = SysFileNameDefine.FileDefineId WHERE  Exists (SELECT NULL FROM SysSystemModule) and (SystemModuleId <> '1000' and SystemModuleId <> '3000' and SystemModuleId <> '4000' and SystemModuleId <> '5000' and Valid=1) group by SystemModuleId, SystemModuleMemo";
            try
            {

                IDataSet ds = (IDataSet)this.dataAccessIntf.GetDBDataSetWithSchema(sql, null, SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                success = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }
            return success;
        }

        

        /// <summary>
        /// 根据功能ID获取该功能ID下所有存储的搜索字段
        /// </summary>
        /// <param name="funId">功能ID号</param>
        /// <param name="dataXml">结果xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>sucess</returns>
        public bool GetViewFieldsByFunID(int funId, out string dataXml, out string errMsg) 
        {
            bool success = false;
             dataXml = "";
            errMsg = "";
            // Unlike Load, this selects only SearchFieldList and returns every row stored for the
            // FunId.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("SearchFieldList", "SysModuleDefaultSearchField", "FunId=@FunId");
            paraList.Clear();
            paraList.Add("@FunId", funId);
            try
            {

           // Success does not depend on rows being found; no match yields true with the converted
           // empty set.
           IDataSet ds = (IDataSet)this.dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                success = true;
               
            }
            catch (Exception ex)
            {
               errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
              
                success = false;
            }
            return success;
        }

        /// <summary>
        /// 根据功能ID获取该功能ID关键字的计算字段
        /// </summary>
        /// <param name="funId">功能ID号</param>
        /// <param name="keyField">关键字段简称字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>sucess</returns>
        public bool GetKeyFieldByFunId(int funId, out string keyField, out string errMsg)
        {
            bool success = false;
            keyField = "";
            errMsg = "";

            // Three columns are fetched, but only ShortFunit is read below.
            string sqlColumnName = "ShortFunit, FunTitle, FunId";

            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql(sqlColumnName, "SysFunit", "FunId=@funId");
            paraList.Clear();
            paraList.Add("@funId", funId);
            try
            {

                IDataSet ds = (IDataSet)this.dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped);
                // success is set before the row check, so a FunId with no SysFunit row returns
                // true with keyField left as "". If several rows match, only the first is used.
                success = true;
                if (ds.Tables[0].Rows.Count > 0) 
                {
                    // A NULL ShortFunit becomes "" because DBNull.ToString returns an empty
                    // string.
                    keyField = ds.Tables[0].Rows[0]["ShortFunit"].ToString();
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);

                success = false;
            }
            return success;
        }

    }
}
