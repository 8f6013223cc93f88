/*
 * Reads field-mapping configuration between a source module and a sponsor module and uses it to
 * fill new rows of a target table from source data, returning everything as XML strings. Each fill
 * method fetches the mapping rows through GetMappingConfig and queries its source view through a
 * private helper. It then loads the target table's columns with an always-false condition and
 * copies each source row into a new target row by pairing SourceField with SponsorField. All
 * queries share the inherited ParamList, which each method clears before adding its own
 * parameters. GetCiteSourceData and GetConfigedModules are separate lookups on the same
 * configuration.
 */
using MinoLix.DA;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

namespace ContractMgrService.ROService.Logic.Configuration.ImportModMapData
{
    /// <summary>
    /// 关联系统导入与模块数据映射配置业务数据层
    /// </summary>
    public class ImportModMapDataDAO : DAOBase
    {
        /// <summary>
        /// 查询关联系统导入与模块数据映射配置
        /// </summary>
        /// <param name="sourceGNID">源模块功能编号</param>
        /// <param name="sponsorGNID">主办方功能编号</param>
        /// <param name="dataXml">来源模块源数据</param>
        /// <param name="errMsg">出错信息</param>
        /// <returns>operate result</returns>
        public bool GetMappingConfig(int sourceGNID, int sponsorGNID, out string dataXml, out string errMsg)
        {
             // Success only means the query ran; an empty match is still true with an empty-table
             // XML, so callers check for rows themselves.
             bool isSuccess = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
           
            try
            {
                
                string sql =MinoLix.Util.Str.SqlUtil.GetSelSql("*", "ImportModMappingDataConfig", "SourceGNID=@SourceGNID and SponsorGNID=@SponsorGNID");
                ParamList.Clear();
                ParamList.Add("@SponsorGNID", sponsorGNID);
                ParamList.Add("@SourceGNID", sourceGNID);

                DataSet ds=new DataSet();
                ds = DataAccess.GetDBDataSet(sql, ParamList);
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                // errMsg keeps the raw exception message, and the exception is also passed to the
                // shared handler.
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                isSuccess = false;
            }
            return isSuccess;
        }


        /// <summary>
        /// 关联系统导入与模块数据映射引用模块数据
        /// </summary>
        /// <param name="sourceGNID"></param>
        /// <param name="keyValueList"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetCiteSourceData(int sourceGNID, string keyValueList, out string dataXml, out string errMsg)
        {
            bool isSuccess = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
           
            try
            {

                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@GNID");
                ParamList.Clear();
                ParamList.Add("@GNID", sourceGNID);

                DataSet ds = new DataSet();
                ds = DataAccess.GetDBDataSet(sql, ParamList);

                // Both values come from the module's SysModuleList row; if there is none, Rows[0]
                // throws and the method returns false. They are inserted into the SQL text, while
                // the key values below are bound as parameters.
                string viewName = ds.Tables[0].Rows[0]["数据视图名称"].ToString();
                string keyFieldName = ds.Tables[0].Rows[0]["关键字段名称"].ToString();

                // An empty keyValueList still yields one element, so it becomes a single
                // empty-string parameter rather than an empty in-list.
                string[] keyValues = keyValueList.Split(',');
                List<string> keyParamNames = new List<string>();
                ParamList.Clear();
                for (int i = 0; i < keyValues.Length; i++)
                {
                    string keyValue = keyValues[i].Trim();
                    // Strips one pair of surrounding single quotes and undoubles inner ones: "
                    // 'A''B' " trims to "'A''B'" and becomes "A'B". A lone "'" has length 1 and is
                    // kept as is, and unquoted "12" is passed as the string "12".
                    if (keyValue.Length >= 2 && keyValue.StartsWith("'") && keyValue.EndsWith("'"))
                    {
                        keyValue = keyValue.Substring(1, keyValue.Length - 2).Replace("''", "'");
                    }
                    // One parameter per key, named by position: input "1, '2'" gives "in
                    // (@KeyValue0,@KeyValue1)" bound to "1" and "2".
                    string keyParamName = "@KeyValue" + i;
                    keyParamNames.Add(keyParamName);
                    ParamList.Add(keyParamName, keyValue);
                }

                string sqlView = MinoLix.Util.Str.SqlUtil.GetSelSql("*", viewName, keyFieldName + " in (" + string.Join(",", keyParamNames) + ")");
                DataSet citeDS= DataAccess.GetDBDataSet(sqlView, ParamList);

                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(citeDS);
                isSuccess = true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                isSuccess = false;
            }
            return isSuccess;
        }


        /// <summary>
        /// Lists the distinct source function numbers configured for a sponsor as one string built
        /// by EMJoin with a comma separator; EMJoin receives an empty list when nothing matches.
        /// There is no try/catch, so query errors reach the caller.
        /// </summary>
        public string GetConfigedModules(int sponsorGNID)
        {
            string modules = string.Empty;
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("DISTINCT SourceGNID ", "ImportModMappingDataConfig", "SponsorGNID=@SponsorGNID");
                ParamList.Clear();
                ParamList.Add("@SponsorGNID", sponsorGNID);

           

            List<string> strArr = new List<string>();
            using (DbDataReader reader = DaoService.GetDBDataReader(CommandType.Text, sql,ParamList))
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // GetInt32 requires SourceGNID to be read as a 32-bit integer; any other
                    // column type throws here.
                    strArr.Add(reader.GetInt32(0).ToString());
                }
            }
            // Closes the inherited connection after the reader's using block has disposed the
            // reader.
            DbConn.Close();
            return strArr.EMJoin(",");
        }


        /// <summary>
        /// 月度付款计划【明细表】数据
        /// </summary>
        /// <param name="sponsorGNID">主办方功能编号</param>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="userID">用户ID</param>
        /// <param name="planStartDate">计划填报开始日期</param>
        /// <param name="dataXml">括展模块数据XML</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>传输操作</returns>
        public bool GetPMonthPayPlanData(int sponsorGNID, string year, string month, string userID, string planStartDate, out string dataXml, out string errMsg)
        {
            // Unlike the two query wrappers above, this method has no try/catch: a failing query,
            // an unparseable planStartDate or a mapping that names a missing column throws to the
            // caller.
            string configXml = "";
            dataXml = "";
            errMsg = string.Empty;
            int gnid = 309;
            DataSet ds = new DataSet();
            // On failure errMsg already holds the message set by GetMappingConfig, so it is
            // returned unchanged.
            if (this.GetMappingConfig(gnid, sponsorGNID, out configXml,out errMsg))
            {
                ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(configXml);
            }
            else
            {
                return false;
            }

            if (ds.IsEmptyRows())
            {
                errMsg = "未找到配置数据！";
                return false;
            }

            DataSet balanceDs = this.GetBalancePlanData(year, month, userID,planStartDate);
            // The condition 1<>1 matches no rows, so this returns only the target table's column
            // layout; new rows built from it carry exactly the target's columns.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "项目月度付款计划明细表", "1<>1");
            ParamList.Clear();
            DataSet modeDs = DaoService.GetDBDataSet(sql, ParamList);
            // With no source rows, the caller still gets the empty target layout and a true
            // result.
            if (balanceDs.IsEmptyRows())
            {
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(modeDs);
                return true;
            }

            foreach (DataRow blanceRow in balanceDs.Tables[0].Rows)
            {
                if (modeDs.Tables.Count > 0)
                {
                    DataRow newRow = modeDs.Tables[0].NewRow();

                    foreach (DataRow mapDr in ds.Tables[0].Rows)
                    {
                        // Mapping rows whose source is 合格状态 are skipped, so that target column
                        // keeps the new row's default value.
                        if (mapDr["SourceField"].ToString() == "合格状态")
                            continue;
                        // Each mapping row copies one value: SponsorField names the target column
                        // and SourceField the source column. A name absent from either table
                        // throws ArgumentException.
                        newRow[mapDr["SponsorField"].ToString()] = blanceRow[mapDr["SourceField"].ToString()];
                    }
                    modeDs.Tables[0].Rows.Add(newRow);
                }
            }

            dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(modeDs);
            return true;
        }

        /// <summary>
        /// 查询未付款结算安排数据
        /// </summary>
        /// <returns></returns>
        private DataSet GetBalancePlanData(string year, string month, string userID, string planStartDate)
        {
            // Pads one-digit months so year and month join into a fixed-width string: month "7"
            // becomes "07", and month "11" is kept. This string is compared with 结算月.
            month = month.Length == 1 ? "0" + month : month;
            string date = year + month;
            // DateTime.Parse uses the current culture and throws FormatException on text it cannot
            // read.
            DateTime start = DateTime.Parse(planStartDate);
            // Selects rows with 收付方向 "付款", 结算日期 on or after the start date, 结算月 up to the padded
            // month, the given 项目责任人, and 结清标志 other than 1.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "合同结算安排视图", "收付方向=@PayDirection and 结算日期>=@StartDate and 结算月<=@Date and 项目责任人=@ZRRCode and 结清标志<>1", "项目原始编号,合同原始编号");
            ParamList.Clear();
            ParamList.Add("@ZRRCode", userID);
            ParamList.Add("@StartDate", start);
            ParamList.Add("@Date", date);
            ParamList.Add("@PayDirection", "付款");

            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 月度付款计划数据
        /// </summary>
        /// <param name="sponsorGNID">主办方功能编号</param>
        /// <param name="year">年</param>
        /// <param name="month">月</param>
        /// <param name="dataXml">括展模块数据XML</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>传输操作</returns>
        public bool GetMonthPayPlanData(int sponsorGNID, string year, string month, out string dataXml, out string errMsg)
        {
            dataXml = "";
            errMsg = string.Empty;
            string configXml = "";
            // Same flow as GetPMonthPayPlanData, but with a different fixed source number, no
            // skipped fields, and rows from GetPMonthPayPlanDetailData.
            int gnid = 2632;
            DataSet ds = new DataSet();
            if (this.GetMappingConfig(gnid, sponsorGNID, out configXml, out errMsg))
            {
                ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(configXml);
            }
            else
            {
                return false;
            }

            if (ds.IsEmptyRows())
            {
                errMsg = "未找到配置数据！";
                return false;
            }

            DataSet prowDs = this.GetPMonthPayPlanDetailData(year, month);
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "月度付款计划明细表", "1<>1");
            ParamList.Clear();
            DataSet modeDs = DaoService.GetDBDataSet(sql, ParamList);
            if (prowDs.IsEmptyRows())
            {
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(modeDs);
                return true;
            }

            foreach (DataRow prowRow in prowDs.Tables[0].Rows)
            {
                if (modeDs.Tables.Count > 0)
                {
                    DataRow newRow = modeDs.Tables[0].NewRow();

                    foreach (DataRow mapDr in ds.Tables[0].Rows)
                    {
                        newRow[mapDr["SponsorField"].ToString()] = prowRow[mapDr["SourceField"].ToString()];
                    }
                    modeDs.Tables[0].Rows.Add(newRow);
                }
            }

            dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(modeDs);
            return true;
        }

        /// <summary>
        /// 查询月度付款计划详情数据
        /// </summary>
        /// <returns></returns>
        private DataSet GetPMonthPayPlanDetailData(string year, string month)
        {
            // Here year and month are bound exactly as given, without the padding
            // GetBalancePlanData applies, and only rows whose 是否准付 is "同意" are returned.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "项目月度付款计划明细视图", "是否准付=@IsAllowed and 计划付款月度=@Month and 计划付款年=@Year", "项目原始编号,合同原始编号");
            ParamList.Clear();
            ParamList.Add("@IsAllowed", "同意");
            ParamList.Add("@Month", month);
            ParamList.Add("@Year", year);

            return DaoService.GetDBDataSet(sql, ParamList);
        }
        /// <summary>
        /// 获取经营信息评审明细表数据
        /// </summary>
        /// <param name="sponsorGNID">功能标识</param>
        /// <param name="dataXml">数据Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>操作结果</returns>
        public bool GetJingYingInfoDetailData(int sponsorGNID,out string dataXml, out string errMsg)
        {
            dataXml = "";
            errMsg = "";
            string configXml = null;
            int gnid = 2655;
            DataSet ds = new DataSet();
            // A false result is not returned here: ds stays empty, so the check below reports the
            // missing-config message and overwrites the error text from GetMappingConfig.
            if (this.GetMappingConfig(gnid, sponsorGNID, out configXml,out errMsg))
            {
                ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(configXml);
            }
            if (ds.IsEmptyRows())
            {
                errMsg = "未找到配置数据！";
                return false;
            }

            DataSet jyds = this.GetJingYingInfo();

            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "经营信息评审明细表", "1<>1");
            ParamList.Clear();
            DataSet modeDs = DaoService.GetDBDataSet(sql, ParamList);
            // Without source rows, the empty target layout is returned as success, as in the other
            // two fill methods.
            if (!jyds.IsEmptyRows())
            {
                foreach (DataRow prowRow in jyds.Tables[0].Rows)
                {
                    DataRow newRow = modeDs.Tables[0].NewRow();

                    foreach (DataRow mapDr in ds.Tables[0].Rows)
                    {
                        newRow[mapDr["SponsorField"].ToString()] = prowRow[mapDr["SourceField"].ToString()];
                    }
                    modeDs.Tables[0].Rows.Add(newRow);
                }
            }

            dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(modeDs);
            return true;
        }
        /// <summary>
        /// 获取经营信息评审数据
        /// </summary>
        /// <returns>数据集</returns>
        private DataSet GetJingYingInfo()
        {
            // Rows count as unjudged when 已经评审 is false or NULL; the explicit is null test is
            // needed because a NULL never equals the parameter.
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("*", "经营信息登记视图", "已经评审=@IsJudged or 已经评审 is null");
            ParamList.Clear();
            ParamList.Add("@IsJudged", false);
            return DaoService.GetDBDataSet(sql, ParamList);
        } 
    }
}
