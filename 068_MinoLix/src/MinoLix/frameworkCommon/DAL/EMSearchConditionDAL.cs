/*
 * Keeps per-user search state in the database. GetSearchCondition reads the EMSessionXML saved
 * under a GUID. SaveSearchCondition inserts a new EMSession row for a GUID, and GetMoreSearchXml
 * returns the user's more-search configuration for a function, or that function's default
 * configuration. Each method catches every exception and turns it into errMsg through
 * ExceptionHandler, which also logs it; the boolean result then reports failure and the out values
 * stay empty.
 */
using System.Data;
using MinoLix.DA;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using System;
using MinoLix.DataBaseClient;
using System.Collections.Generic;

namespace MinoLix.frameworkCommon.DAL
{
    public class EMSearchConditionDAL : DAOBase
    {
        public bool GetSearchCondition(string GUID, out string dataXml, out string errMsg)
        {
            bool IsSuccess = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                string sql = SqlUtil.GetSelSql("*", "EMSession", "GUID=@sGUID");
                ParamList.Clear();
                ParamList.Add("@sGUID",GUID);
                DataSet ds = DataAccess.GetDBDataSet(sql, ParamList);
                // No row yields false with both dataXml and errMsg empty, so callers can tell a
                // missing GUID from an error.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only the first row is read if several rows share the GUID.
                    dataXml = ds.Tables[0].Rows[0]["EMSessionXML"].ToString();
                    IsSuccess = true;
                }
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return IsSuccess;
        }

        public bool SaveSearchCondition(string GUID, string searchData, out string errMsg)
        {
            bool IsSuccess = false;
            errMsg = string.Empty;

            try
            {
                // Each call inserts a new row, and a GUID already stored is not updated here.
                string strSql = SqlUtil.GetInsertsql("EMSession", "GUID,EMSessionXML,CreateTime", "@GUID,@SearchData,@DateTime");
                ParamList.Clear();
                ParamList.Add("@GUID", GUID);
                ParamList.Add("@SearchData", searchData);
                // CreateTime is taken from the web server's local clock, not from the database.
                ParamList.Add("@DateTime", DateTime.Now);
                DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
                IsSuccess = true;

            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);

            }

            return IsSuccess;
        }

        /// <summary>
        /// Gets the more search XML.
        /// </summary>
        /// <param name="funId">The fun id.</param>
        /// <param name="userCode">The user code.</param>
        /// <param name="dataXml">The data XML.</param>
        /// <param name="errMsg">The err MSG.</param>
        /// <returns></returns>
        public bool GetMoreSearchXml(int funId, string userCode, out string dataXml, out string errMsg)
        {
            bool success = false;
            errMsg = "";
            dataXml = "";
            // funId is an int and is concatenated into the SQL; the user ID is passed as a
            // parameter.
            string sql = "select * from WebEM_MoreSearchConfig where WebEM_MoreSearchConfig.UserID=@UserID and WebEM_MoreSearchConfig.FunCode=" + funId;
            try
            {
                ParamList.Clear();
                ParamList.Add("@UserID", userCode);
                DataSet ds = DataAccess.GetDBDataSet(sql, ParamList);
                // Only when the user has no rows of their own is the default configuration for the
                // function used.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    string sqlDefaultSearch = "select * from EMLoadMoreSearchConfig where EMLoadMoreSearchConfig.FunCode=" + funId;
                    DataSet dsDefaultSearch = DataAccess.GetDBDataSet(sqlDefaultSearch);
                    // The default branch serializes with DataSet.GetXml while the user branch uses
                    // DSXmlConvertor, so the XML comes from two different writers; an empty
                    // default still counts as success.
                    dataXml = dsDefaultSearch.GetXml();
                }
                else
                {
                    dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                }
                success = true;
            }
            catch (Exception ex)
            {
                errMsg =MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }
            return success;
        }

    }
}
