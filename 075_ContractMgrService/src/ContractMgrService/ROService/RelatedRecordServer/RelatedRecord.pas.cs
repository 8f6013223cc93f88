  /*
   * Reads and writes links between a main record and related records of other modules, returning
   * query results as XML strings. Each public method returns true on success and reports failure
   * through errMsg. Exceptions are turned into errMsg by ExceptionHandler instead of being thrown.
   * The query methods share the inherited paraList and dataAccessIntf, so each one clears paraList
   * before adding its own parameters. GetRelateModule combines three queries: an empty schema
   * table, the user's 功能编号 rows from PopedomOperate, and the enabled modules from sysModuleList.
   */
  namespace ContractMgrService.ROService.RelatedRecordServer
  {
    using System;
    using System.Data;
    using ContractMgrService.ROService.Common;
    using ContractMgrService.ROService.BusinessCooperation;

    internal class RelatedRecord : DataAccessBase
    {
        public RelatedRecord()
        {
        }

        /// <summary>
        /// Builds the column list from FieldName plus the language column and asks DataServer for
        /// it, passing SysOtherTableFindConfig, TableName and EMModuleInteractionDataView as the
        /// other arguments; for language en_US the list becomes FieldName,en_US.
        /// </summary>
        public bool GetCaptionConfig(string language, out string dataXml, out string errMsg)
        {
            bool result = false;

            // Language becomes a column name inside the query text rather than a parameter, so a
            // non-empty value must hold only letters, digits or underscores; zh-CN is rejected for
            // its hyphen and returns false before any query runs.
            if (!string.IsNullOrEmpty(language) && !IsSafeColumnName(language))
            {
                dataXml = string.Empty;
                errMsg = "Invalid language.";
                return false;
            }

            DataServer ds = new DataServer();
            result = ds.GetKeyDataXml("FieldName" + "," + language, "SysOtherTableFindConfig", "TableName", "EMModuleInteractionDataView", out dataXml, out errMsg);

            return result;
        }

        /// <summary>
        /// char.IsLetterOrDigit accepts any Unicode letter or digit, so non-ASCII names such as
        /// Chinese column names pass; an empty string returns true.
        /// </summary>
        private static bool IsSafeColumnName(string name)
        {
            foreach (char ch in name)
            {
                if (!char.IsLetterOrDigit(ch) && ch != '_')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Delegates to FunIDQuery.GetFunctionList, so dataXml is whatever that returns; errMsg
        /// stays empty on success.
        /// </summary>
        public bool GetCurrentFunction(int funId, out string dataXml, out string errMsg)
        {
            bool result = false;

            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                FunIDQuery funcQry = new FunIDQuery();
                dataXml = funcQry.GetFunctionList(funId);

                result = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }

            return result;
        }

        public bool GetRelateModule(string userID, out string dataXml, out string errMsg)
        {
            bool result = false;

            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // Result rows are added to the table of this schema-only dataset, so the XML built
                // below carries the sysModuleList column layout even when no module matches.
                DataSet emptyModuleDs = GetEmptyModuleDs();
                DataTable emptyModuleTab = emptyModuleDs.Tables[0];

                DataSet userModule = GetUserModule(userID);
                DataSet moduleFromSysTab = GetModuleFromSysTable();

                // For each enabled module, in 功能编号 order, a row is copied once per matching user
                // row, comparing the string forms. If the user has 功能编号 5 twice, module 5 appears
                // twice, and modules the user lacks are left out.
                foreach (DataRow dr in moduleFromSysTab.Tables[0].Rows)
                {
                    int funcCode = int.Parse(dr["功能编号"].ToString());

                    foreach (DataRow userDr in userModule.Tables[0].Rows)
                    {
                        if (dr["功能编号"].ToString().Equals(userDr["功能编号"].ToString()))
                        {
                            DataRow drNew = emptyModuleTab.NewRow();
                            // int.Parse throws on a non-numeric 功能编号; the catch turns that into a
                            // false result with errMsg set.
                            drNew["功能编号"] = int.Parse(dr["功能编号"].ToString());
                            drNew["功能名称"] = dr["功能名称"].ToString();
                            emptyModuleTab.Rows.Add(drNew);
                        }
                    }
                }

                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(emptyModuleDs);

                result = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 1&lt;&gt;1 is never true, so the query returns the 功能编号 and 功能名称 columns of
        /// sysModuleList with zero rows.
        /// </summary>
        private DataSet GetEmptyModuleDs()
        {
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("功能编号,功能名称", "sysModuleList", "1<>1");
            DataSet emptyModuleDs = dataAccessIntf.GetDBDataSet(sql, null);
            return emptyModuleDs;
        }

        private DataSet GetUserModule(string currentUser)
        {
            // paraList is instance state shared by the query methods; clearing it first keeps
            // parameters of an earlier query out of this one.
            paraList.Clear();
            paraList.Add("@userId", currentUser);
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("功能编号", "PopedomOperate", "UserID=@userId");
            DataSet userModule = dataAccessIntf.GetDBDataSet(sql, paraList);
            return userModule;
        }

        private DataSet GetModuleFromSysTable()
        {
            paraList.Clear();
            // Only modules whose 执行模式 is 录入数据 and whose 启用 is 1 are returned, ordered by 功能编号
            // ascending.
            paraList.Add("@执行模式", "录入数据");
            paraList.Add("@启用", 1);
            string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("功能编号,功能名称", "sysModuleList", "执行模式=@执行模式 AND 启用=@启用", "功能编号 asc");
            DataSet moduleDs = dataAccessIntf.GetDBDataSet(sql, paraList);
            return moduleDs;
        }

        /// <summary>
        /// Selects link rows from EMModuleInteractionDataView whose main function and main key
        /// match funId and sourceID, and returns them as XML.
        /// </summary>
        public bool GetRelateRecord(string sourceID, int funId, out string dataXml, out string errMsg)
        {
            bool result = false;

            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                paraList.Clear();
                paraList.Add("@MainGNID", funId);
                paraList.Add("@MainKeyID", sourceID);
                string sql = MinoLix.Util.Str.SqlUtil.GetSelSql("Id,InteractionGNID,InteractionKeyID,关联功能名称", 
                                                                "EMModuleInteractionDataView", "MainGNID=@MainGNID AND MainKeyID=@MainKeyID");

                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataAccessIntf.GetDBDataSet(sql, paraList));

                result = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Inserts one link row into EMModuleInteractionData with the four values passed as
        /// parameters; true only when ExecuteNonQuery reports a non-zero count, so an insert
        /// affecting no rows returns false with an empty errMsg.
        /// </summary>
        public bool Save(int funId, string sourceID, int interactionFunCode, string interactionKeyID, out string errMsg)
        {
            bool result = false;

            errMsg = string.Empty;
            try
            {
                paraList.Clear();
                paraList.Add("@MainGNID", funId);
                paraList.Add("@MainKeyID", sourceID);
                paraList.Add("@InteractionGNID", interactionFunCode);
                paraList.Add("@InteractionKeyID", interactionKeyID);

                string sql = MinoLix.Util.Str.SqlUtil.GetInsertsql("EMModuleInteractionData", "MainGNID,MainKeyID,InteractionGNID,InteractionKeyID",
                                                                    "@MainGNID,@MainKeyID,@InteractionGNID,@InteractionKeyID");
                bool flag = dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList) != 0 ? true : false;
                result = flag;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Deletes from EMModuleInteractionData by its ID column through DBUlity; a keyValue
        /// matching no row gives a zero count and returns false with errMsg left empty.
        /// </summary>
        public bool Delete(string keyValue, out string errMsg)
        {
            bool result = false;

            errMsg = string.Empty;

            try
            {
                DBUlity dbUtilty = new DBUlity();
                bool flag = dbUtilty.DeleteRecordAccordPrimaryKey("ID", keyValue, "EMModuleInteractionData") != 0 ? true : false;
                result = flag;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                result = false;
            }

            return result;
        }
    }
}
