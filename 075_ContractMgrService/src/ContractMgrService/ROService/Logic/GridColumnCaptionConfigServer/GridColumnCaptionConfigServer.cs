/*
 * Reads and edits the per-language captions and flags of grid columns stored in two configuration
 * tables. SysBaseViewFindConfig is keyed by GNID and 字段名称, and FormDetailGridUIControl by EMGNID
 * and EMFieldName. The language is a column name chosen by the caller, so every method that writes
 * it into SQL text first passes it through IsPlainName, while values travel through the shared
 * paraList. Read methods return XML whose column layout the matching ByDataXml method parses back,
 * calling a single-row update per row and stopping at the first failure. UpgradeViewField rebuilds
 * a view's column rows inside one transaction.
 */
namespace ContractMgrService.ROService.Logic.GridColumnCaptionConfigServer
{
     #region using
    using ContractMgrService.ROService.Common;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using MinoLix.DataBaseClient;
    using MinoLix.Util.Str;
    using MinoLix.Util.Xml;
    #endregion

    /// <summary>
    /// paraList is one inherited list cleared before each statement, so calls on one instance must
    /// not overlap.
    /// </summary>
    public class GridColumnCaptionConfigServer : DataAccessBase
    {
        /// <summary>
        /// 数据
        /// </summary>
        private DataServer dataServer;

        /// <summary>
        /// 初始化<see cref="GridColumnCaptionConfigServer" /> 类实例。
        /// </summary>
        public GridColumnCaptionConfigServer()
        {
            // Writes go through this DataServer, and reads go through the inherited
            // dataAccessIntf.
            this.dataServer = new DataServer();
        }

        /// <summary>
        /// 更新详细列表表格多语言标题
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="updateLanguageField">更新多语言字段名称</param>
        /// <param name="languageFieldValue">添加到数据库的多语言值</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool UpdateDetailGridViewCaption(int funId, string fieldName, string updateLanguageField, string languageFieldValue, out string errMsg)
        {
            //更新视图控件表中的视图标题
            if (!IsPlainName(updateLanguageField))
            {
                // Rejected before any SQL is built: "English" passes, while "English;x" or "Eng
                // lish" fails because of the non-letter character.
                errMsg = "无效的字段名称";
                return false;
            }

            // Sets the column named by the language argument to the caption for the row with this
            // function number and field name.
            string sql = SqlUtil.GetUpdatesql("SysBaseViewFindConfig", updateLanguageField + "=@caption", "GNID=@GNID and 字段名称=@fieldname");
            this.paraList.Clear();
            this.paraList.Add("@caption", languageFieldValue);
            this.paraList.Add("@GNID", funId);
            this.paraList.Add("@fieldname", fieldName);
            return this.dataServer.ExcuteSQL(sql, this.paraList, out errMsg);
        }

        /// <summary>
        /// 更新表格多语言标题
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="upDateLanguageFieldName">更新多语言字段名称</param>
        /// <param name="fieldLanguageCaption">相应语言的标题</param>
        /// <param name="allowSearch">允许搜索</param>
        /// <param name="serialNumber">序号</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool UpdateMainGridViewCaption(int funId, string fieldName, string upDateLanguageFieldName, string fieldLanguageCaption, bool allowSearch, int serialNumber, out string errMsg)
        {
            //更新视图控件表中的视图标题
            if (!IsPlainName(upDateLanguageFieldName))
            {
                errMsg = "无效的字段名称";
                return false;
            }

            // Besides the caption, also stores whether the field is searchable and its 序号
            // position.
            string sql = SqlUtil.GetUpdatesql("SysBaseViewFindConfig", upDateLanguageFieldName + "=@caption,用作查找字段=@issearch,序号=@searchindex", "GNID=@funId and 字段名称=@fieldname");
            this.paraList.Clear();
            this.paraList.Add("@caption", fieldLanguageCaption);
            this.paraList.Add("@issearch", allowSearch);
            this.paraList.Add("@searchindex", serialNumber);
            this.paraList.Add("@fieldname", fieldName);
            this.paraList.Add("@funId", funId);
            return this.dataServer.ExcuteSQL(sql, this.paraList, out errMsg);
        }

        /// <summary>
        /// 更新详细列表校验器表格列标题
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="updateLanguageFieldName">更新多语言字段名称</param>
        /// <param name="languageFieldValue">添加到数据库的多语言值</param>
        /// <param name="fieldVisibility">字段可见性</param>
        /// <param name="fieldReadOnly">字段只读</param>
        /// <param name="fieldMustFill">字段必填</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool UpdataDetailVindicatorGridColumnCaption(int funId, string fieldName, string updateLanguageFieldName, string languageFieldValue, bool fieldVisibility, bool fieldReadOnly, bool fieldMustFill, out string errMsg)
        {
            //更新视图控件表中的视图标题
            if (!IsPlainName(updateLanguageFieldName))
            {
                errMsg = "无效的字段名称";
                return false;
            }

            // Same pattern on FormDetailGridUIControl, also writing the column's visibility,
            // read-only and must-fill flags.
            string sql = SqlUtil.GetUpdatesql("FormDetailGridUIControl", updateLanguageFieldName + "=@languageFieldValue,EMFieldVisible=@EMFieldVisible,EMReadOnlyMark=@EMReadOnlyMark,EMMustFillMark=@EMMustFillMark", "EMGNID=@EMGNID and EMFieldName=@EMFieldName");
            this.paraList.Clear();
            this.paraList.Add("@languageFieldValue", languageFieldValue);
            this.paraList.Add("@EMFieldVisible", fieldVisibility);
            this.paraList.Add("@EMReadOnlyMark", fieldReadOnly);
            this.paraList.Add("@EMMustFillMark", fieldMustFill);
            this.paraList.Add("@EMGNID", funId);
            this.paraList.Add("@EMFieldName", fieldName);
            return this.dataServer.ExcuteSQL(sql, this.paraList, out errMsg);
        }

        /// <summary>
        /// 获取字表结构XML
        /// </summary>
        /// <param name="tableOrViewName">表名或视图名</param>
        /// <param name="dataXml">Xml数据</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool GetTableSchema(string tableOrViewName, out string dataXml, out string errMsg)
        {
            return this.dataServer.GetTableDataXml(tableOrViewName, "1", "2",out dataXml, out errMsg);
        }

        /// <summary>
        /// 根据不同语种查询详细列表数据信息
        /// </summary>
        /// <param name="language">语种</param>
        /// <param name="funId">功能编号</param>
        /// <param name="dataXml">Xml数据</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool GetFormDetailGridUIControlData(string language, int funId, out string dataXml, out string errMsg)
        {
            // success is set only after the query and XML conversion finish, so any exception
            // leaves it false.
            bool success = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                if (!IsPlainName(language))
                {
                    // Thrown rather than returned, so the catch below logs it and the caller gets
                    // false with the handler's message.
                    throw new ArgumentException("无效的字段名称");
                }

                // These five columns are exactly what
                // UpdataDetailVindicatorGridColumnCaptionByDataXml reads back from each row.
                string columns = "EMFieldName," + language + ",EMMustFillMark,EMReadOnlyMark,EMFieldVisible";
                string sql = SqlUtil.GetSelSql(columns, "FormDetailGridUIControl", "EMGNID=@EMGNID");
                this.paraList.Clear();
                this.paraList.Add("@EMGNID", funId);
                dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSet(sql, paraList));
                success = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return success;
        }

        /// <summary>
        /// 根据不同的语种查询表格配置信息
        /// </summary>
        /// <param name="language">语种</param>
        /// <param name="viewName">视图名称</param>
        /// <param name="isDetail">是否是详细列表</param>
        /// <param name="dataXml">Xml数据</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool GetSysBaseViewFindConfigData(string language, string viewName, bool isDetail, out string dataXml, out string errMsg)
        {
            bool success = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                if (!IsPlainName(language))
                {
                    throw new ArgumentException("无效的字段名称");
                }

                string columns = ("字段名称," + language) + ",用作查找字段,序号";
                // Detail grids get only name and caption, while main grids also get 用作查找字段 and 序号.
                // UpdateMainGridViewCaptionByDataXml uses the presence of 用作查找字段 to tell the two
                // layouts apart.
                if (isDetail)
                {
                    columns = ("字段名称," + language);
                }

                // The view name is bound as a parameter; only the language column enters the SQL
                // text.
                string sql = SqlUtil.GetSelSql(columns, "SysBaseViewFindConfig", "视图名称=@ViewName", "序号");
                this.paraList.Clear();
                this.paraList.Add("@ViewName", viewName);
                dataXml = DSXmlConvertor.GetXmlFromDS(this.dataAccessIntf.GetDBDataSet(sql, paraList));
                success = true;
            }
            catch (Exception ex)
            {
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return success;
        }

        /// <summary>
        /// 通过Xml数据更新多语言标题
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="language">语种</param>
        /// <param name="modifyDataXml">更新Xml数据</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool UpdateMainGridViewCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg)
        {
            bool success = false;
            errMsg = string.Empty;
            // Parsed outside the try, so XML the converter cannot read throws to the caller
            // instead of returning false.
            DataSet ds = DSXmlConvertor.GetDSFromXml(modifyDataXml);
            try
            {

                // Main-grid XML carries 用作查找字段 and is written with the search flag and order;
                // otherwise only the caption is written.
                if (ds.Tables[0].Columns.Contains("用作查找字段"))
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        // bool.Parse accepts only "True" or "False" in any case, and
                        // Convert.ToInt32 needs digits. A value like "1" for the flag or an empty
                        // 序号 throws, and the batch stops with false.
                        bool result = this.UpdateMainGridViewCaption(
                            funId,
                            item["字段名称"].ToString(),
                            language,
                            item[language].ToString(),
                            bool.Parse(item["用作查找字段"].ToString()),
                            Convert.ToInt32(item["序号"].ToString()),
                            out errMsg);

                        // Converting a failed update into an exception ends the loop at that row;
                        // rows handled before it are not revisited.
                        if (!result)
                        {
                            throw new Exception(errMsg);
                        }
                    }
                }
                else
                {
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        bool result = this.UpdateDetailGridViewCaption(
                            funId,
                            item["字段名称"].ToString(),
                            language,
                            item[language].ToString(),
                            out errMsg);

                        if (!result)
                        {
                            throw new Exception(errMsg);
                        }
                    }
                }

                // Reached only when every row was updated; an empty row set also counts as
                // success.
                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return success;
        }

        /// <summary>
        /// 通过Xml数据更多详细列表多语言标题
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="language">语种</param>
        /// <param name="modifyDataXml">更新Xml数据</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool UpdateDetailGridViewCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg)
        {
            bool success = false;
            errMsg = string.Empty;
            try
            {
                foreach (DataRow item in DSXmlConvertor.GetDSFromXml(modifyDataXml).Tables[0].Rows)
                {
                    // Unlike the main-grid variant, the XML is parsed inside the try, so
                    // unreadable XML returns false with a logged message.
                    bool result = this.UpdateDetailGridViewCaption(funId, item["字段名称"].ToString(), language, item[language].ToString(), out errMsg);
                    if (!result)
                    {
                        throw new Exception(errMsg);
                    }
                }

                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return success;
        }

        /// <summary>
        /// 通过Xml数据更新详细列表校验器表格列标题
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="language">语种</param>
        /// <param name="modifyDataXml">更新Xml数据</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool UpdataDetailVindicatorGridColumnCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg)
        {
            bool success = false;
            errMsg = string.Empty;
            try
            {
                foreach (DataRow item in DSXmlConvertor.GetDSFromXml(modifyDataXml).Tables[0].Rows)
                {
                    // Each of the three flags must parse with bool.Parse, so empty or numeric text
                    // stops the batch.
                    bool result = this.UpdataDetailVindicatorGridColumnCaption(
                        funId,
                        item["EMFieldName"].ToString(),
                        language,
                        item[language].ToString(),
                        bool.Parse(item["EMFieldVisible"].ToString()),
                        bool.Parse(item["EMReadOnlyMark"].ToString()),
                        bool.Parse(item["EMMustFillMark"].ToString()),
                        out errMsg);

                    if (!result)
                    {
                        throw new Exception(errMsg);
                    }
                }

                success = true;
            }
            catch (Exception ex)
            {
                success = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return success;
        }

        /// <summary>
        /// 迁移视图表格字段
        /// </summary>
        /// <param name="funId">功能编号</param>
        /// <param name="viewName">视图名称</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public bool UpgradeViewField(int funId, string viewName, out string errMsg)
        {
            bool isSuccess = false;
            errMsg = string.Empty;
            // This local null list shadows the inherited paraList; the schema query below is sent
            // with it and has no parameters.
            MinoLix.DataBaseClient.EMParameterList paraList = null;

            ContractMgrService.ROService.Common.Tran.IEMDbTranOperate dbOpertor = null;
            try
            {
                // Each dot-separated part, with surrounding brackets trimmed, must be a plain
                // name: "dbo.[ViewA]" passes, while "a..b" (empty part) or "[a b]" (space) is
                // rejected.
                if (string.IsNullOrEmpty(viewName) || !viewName.Split('.').All(p => IsPlainName(p.Trim('[', ']'))))
                {
                    throw new ArgumentException("无效的视图名称");
                }

                // 1<>1 returns no rows, only the view's current columns and their captions.
                string sql = SqlUtil.GetSelSql("*", viewName, "1<>1");
                DataSet viewDs = this.dataAccessIntf.GetDBDataSet(sql, paraList);

                // The operator owns the transaction: the select-for-update, UpdateDS and Commit
                // below all go through it, and the catch rolls it back.
                dbOpertor = new ContractMgrService.ROService.Common.Tran.EMDbTranOperateFactory().Instance();
                
                //取字段表数据
                dbOpertor.Sql = SqlUtil.GetSelSql("*", "SysBaseViewFindConfig", "GNID=@funId and 视图名称=@viewName");
                dbOpertor.AddCmdParamList(new string[]{ "@funId", "@viewName"}, new object[]{ funId, viewName});
                // ds is the set written back later, so only the row states set on it (Deleted,
                // Added) decide what changes in the table.
                DataSet ds = dbOpertor.ExcuteSelectForUpdate();

                // A copy lets GetDiffCol prune rows without changing the row states of ds.
                DataSet cmpds= ds.Copy();
                // Afterwards viewDs keeps only columns with no config row, and cmpds only config
                // rows for columns gone from the view. For example, view columns A, B, C with rows
                // A, D leave viewDs with B, C and cmpds with D.
                this.GetDiffCol(viewDs, cmpds);

                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(cmpds))
                {
                    foreach (DataRow dr in cmpds.Tables[0].Rows)
                    {

                        // Marks every config row with that field name as Deleted, here D's row.
                        foreach (DataRow dr2 in ds.Tables[0].Select("字段名称='" + dr["字段名称"].ToString() + "'"))
                        {
                            dr2.Delete();
                        }
                    }

                }

                //增加
                if (!MinoLix.Util.DS.DataSetUtil.IsEmpty(viewDs) && viewDs.Tables[0].Columns.Count > 0)
                {
                    // Adds a row for each remaining new column (B and C in the example), with
                    // searching off.
                    foreach (DataColumn item in viewDs.Tables[0].Columns)
                    {
                        DataRow dr = ds.Tables[0].NewRow();
                        dr["视图名称"] = viewName;
                        dr["GNID"] = funId;
                        dr["字段名称"] = item.ColumnName;
                        // DataColumn.Caption falls back to the column name when no caption is set,
                        // so display and all three language captions usually start as the raw
                        // field name.
                        dr["显示名称"] = item.Caption;
                        dr["用作查找字段"] = 0;
                        dr["Chinese"] = item.Caption;
                        dr["English"] = item.Caption;
                        dr["FanTi"] = item.Caption;
                        ds.Tables[0].Rows.Add(dr);
                    }

                }

                // Rows for columns still in the view, such as A, are neither changed nor re-added.
                dbOpertor.UpdateDS(ds);
                dbOpertor.Trans.Commit();
                isSuccess = true;
            }
            catch (Exception ex)
            {
                // dbOpertor is still null when the name check or the schema query fails, so there
                // is no transaction to roll back.
                if (dbOpertor != null)
                {
                    dbOpertor.Trans.Rollback();
                }

                isSuccess = false;
                errMsg = MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
            
            return isSuccess;
        }

        /// <summary>
        /// 判断名称是否只含字母、数字或下划线
        /// </summary>
        /// <param name="name">名称</param>
        /// <returns>是否合法</returns>
        private static bool IsPlainName(string name)
        {
            // char.IsLetterOrDigit is Unicode-aware, so Chinese column names count as plain, as do
            // names like "English"; null, empty, spaces, quotes and brackets fail.
            return !string.IsNullOrEmpty(name) && name.All(c => char.IsLetterOrDigit(c) || c == '_');
        }

        /// <summary>
        /// 获取两个表不同的列
        /// </summary>
        /// <param name="ds1">数据集1</param>
        /// <param name="ds2">数据集2</param>
        private void GetDiffCol(DataSet ds1,DataSet ds2)
        {
            if (!MinoLix.Util.DS.DataSetUtil.IsNull(ds1) && !MinoLix.Util.DS.DataSetUtil.IsNull(ds1))
            {
                // Iterates over a copy, because removing columns from ds1 while enumerating its
                // own column collection would throw.
                DataSet ds = ds1.Copy();

                foreach (DataColumn dc in ds.Tables[0].Columns)
                {
                    foreach (DataRow dr in ds2.Tables[0].Rows)
                    {
                        // A view column that already has a config row is removed from ds1, leaving
                        // only new columns.
                        if (dr["字段名称"].ToString() == dc.ColumnName) { ds1.Tables[0].Columns.Remove( dc.ColumnName); }
                    }
                }

                foreach (DataRow dr in ds2.Tables[0].Rows)
                {
                    if (ds.Tables[0].Columns.Contains(dr["字段名称"].ToString()))
                    {
                        // Delete only marks an unchanged row, so this enumeration stays valid;
                        // AcceptChanges below removes the row for real.
                        dr.Delete();
                    }
                }
                // After this, ds2 holds only rows whose field no longer exists in the view.
                ds2.AcceptChanges();
            }
        }
    }
}
