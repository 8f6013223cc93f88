/*
 * Serves cross-table (pivot) summary data: a view's schema, per-function output and search field
 * lists, and saved pivot schemes kept in EMCommonPivotConfig, with list, insert, update and
 * delete. Every method follows the same pattern. It builds SQL through SqlUtil into the inherited
 * strSql field, refills the inherited paraList, and runs the statement through dataAccessIntf. It
 * returns true or false, with data in an out string and, on an exception, a logged message in
 * errMsg. Because strSql and paraList are shared instance fields, one instance must not run two of
 * these methods at the same time.
 */
namespace ContractMgrService.ROService.AcrossCollectServer
{
    using System;
    using System.Data;
    using  MinoLix.Common.EmException;
    using  MinoLix.DataBaseClient;
    using RemObjects.SDK;
    using ContractMgrService.ROService.Common;
    using  MinoLix.Util.DS;
    using  MinoLix.Util.Str;
    

    /// <summary>
    /// 跨表汇总
    /// </summary>
    public class AcrossCollector : DataAccessBase
    {
        /// <summary>
        /// Returns the view as DataSet XML with its mapped schema, so a caller can learn the
        /// columns.
        /// </summary>
        public bool GetViewSchema(string viewName, out string outXml, out string errMsg)
        {
            bool flag = false;
            outXml = "";
            errMsg = "";

            // The view name is placed into the SQL text itself, so only letters, digits, '_', '.',
            // '[' and ']' are accepted. For example, "dbo.[V_Sum]" passes but "v;x" is rejected at
            // ';'. A null or empty name skips this check and goes to GetSelSql as it is.
            if (!string.IsNullOrEmpty(viewName))
            {
                foreach (char ch in viewName)
                {
                    if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != '.' && ch != '[' && ch != ']')
                    {
                        errMsg = "视图名称无效";
                        return false;
                    }
                }
            }

            try
            {
                // "top 1 *" keeps the result to at most one row, since the schema is what matters
                // here.
                strSql = SqlUtil.GetSelSql("top 1 *", viewName, null);
                outXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSetWithSchema(strSql, null, SchemaType.Mapped));
                flag = true;
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                flag = false;
            }

            return flag;
        }

        /// <summary>
        /// 获取某个功能的字段列表
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public bool GetOutFieldList(string funId, string userID, out string outStr, out string errMsg)
        {
            bool flag = false;
            outStr = "";
            errMsg = "";
            try
            {
                strSql = SqlUtil.GetSelSql("OutFieldList", "EMGNModuleOutFieldList", "GNBH=@funId and UserID=@userId");
                paraList.Clear();
                paraList.Add("@funId", funId);
                paraList.Add("@userId", userID);
                object obj = dataAccessIntf.ExecuteScalar(CommandType.Text, strSql, paraList);
                // A missing row (null) gives an empty string and still returns true. A DBNull
                // value also ends up as "" through ToString.
                if (obj == null)
                {
                    outStr = "";
                }
                else
                {
                    outStr = obj.ToString();
                }
                flag = true;
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                flag = false;
            }

            return flag;
        }

        public bool GetSearchFieldList(string funCode, out string outStr, out string errMsg)
        {
            bool flag = false;
            outStr = "";
            errMsg = "";
            try
            {
                strSql = SqlUtil.GetSelSql("SearchFieldList", "EMLoadSearchFieldConfig", "FunCode=@funId");
                paraList.Clear();
                paraList.Add("@funId", funCode);
                object obj = dataAccessIntf.ExecuteScalar(CommandType.Text, strSql, paraList);
                if (obj == null)
                {
                    outStr = "";
                }
                else
                {
                    outStr = obj.ToString();
                }
                flag = true;
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                flag = false;
            }

            return flag;
        }
        /// <summary>
        /// 获取跨表方案列表
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="userID"></param>
        /// <param name="outXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetAcrossCollectProjectList(string funCode, string userID, out string outXml, out string errMsg)
        {
            bool flag = false;
            outXml = "";
            errMsg = "";
            try
            {
                // Selects the user's own schemes for the function together with every scheme for
                // that function whose 公开标志 equals 1 (bound through @Sign).
                strSql = SqlUtil.GetSelSql("编号,方案名称,公开标志,X轴数据字段,Y轴数据字段,计算字段,说明,责任人编号,常用标志", "EMCommonPivotConfig", "(功能编号=@funId and 责任人编号=@userId) or (功能编号=@funId and 公开标志=@Sign)","EMSort");
                paraList.Clear();
                paraList.Add("@funId", funCode);
                paraList.Add("@userId", userID);
                paraList.Add("@Sign", 1);
                DataSet _tempds = dataAccessIntf.GetDBDataSetWithSchema(strSql, paraList, SchemaType.Mapped);
                outXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(_tempds);
                flag = true;
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                flag = false;
            }

            return flag;
        }
        /// <summary>
        /// 删除方案
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Delete(string Id, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            try
            {
                strSql = SqlUtil.GetDelsql("EMCommonPivotConfig", "编号=@ID");
                paraList.Clear();
                paraList.Add("@ID", Id);
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList) > 0)
                {
                    flag = true;
                }
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                flag = false;
            }

            return flag;
        }
        /// <summary>
        /// 更新方案
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="funCode"></param>
        /// <param name="x_axisFieldList"></param>
        /// <param name="y_axisFieldList"></param>
        /// <param name="countFieldList"></param>
        /// <param name="principalId"></param>
        /// <param name="projectName"></param>
        /// <param name="isPublic"></param>
        /// <param name="note"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Update(string Id, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalId, string projectName, string isPublic, string note,string isCommonMark, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            try
            {
                // Rewrites every editable column of the scheme whose 编号 matches Id. As with
                // Delete, zero affected rows returns false with no error message.
                strSql = SqlUtil.GetUpdatesql("EMCommonPivotConfig", "功能编号=@funCode,X轴数据字段=@XFieldList,Y轴数据字段=@YFieldList,计算字段=@countFieldList,责任人编号=@principalID,方案名称=@projectName,公开标志=@isPublic,说明=@note,常用标志=@isCommonMark", "编号=@ID");
                paraList.Clear();
                paraList.Add("@ID", Id);
                paraList.Add("@funCode", funCode);
                paraList.Add("@XFieldList", x_axisFieldList);
                paraList.Add("@YFieldList",y_axisFieldList);
                paraList.Add("@countFieldList", countFieldList);
                paraList.Add("@principalID",principalId);
                paraList.Add("@projectName", projectName);
                paraList.Add("@isPublic", isPublic);
                paraList.Add("@note", note);
                // bool.Parse accepts "True" or "false" in any case. A value such as "1" throws
                // FormatException, which the catch turns into false with a logged message.
                paraList.Add("@isCommonMark", bool.Parse(isCommonMark));
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList) > 0)
                {
                    flag = true;
                }
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                flag = false;
            }

            return flag;
        }
        /// <summary>
        /// 保存方案
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="funCode"></param>
        /// <param name="x_axisFieldList"></param>
        /// <param name="y_axisFieldList"></param>
        /// <param name="countFieldList"></param>
        /// <param name="principalId"></param>
        /// <param name="projectName"></param>
        /// <param name="isPublic"></param>
        /// <param name="note"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool Save(string Id, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalId, string projectName, string isPublic, string note,string isCommonMark, out string errMsg)
        {
            bool flag = false;
            errMsg = "";
            try
            {
                // Inserts a new scheme. EMSort is added to paraList later, after it has been read
                // from the table.
                strSql = SqlUtil.GetInsertsql("EMCommonPivotConfig", "编号,功能编号,X轴数据字段,Y轴数据字段,计算字段,责任人编号,方案名称,公开标志,说明,常用标志,EMSort", "@ID,@funCode,@XFieldList,@YFieldList,@countFieldList,@principalID,@projectName,@isPublic,@note,@isCommonMark,@EMSort");
                paraList.Clear();
                paraList.Add("@ID", Id);
                paraList.Add("@funCode", funCode);
                paraList.Add("@XFieldList", x_axisFieldList);
                paraList.Add("@YFieldList", y_axisFieldList);
                paraList.Add("@countFieldList", countFieldList);
                paraList.Add("@principalID", principalId);
                paraList.Add("@projectName", projectName);
                paraList.Add("@isPublic", isPublic);
                paraList.Add("@note", note);
                paraList.Add("@isCommonMark", bool.Parse(isCommonMark));
                int emsort = 0;
                // This query runs with no parameters, separately from the insert's paraList.
                DataSet _tempds = dataAccessIntf.GetDBDataSet(SqlUtil.GetSelSql("Max(EMSort) as EMSort", "EMCommonPivotConfig"), null);
                if (!DataSetUtil.IsEmptyRows(_tempds))
                {
                    // MAX over an empty table returns DBNull, which becomes 0. Otherwise the new
                    // row takes the current maximum; for example, an existing maximum of 7 gives
                    // the new row EMSort 7.
                    emsort = _tempds.Tables[0].Rows[0][0] == DBNull.Value ? 0 : int.Parse(_tempds.Tables[0].Rows[0][0].ToString());
                }

                paraList.Add("@EMSort", emsort);
                // As in Update, success means at least one row was inserted.
                if (dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList) > 0)
                {
                    flag = true;
                }
            }
            catch (Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
                flag = false;
            }

            return flag;
        }
    }
}
