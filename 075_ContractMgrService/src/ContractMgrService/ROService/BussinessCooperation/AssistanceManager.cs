/*
 * Reads and updates business cooperation records: whether an item has been assisted, checked or
 * read, who handles it, and the edit and supplement rights granted to a sharer. Lookups by number
 * go through DataServer.GetKeyDataXml and come back as XML that is parsed into a DataSet. The
 * permission queries instead build SQL text, passing quoted values through EscapeSqlValue, and run
 * it on the inherited dataAccessIntf. Every public method returns success as a Boolean, catches
 * exceptions, and turns them into a logged message in errMsg.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;

namespace ContractMgrService.ROService.BussinessCooperation
{
    class AssistanceManager:DataAccessBase
    {
        /// <summary>
        /// HasCooperated, HasChecked and HasReaded use this for single-field lookups by 编号.
        /// </summary>
        private DataServer dataServer;
        public AssistanceManager()
            : base()
        {
            dataServer = new DataServer();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// a'b becomes a''b. Null is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 判断某项业务是否己协助
        /// </summary>
        public bool HasCooperated(string num, out bool isCooperated, out string errMsg)
        {
            bool returnState = false;

            isCooperated = false;
            errMsg = string.Empty;

            try
            {
                string dataXml = string.Empty;
                // The result depends on the parse below: if no row comes back, isCooperated stays
                // false and the method still returns true.
                dataServer.GetKeyDataXml("是否已协助", "业务协助表", "编号", num, out dataXml, out errMsg);
                DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The stored value must read as a boolean string such as "True" or "False".
                    // Anything else makes Convert.ToBoolean throw, and the method then returns
                    // false with the logged message.
                    isCooperated = Convert.ToBoolean(ds.Tables[0].Rows[0]["是否已协助"].ToString());
                }
                returnState = true;
            }
            catch (Exception ex)
            {
                returnState = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return returnState;
        }

        /// <summary>
        /// 修改人员权限(修改/补充)
        /// </summary>
        public bool ModifyPopedom(string sourceID, int funId, string shareManID, string popedom,out string errMsg)
        {
            bool returnState = false;
            errMsg = string.Empty;
            try
            {
                int isModifyPopedom = 0;
                int isSupplementPopedom = 0;
                // Only the exact text 修改 grants edit rights; any other value, including an empty
                // string, grants supplement rights, so the two flags are never both 1. For
                // example, 修改 gives 修改=1 and 补充=0, while 补充 gives 修改=0 and 补充=1. A null popedom
                // throws and ends up in the catch.
                if (popedom.Equals("修改"))
                {
                    isModifyPopedom = 1;
                }
                else
                {
                    isSupplementPopedom = 1;
                }
                // funId is an int and goes into the SQL unquoted, while the two text ids are
                // escaped and quoted.
                string whereSql = "来源编号='" + EscapeSqlValue(sourceID) + "' and 功能编号=" + funId.ToString() + " and 共享人编号 = '" + EscapeSqlValue(shareManID) + "'";
                string updateContent = " 修改= " + isModifyPopedom.ToString() + ", 补充=" + isSupplementPopedom.ToString() + "";
                string updateSql = SqlUtil.GetUpdatesql("业务协助权限表", updateContent, whereSql);

                this.dataAccessIntf.ExecuteNonQuery(CommandType.Text, updateSql, null);
                returnState = true;
            }
            catch (Exception ex)
            {
                returnState = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return returnState;
        }

        /// <summary>
        /// 获取承办人列表
        /// </summary>
        public bool GetAssistanceManList(string num,out string dataXml,out string errMsg)
        {
            bool returnState = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                string whereSql = "编号='" + EscapeSqlValue(num) + "'";
                string sql = SqlUtil.GetSelSql("承办人编号,承办人姓名", "业务协助表", whereSql);

                dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSet( sql, null));
                returnState = true;
            }
            catch (Exception ex)
            {
                returnState = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return returnState;
        }

        /// <summary>
        /// 获取业务协助权限
        /// </summary>
        public bool GetAssistancePopedomData(string sourceID,string funId,string shareManID,out string dataXml,out string errMsg)
        {
            bool returnState = false;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // int.Parse rejects a non-numeric funId with a FormatException, which is caught
                // below. It also normalizes numeric text, so "007" appears in the SQL as 7.
                string whereSql = "来源编号='" + EscapeSqlValue(sourceID) + "' and 功能编号=" + int.Parse(funId).ToString() + " and 共享人编号 = '" + EscapeSqlValue(shareManID) + "'";
                string sql = SqlUtil.GetSelSql("修改,补充", "业务协助权限表", whereSql);

                dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSet( sql, null));
                returnState = true;
            }
            catch (Exception ex)
            {
                returnState = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return returnState;
        }

        /// <summary>
        /// 判断某项业务是否己审核
        /// </summary>
        public bool HasChecked(string num, out bool isChecked, out string errMsg)
        {
            bool returnState = false;

            isChecked = false;
            errMsg = string.Empty;

            try
            {
                string dataXml = string.Empty;
                dataServer.GetKeyDataXml("审核结果", "审核记录表", "编号", num, out dataXml, out errMsg);
                DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Any result other than 未处理, including an empty value, counts as checked; if
                    // no row is found, isChecked stays false.
                    if (ds.Tables[0].Rows[0]["审核结果"].ToString().Equals("未处理"))
                    {
                        isChecked = false;
                    }
                    else
                    {
                        isChecked = true;
                    }
                }
                returnState = true;
            }
            catch (Exception ex)
            {
                returnState = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return returnState;
        }

        /// <summary>
        /// 判断某项业务是否己阅
        /// </summary>
        public bool HasReaded(string num, out bool isReaded, out string errMsg)
        {
            bool returnState = false;

            isReaded = false;
            errMsg = string.Empty;

            try
            {
                string dataXml = string.Empty;
                dataServer.GetKeyDataXml("是否已阅", "业务传阅表", "编号", num, out dataXml, out errMsg);
                DataSet ds = DSXmlConvertor.GetDSFromXml(dataXml);
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // The same rules apply as in HasCooperated: a missing row leaves isReaded
                    // false, and a non-boolean value throws into the catch.
                    isReaded = Convert.ToBoolean(ds.Tables[0].Rows[0]["是否已阅"].ToString());
                }
                returnState = true;
            }
            catch (Exception ex)
            {
                returnState = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return returnState;
        }
    }
}
