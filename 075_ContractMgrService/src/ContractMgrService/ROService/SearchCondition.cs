/*
 * Stores and reads per-GUID XML query state in the EMSession table, and loads "more search"
 * configuration rows. SaveSearchCondition inserts a row with the GUID, XML and current time;
 * GetSearchCondition returns the EMSessionXML of the first row for a GUID. GetMoreSearchXml
 * prefers a user's WebEM_MoreSearchConfig rows for a function and falls back to
 * EMLoadMoreSearchConfig. Each query clears the inherited paraList before adding its own
 * parameters.
 */
using System;
using System.Linq;
using System.Xml;


using MinoLix.Util.Str;
using ContractMgrService.Logic;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using ContractMgrService.ROService.Common;
using System.Data;
using NLog;


namespace ContractMgrService.ROService
{
    class SearchCondition : DataAccessBase
    {
        public SearchCondition()
        {

        }

        #region 获得前端查询条件
        public bool GetSearchCondition(string GUID, out string dataXml,
            out string errMsg)
        { 
            bool flag = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            #region
            try
            {
                string strSql = SqlUtil.GetSelSql("*", "EMSession", "GUID=@sGUID");
                paraList.Clear();
                paraList.Add("@sGUID", GUID);
                DataSet dataSet = dataAccessIntf.GetDBDataSet(strSql, paraList);
                // With no row, flag stays false and errMsg stays empty, so a caller can tell "not
                // found" from a failure by errMsg. With several rows, only the first is used, and
                // the query sets no order.
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    dataXml = dataSet.Tables[0].Rows[0]["EMSessionXML"].ToString();
                    flag = true;
                }
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);

            }
            return flag;
            #endregion            
        }

        #endregion

        #region 保存前端查询条件
        public bool SaveSearchCondition(string GUID, string searchData, out string errMsg)
        {
            bool flag = false;
            errMsg = string.Empty;
            #region

            try
            {
                // A plain insert, so saving the same GUID twice adds a second row unless a
                // database constraint rejects it.
                string strSql = SqlUtil.GetInsertsql("EMSession", "GUID,EMSessionXML,CreateTime",
                    "@GUID,@SearchData,@DateTime");
                paraList.Clear();
                paraList.Add("@GUID", GUID);
                paraList.Add("@SearchData", searchData);
                paraList.Add("@DateTime", DateTime.Now);
                dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
                flag = true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);

            }
            return flag;
            #endregion
        }
        #endregion

        #region 显示更多
        public bool GetMoreSearchXml(int funId,string userCode,out string dataXml, out string errMsg)
        {
            bool falg = false;

            errMsg = "";
            dataXml = "";

            // funId is an int, so only digits are concatenated; the user code is bound as @UserID,
            // and a null becomes an empty string.
            string strSql = "select * from WebEM_MoreSearchConfig where WebEM_MoreSearchConfig.UserID=@UserID"
                  + " and WebEM_MoreSearchConfig.FunCode=" + funId;
            try
            {
                paraList.Clear();
                paraList.Add("@UserID", userCode ?? string.Empty);
                DataSet dataSet = dataAccessIntf.GetDBDataSet(strSql, paraList);
                // The fallback runs only when the user has no rows for this function; an empty
                // fallback result still returns true.
                if (dataSet.Tables[0].Rows.Count == 0)
                {
                    string strSql2 = "select * from EMLoadMoreSearchConfig where EMLoadMoreSearchConfig.FunCode=" + funId;
                    DataSet dataSet2 = dataAccessIntf.GetDBDataSet(strSql2, null);
                    // The two branches build their XML through different calls: DataSet.GetXml
                    // here, DSXmlConvertor.GetXmlFromDS for the user's rows.
                    dataXml = dataSet2.GetXml();
                }
                else
                {
                    dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataSet);
                }


                falg = true;
            }
            catch (Exception err)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(err);

                falg = false;
            }

            return falg;
        }
        #endregion
    }
}
