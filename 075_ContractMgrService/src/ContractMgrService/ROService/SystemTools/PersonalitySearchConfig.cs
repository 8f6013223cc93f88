/*
 * Reads and stores each user's search-mode setting per module, backed by the
 * EMSearchPersonalityConfig table. Public methods wrap private query helpers, catch every
 * exception, log it through ExceptionHandler into errMsg, and return false. Data leaves as XML
 * built from a DataSet. The helpers share the inherited strSql, paraList and dataAccessIntf fields
 * and clear paraList before each query, so concurrent calls on one instance would share them.
 * GetModulesHaveSearchMode supplies the module list that AddInfoToTable and SaveSearchModeConfig
 * use to create one setting row per module.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.Common;
using ContractMgrService.ROService.Common;
using MinoLix.Common.EmException;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.SystemTools
{
    /// <summary>
    /// 个性化查询的配置参数
    /// </summary>
    public class PersonalitySearchConfig : DataAccessBase
    {
        /// <summary>
        /// 获得需要进行查询模式设置的功能名称及功能编号
        /// </summary>
        /// <param name="outXml">xml数据,返回的功能名称和功能编号</param>
        /// <param name="errMsg">errMsg</param>
        public bool GetModulesHaveSearchMode(out string outXml, out string errMsg)
        {
            bool ret = false;
            outXml = "";
            errMsg = "";
            try
            {
                // An empty result set still converts and counts as success; only an exception
                // gives false.
                outXml = DSXmlConvertor.GetXmlFromDS(GetModulesHaveSearchMode());
                ret = true;
            }
            catch (Exception error)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(error);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 获得需要进行查询模式设置的功能名称及功能编号：管理中心、录入数据、统计报表、协同功能
        /// </summary>
        private DataSet GetModulesHaveSearchMode()
        {
            // Selects enabled modules whose execution mode is one of the four values bound below;
            // the English, Chinese and FanTi name columns come along for display.
            strSql = SqlUtil.GetSelSql("功能编号,功能名称,English,Chinese,FanTi",
                "SysModuleList", "执行模式 in (@p1,@p2,@p3,@p4) and 启用='1'");
            paraList.Clear();
            paraList.Add("@p1", "管理中心");
            paraList.Add("@p2", "录入数据");
            paraList.Add("@p3", "统计报表");
            paraList.Add("@p4", "协同功能");
            return dataAccessIntf.GetDBDataSetWithSchema(strSql, paraList, SchemaType.Mapped);
        }

        /// <summary>
        /// 保存查询模式的配置,根据用户
        /// </summary>
        /// <param name="searchMode">查询模式</param>
        /// <param name="errMsg">errMsg</param>
        public bool SaveSearchConfigByUserID(string userID, string searchMode, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            try
            {
                // True only when at least one row changed, so a user with no stored rows gets
                // false with an empty errMsg.
                if (SaveSearchConfigByUserID(userID, searchMode) > 0)
                {
                    ret = true;
                }
            }
            catch (Exception error)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(error);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 保存查询模式的配置,根据主键
        /// </summary>
        private int SaveSearchConfigByUserID(string userId, string searchMode)
        {
            // Sets the same search mode on every row of the user, across all modules at once.
            strSql = SqlUtil.GetUpdatesql("EMSearchPersonalityConfig", "SearchMode=@searchMode", "UserID=@userId");
            paraList.Clear();
            paraList.Add("@searchMode", searchMode);
            paraList.Add("@userId", userId);

            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
        }

        /// <summary>
        /// Narrows the update to one module; returns false with no error message when the user has
        /// no row for that GNID.
        /// </summary>
        public bool SaveSearchConfigByUserIdAndGnid(string userId, string GNID, string searchMode, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            try
            {
                if (SaveSearchConfigByUserIDAndGNID(userId, GNID, searchMode) > 0)
                {
                    ret = true;
                }
            }
            catch (Exception error)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(error);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 保存查询模式的配置,根据主键
        /// </summary>
        private int SaveSearchConfigByUserIDAndGNID(string userId, string GNID, string searchMode)
        {
            strSql = SqlUtil.GetUpdatesql("EMSearchPersonalityConfig", "SearchMode=@searchMode", "UserID=@userId and GNID=@GNID");
            paraList.Clear();
            paraList.Add("@searchMode", searchMode);
            paraList.Add("@userId", userId);
            paraList.Add("@GNID", GNID);

            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, strSql, paraList);
        }

        /// <summary>
        /// 获得表格字段（支持国际化）
        /// </summary>
        /// <param name="language">语言类别：英文、简体、繁体</param>
        /// <param name="outXml">xml数据,返回的表格字段</param>
        /// <param name="errMsg">errMsg</param>
        public bool GetTableFieldByLanguage(string language, out string outXml, out string errMsg)
        {
            bool ret = false;
            outXml = "";
            errMsg = "";
            try
            {
                outXml = DSXmlConvertor.GetXmlFromDS(GetTableFieldByLanguage(language));
                ret = true;
            }
            catch (Exception error)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(error);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// 获得表格字段（支持国际化）
        /// </summary>
        private DataSet GetTableFieldByLanguage(string language)
        {
            // The language value is concatenated into the column list rather than bound as a
            // parameter, so only a run of one or more word characters is accepted. Anything else,
            // including null or empty, throws ArgumentException, which the public wrapper reports
            // in errMsg.
            if (string.IsNullOrEmpty(language) || !Regex.IsMatch(language, @"^\w+$"))
            {
                throw new ArgumentException("language");
            }
            strSql = SqlUtil.GetSelSql("FieldName," + language, "SysOtherTableFindConfig", "TableName=@TableName");
            paraList.Clear();
            // The table name is fixed, so this returns field captions for SysModuleList only, in
            // the column named after the requested language.
            paraList.Add("@TableName", "SysModuleList");
            return dataAccessIntf.GetDBDataSetWithSchema(strSql, paraList, SchemaType.Mapped);
        }

        /// <summary>
        /// 根据用户Id获得用户选择的设置
        /// </summary>
        /// <param name="outXml">xml数据，查询模式与功能编号</param>
        /// <param name="errMsg">errMsg</param>
        public virtual bool GetInfoFromTableByUserID(string userID, out string outXml, out string errMsg)
        {
            bool ret = false;
            outXml = "";
            errMsg = "";
            try
            {
                outXml = DSXmlConvertor.GetXmlFromDS(GetInfoFromTableByUserID(userID));
                ret = true;
            }
            catch (Exception error)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(error);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        ///  根据用户Id获得用户选择的设置
        /// </summary>
        private DataSet GetInfoFromTableByUserID(string userId)
        {
            // Reads every column from a view rather than the table; an unknown user yields an
            // empty set and still returns true.
            strSql = SqlUtil.GetSelSql("*", "EMSearchPersonalityConfigView", "UserID=@userId");
            paraList.Clear();
            paraList.Add("@userId", userId);
            return dataAccessIntf.GetDBDataSetWithSchema(strSql, paraList, SchemaType.Mapped);
        }

        /// <summary>
        /// 查询模式
        /// </summary>
        public bool GetSeachModeByUserIDAndGNID(string userID, string GNID, out string dataXml, out string errMsg)
        {
            bool ret = false;
            dataXml = "";
            errMsg = "";
            try
            {
                dataXml = GetSeachModeByUserIDAndGNID(userID, GNID);  
                // ExecuteScalar gives null when no row matches and DBNull for a null column.
                // Convert.ToString turns both into an empty string, so a missing setting returns
                // false with no error message.
                if (!string.IsNullOrEmpty(dataXml))
                {
                    ret = true;
                }
            }
            catch (Exception error)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(error);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// 实现查询模式
        /// </summary>
        private string GetSeachModeByUserIDAndGNID(string userId, string GNID)
        {
            strSql = SqlUtil.GetSelSql("SearchMode", "EMSearchPersonalityConfig", "UserID=@userId and GNID=@GNID");
            paraList.Clear();
            paraList.Add("@userId", userId);
            paraList.Add("@GNID", GNID);
            return Convert.ToString(this.dataAccessIntf.ExecuteScalar(CommandType.Text, strSql, paraList));
        }

        /// <summary>
        /// 当EMSearchPersonalityConfig没有当前登录账户下的设置时,给当前功能默认加载一个单条件设置
        /// </summary>
        /// <param name="userID">用户Id</param>
        /// <param name="errMsg">errMsg</param>
        public virtual bool AddInfoToTable(string userID, out string errMsg)
        {
            bool ret = false;
            errMsg = "";
            try
            {
                // False when the insert adds no rows, for example when no enabled module matches
                // the four modes.
                if (AddInfoToTable(userID) > 0)
                {
                    ret = true;
                }
            }
            catch (Exception error)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(error);
                ret = false;
            }
            return ret;

        }

        /// <summary>
        /// 当EMSearchPersonalityConfig没有当前登录账户下的设置时,给当前功能默认加载一个单条件设置
        /// </summary>
        /// <param name="userId">用户Id</param>
        private int AddInfoToTable(string userId)
        {
            DataSet dsFunc = GetModulesHaveSearchMode();

            // Loads every existing row with no filter, so the adapter has the table schema and the
            // command builder attached to it can generate the insert. Existing rows stay
            // unchanged, and only the new rows are written.
            strSql = SqlUtil.GetSelSql("*", "EMSearchPersonalityConfig", null);
            DbCommand dbCommand = dataAccessIntf.GetDbCommand();
            dbCommand.CommandText = strSql;
            DbDataAdapter dbAdapter = dataAccessIntf.GetDBDataAdapter();
            dataAccessIntf.GetDBCommandBuilder(dbAdapter);
            dbAdapter.SelectCommand = dbCommand;

            DataSet dsResult = new DataSet();
            dbAdapter.Fill(dsResult);

            DataRow rowNew;
            // Adds one new row per enabled module, each set to the single-condition search mode
            // literal.
            foreach (DataRow item in dsFunc.Tables[0].Rows)
            {
                rowNew = dsResult.Tables[0].NewRow();
                rowNew["GNID"] = item["功能编号"];
                rowNew["UserID"] = userId;
                rowNew["SearchMode"] = "单条件查询模式";

                dsResult.Tables[0].Rows.Add(rowNew);
            }

            // Update returns the number of rows written, which becomes the caller's success test.
            return dbAdapter.Update(dsResult);
        }

        /// <summary>
        /// 保存查询模式的个性化设置
        /// </summary>
        /// <param name="dataXml">查询模式的个性化设置数据,参数xml格式:参见VO.PersonalitySearchConfigVO</param>
        /// <returns>执行是否成功</returns>
        public bool SaveSearchModeConfig(string dataXml, out string errMsg)
        {
            bool ret = false;
            errMsg = string.Empty;
            try
            {
                // Input rows need UserID, GNID and SearchMode columns; an input with no rows
                // returns false with an empty errMsg.
                DataSet dsData = DSXmlConvertor.GetDSFromXml(dataXml);
                if (DataSetUtil.IsEmptyRows(dsData))
                {
                    return false;
                }
                DataSet dsFunc = GetModulesHaveSearchMode();
                strSql = SqlUtil.GetSelSql("*", "EMSearchPersonalityConfig", "UserID=@userId");
                DbCommand dbCommand = dataAccessIntf.GetDbCommand();
                dbCommand.CommandText = strSql;
                DbParameter userIdParam = dbCommand.CreateParameter();
                userIdParam.ParameterName = "@userId";
                // The user is taken from the first input row only. Later input rows are matched to
                // stored rows by GNID alone.
                userIdParam.Value = dsData.Tables[0].Rows[0]["UserID"].ToString();
                dbCommand.Parameters.Add(userIdParam);
                DbDataAdapter dbAdapter = dataAccessIntf.GetDBDataAdapter();
                dataAccessIntf.GetDBCommandBuilder(dbAdapter);
                dbAdapter.SelectCommand = dbCommand;

                DataSet dsResult = new DataSet();
                dbAdapter.Fill(dsResult);
                DataRow rowNew;
                DataRow[] rows;
                // No stored rows for this user: create one row per enabled module that has a
                // matching GNID in the input. For example, module number "12" builds the filter
                // GNID=12. Modules without an input row are skipped, and input rows for other
                // GNIDs are ignored.
                if (DataSetUtil.IsEmptyRows(dsResult))
                {
                    foreach (DataRow itemSource in dsFunc.Tables[0].Rows)
                    {
                        rowNew = dsResult.Tables[0].NewRow();
                        rowNew["GNID"] = itemSource["功能编号"];
                        // int.Parse throws on a non-numeric module number, which ends the whole
                        // save in the catch block with nothing written.
                        rows = dsData.Tables[0].Select("GNID=" + int.Parse(itemSource["功能编号"].ToString()));
                        if (rows.Length > 0)
                        {
                            rowNew["UserID"] = rows[0]["UserID"];
                            rowNew["SearchMode"] = rows[0]["SearchMode"];

                            dsResult.Tables[0].Rows.Add(rowNew);
                        }
                    }
                }
                else
                {
                    // Stored rows exist: overwrite only those whose GNID appears in the input;
                    // input GNIDs with no stored row are not added here.
                    foreach (DataRow itemTar in dsResult.Tables[0].Rows)
                    {
                        rows = dsData.Tables[0].Select("GNID=" + int.Parse(itemTar["GNID"].ToString()));
                        if (rows.Length > 0)
                        {
                            itemTar["GNID"] = rows[0]["GNID"];
                            itemTar["UserID"] = rows[0]["UserID"];
                            itemTar["SearchMode"] = rows[0]["SearchMode"];
                        }
                    }
                }

                // Writes the inserts or updates in one adapter call. The row count is not checked,
                // so success means only that no exception occurred.
                dbAdapter.Update(dsResult);
                ret = true;
            }
            catch (Exception error)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(error);
            }

            return ret;
        }

    }
}
