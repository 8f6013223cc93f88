/*
 * Reads and writes per-user column visibility settings for a function's main list and its detail
 * pages, plus the search-field configuration and table schemas used to build those lists. Every
 * public method follows one pattern: it builds SQL through SqlUtil, puts values into the inherited
 * paraList as named parameters, and runs the SQL through dataAccessIntf. It returns true on
 * success; on failure it returns false and puts a logged exception message into errMsg rather than
 * throwing. Reads that find no saved row return "*" as the field list, and the per-page detail
 * read falls back to the rows stored for the user "admin". Each successful save or update then
 * calls ClearFixedGridData, so the stored grid layout for that user and function is dropped
 * whenever its visible columns change.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Common;
using ContractMgrService.Properties;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using System.Text.RegularExpressions;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService.Configuration.ColumnVisibilityConfigServer
{
    /// <summary>
    /// 可视列表配置
    /// </summary>
	public class ColumnVisibilityConfig :  ContractMgrService.ROService.Common.DataAccessBase
    {
        public ColumnVisibilityConfig()           
        {
        }

        /// <summary>
        /// 查询菜单的可视字段
        /// </summary>
        /// <param name="funId">菜单编号</param>
        /// <param name="userId">用户编号</param>
        /// <param name="currentMainVisibleField">菜单的可视字段</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>true/false</returns>
        public bool GetCurrentMainVisibleField(int funId, string userId, out string currentMainVisibleField, out string errMsg)
        {
            // flag becomes true only after the query has completed; any exception leaves it false
            // and fills errMsg.
            bool flag = false;
            errMsg = "";
            currentMainVisibleField = "";
            try
            {
                // Looks up the saved main-list field list for this function number (GNBH) and
                // user; both values go in as parameters, not into the SQL text.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("OUTFIELDLIST", "EMGNModuleOutFieldList", "GNBH=@funId and USERID=@USERID");
                // paraList is an inherited field shared by every method of this instance, so it is
                // cleared first to drop parameters left over from the previous call.
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@USERID",userId);
                DataSet ds = dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped);
                // If several rows match, only the first row's list is used.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    currentMainVisibleField = ds.Tables[0].Rows[0]["OUTFIELDLIST"].ToString();
                }
                else
                {
                    // With no saved row, "*" is returned as the field list and the call still
                    // counts as a success.
                    currentMainVisibleField = "*";
                }
                flag = true;
            }
            catch (Exception sEx)
            {               
                // ExceptionHandler logs the exception and returns the text placed in errMsg;
                // currentMainVisibleField stays empty in this case.
                errMsg = ExceptionHandler.GetMessageAndLogByException(sEx);
            }
            return flag;
        }

        /// <summary>
        /// 根据用户查询调用搜索页面的配置信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetEMLoadSearchFieldConfigByUser(int funId, string userId, out string dataXml, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            dataXml = "";
            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMGNModuleOutFieldList", "GNBH=@funId and USERID=@USERID");
                paraList.Clear();
                paraList.Add("@funId",funId);
                paraList.Add("@USERID",userId);
                // Every column of every matching row is serialized to XML; an empty result is
                // still reported as success.
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped));
                flag = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                flag=false;
            }
            return flag;
        }

        /// <summary>
        /// 根据菜单编号查询调用搜索页面的配置信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetEMLoadSearchFieldConfigByFuncCode(int funId, out string dataXml, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // SearchFieldList is aliased to OUTFIELDLIST so the XML carries the same column
                // name as the per-user list read from EMGNModuleOutFieldList.
                string sql =MinoLix.Util.Str.SqlUtil.GetSelSql("FunCode,SearchFieldList as OUTFIELDLIST","EMLoadSearchFieldConfig","FunCode=@funId");
                paraList.Clear();
                paraList.Add("@funId",funId);
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped));
                flag = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 根据用户名 菜单名和页码查询详细列表设置
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="iPage"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetEMDetailOutFieldListByUserAndPage(int funId, string userId, int iPage, out string dataXml, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            dataXml = "";
            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMDetailOutFieldList", "GNBH=@funId and USERID=@USERID and HasPage=@iPage");
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@USERID", userId);
                paraList.Add("@iPage", iPage);
                DataSet ds = dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped);
                // When the user has no detail settings for this page, the same query is repeated
                // with the user fixed to "admin". Example: user u01, funId 5, page 2 with no rows
                // returns admin's rows for function 5, page 2; if admin has none either, the empty
                // result is still serialized and reported as success.
                if (DataSetUtil.IsNullOrEmpty(ds))
                {
                    sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "EMDetailOutFieldList", "GNBH=@funId and USERID=@USERID and HasPage=@iPage");
                    paraList.Clear();
                    paraList.Add("@funId", funId);
                    paraList.Add("@USERID", "admin");
                    paraList.Add("@iPage", iPage);
                    ds = dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped);
                }
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                flag = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 获取数据库表的表结构
        /// </summary>
        /// <param name="tableOrViewName">表名</param>
        /// <param name="dataXml">表结构的xml</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTableSchema(string tableOrViewName, out string dataXml, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            dataXml = "";
            try
            {
                // The name goes into the SQL text itself, not into a parameter, so it is checked
                // first; a rejected name returns false with this message and runs no query.
                if (!IsSafeObjectName(tableOrViewName))
                {
                    errMsg = "表或视图名称无效";
                    return false;
                }
                // The condition 1<>1 matches no row, so only the column layout of the table or
                // view comes back and is serialized to XML.
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", tableOrViewName, "1<>1");
                // null is passed for the parameters because this SQL has none.
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSetWithSchema(sql ,null ,SchemaType.Mapped));
                flag = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Accepts only non-empty names made of word characters (letters, digits, underscore), dots
        /// and square brackets. For example, dbo.[Contract_Main] passes, while a name containing a
        /// space, quote, semicolon or dash fails.
        /// </summary>
        private static bool IsSafeObjectName(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, @"^[\w\.\[\]]+$");
        }

        /// <summary>
        /// 保存主列表的可视配置信息
        /// </summary>
        /// <param name="funcode"></param>
        /// <param name="visiblefield"></param>
        /// <param name="userid"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SaveMainVisibleField(int funcode, string visiblefield, string userid, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            try
            {

                // Always inserts a new row; changing an existing row goes through
                // UpdateMainVisibleField.
                string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMGNModuleOutFieldList", "GNBH,OUTFIELDLIST,USERID", "@funId,@OUTFIELDLIST,@USERID");
                paraList.Clear();
                paraList.Add("@funId",funcode );
                paraList.Add("@OUTFIELDLIST", visiblefield);
                paraList.Add("@USERID", userid);
                int IAffectRows = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                // Zero affected rows leaves flag false with an empty errMsg.
                if (IAffectRows > 0)
                {
                    // ClearFixedGridData reuses paraList, so it must run only after this insert
                    // has executed. Its own failures are only logged there and do not turn this
                    // result false.
                    ClearFixedGridData(userid, funcode);
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 更新主列表的可视配置信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="visiblefields"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateMainVisibleField(int funId, string userId, string visiblefields, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            try
            {
                // Only rows for this function and user are changed. If none exists, nothing is
                // written and false comes back with an empty errMsg, which separates "no row" from
                // an error.
                string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("EMGNModuleOutFieldList", "OUTFIELDLIST=@visiblefields", "GNBH=@funId and USERID=@USERID");
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@USERID", userId);
                // Parameters are matched by name, so their order here need not follow the SQL
                // text.
                paraList.Add("@visiblefields", visiblefields);
                int IAffectRows = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList); 
                if (IAffectRows > 0)
                {
                    ClearFixedGridData(userId, funId);
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 更新详细列表的可视配置信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="visiblefields"></param>
        /// <param name="ipage"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool UpdateDetailVisibleField(int funId, string userId, string visiblefields, int ipage, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            try
            {
                // Detail settings are keyed by function, user and page number (HasPage), so each
                // page of a detail list is updated separately.
                string sql = MinoLix.Util.Str.SqlUtil.GetUpdatesql("EMDetailOutFieldList", "OUTFIELDLIST=@OUTFIELDLIST", "GNBH=@funId AND USERID=@USERID AND HasPage=@iPage");
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@USERID", userId);                
                paraList.Add("@OUTFIELDLIST", visiblefields);
                paraList.Add("@iPage", ipage);
                int IAffectRows = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);                
                if (IAffectRows > 0)
                {
                    // The grid layout is cleared by user and function only, so changing one page's
                    // columns drops the saved layout for the whole function.
                    ClearFixedGridData(userId, funId);
                    flag = true;
                }
                else
                {
                    flag=false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 查询详细列表的可视配置信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="userId"></param>
        /// <param name="iPage"></param>
        /// <param name="currentVisibleField"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetEMDetailOutFieldList(int funId, string userId, int iPage, out string currentVisibleField, out string errMsg)
        {
            currentVisibleField = "";           
            bool flag = false;
            errMsg = "";
            try
            {
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*","EMDetailOutFieldList","GNBH=@funId and USERID=@USERID and HasPage=@iPage");
                paraList.Clear();
                paraList.Add("@funId",funId);
                paraList.Add("@USERID", userId);
                paraList.Add("@iPage", iPage);
                DataSet ds = dataAccessIntf.GetDBDataSetWithSchema(sql, paraList, SchemaType.Mapped);
                // Unlike GetEMDetailOutFieldListByUserAndPage, this read has no admin fallback; a
                // missing row gives "*".
                if (ds.Tables[0].Rows.Count > 0)
                {
                    currentVisibleField = ds.Tables[0].Rows[0]["OUTFIELDLIST"].ToString();
                }
                else
                {
                    currentVisibleField = "*";
                }
                flag = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// 保存详细列表的可视配置信息
        /// </summary>
        /// <param name="funcode"></param>
        /// <param name="visiblefield"></param>
        /// <param name="userid"></param>
        /// <param name="ipage"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SaveDetailVisibleField(int funcode, string visiblefield, string userid, int ipage, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            try
            {
                // Adds one row for function, user and page, with the page number stored in the
                // HasPage column.
                string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMDetailOutFieldList", "GNBH,OUTFIELDLIST,USERID,HasPage", "@funId,@OUTFIELDLIST,@USERID,@iPage");
                paraList.Clear();
                paraList.Add("@funId", funcode);
                paraList.Add("@OUTFIELDLIST", visiblefield);
                paraList.Add("@USERID", userid);
                paraList.Add("@iPage",ipage);
                int IAffectRows = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
                // Zero affected rows returns false with errMsg left empty.
                if (IAffectRows > 0)
                {
                    ClearFixedGridData(userid, funcode);
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                flag = false;
            }
            return flag;
        }
        /// <summary>
        /// 删除列表格保存的固化数据
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="funID">菜单ID</param>
        public void ClearFixedGridData(string userID, int funID)
        {
            try
            {
                // Deletes every EMWebGridLayoutConfig row for this function (GNID) and user; zero
                // matching rows is not an error.
                string delSql = MinoLix.Util.Str.SqlUtil.GetDelsql("EMWebGridLayoutConfig", "GNID=@GNID and UserID=@UserID");
                paraList.Clear();
                paraList.Add("@UserID",userID);
                paraList.Add("@GNID",funID );
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, delSql, paraList);
            }
            catch (Exception ex)
            {
                // The returned message is discarded. Failures are logged only, and the method
                // returns normally, so callers never see them.
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
        }
    }    
}
