/*
 * Reads module configuration and report data for data transformation and template printing, using
 * SQL built by SqlUtil. A function's SysModuleList row supplies its view name, table name,
 * function name and key column. Other methods use those names to query function data, count detail
 * rows or list view columns. Before grid data is fetched, a search session is copied under a new
 * GUID, with its search field list replaced by every column of the module view. Each query clears
 * the ParamList shared through DAOBase before adding its own parameters, so values from an earlier
 * call never carry over.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MinoLix.DA;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.Common.EmException;
using System.Reflection;
using System.IO;
using RemObjects.SDK.Server;
using MinoLix.GeneralService;
using ContractMgrService.ROService.DataRevelationServer;
using System.Xml;
using System.Linq;

namespace ContractMgrService.BrasaVel
{
    /// <summary>
    /// 数据转换模块的数据访问类
    /// </summary>
    class DSTransformationDAO:DAOBase
    {
        /// <summary>
        /// 获取特殊模功能与明细功能的数据关联
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="associations"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetSysAssConfig(int funId, out string associations, out string errMsg)
        {
            bool funResult = false;
            associations = "";
            errMsg = "";
            try
            {
                // Selects only configurations for this main function that use main-workspace mode
                // (1) and the AddByMain operation; both fixed values are bound as parameters
                // below.
                string sql = SqlUtil.GetSelSql("*", "SysModuleAssociateConfig", "主功能编号=@funId and 主页面模式=@mode and 关联操作=@op");
                ParamList.Clear();
                ParamList.Add("@funId", funId);
                ParamList.Add("@mode", 1);//1为主工作区模式，0为Tab模式
                ParamList.Add("@op", EMDataAssociateOpType.AddByMain);//添加时发生的联动数据配置
                DataSet ds = this.DataAccess.GetDBDataSet(sql, ParamList);
                StringBuilder sb = new StringBuilder();
                // With no matching rows the method returns false but leaves errMsg empty, so an
                // empty errMsg separates "nothing configured" from a failure.
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    //关联字段名称是不同的功能的字段名称可以有相同的名称，套打时产生重复的标签名称，故取出所有配置数据，并为每个配置添加前缀
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Each row becomes function~mainField-field; for example rows (12, A, B)
                        // and (13, C, D) build "12~A-B|13~C-D|", and the trailing '|' is trimmed
                        // afterwards.
                        sb.Append(row["关联功能编号"].ToString() + "~" + row["主功能关联字段名称"].ToString() + "-" + row["关联字段名称"].ToString() + "|");
                    }
                    associations = sb.ToString().TrimEnd('|');
                    funResult = true;
                }


            }
            catch (Exception e)
            {
                // The exception message goes back through errMsg and is also logged, while
                // associations keeps its empty initial value.
                errMsg = e.Message;
                ExceptionHandler.GetMessageAndLogByException(e);
                funResult = false;
            }
            return funResult;
        }

        /// <summary>
        /// 获取查询视图的数据
        /// </summary>
        /// <returns></returns>
        public bool GetGridData(string CitedDataSearchGUID, int currentPage, out DataSet result, out int pageCount, out string sErr)
        {
            //搜索条件通过参数传入。
            string CitedDataFields = "";
            string CitedDataViewXML = "";
            //查询字段
            string pageDataFields = ModGUID(CitedDataSearchGUID);

            // ModGUID has just stored a copy of the search session that lists every view column as
            // a search field, and returned its new GUID; that GUID, or an empty string if reading
            // or saving failed, is what the grid service receives.
            GridAndRelationData dataServices = new GridAndRelationData();

            // The grid service fills pageCount and the raw field list, but only the view XML is
            // turned into the returned DataSet.
            bool Result = dataServices.GetGridData(pageDataFields, currentPage, out pageCount, out CitedDataFields, out CitedDataViewXML, out sErr);
            if (Result)
            {
                result = DSXmlConvertor.GetDSFromXml(CitedDataViewXML);
            }
            else
            {
                // Failure is thrown with the service's message instead of being returned, so any
                // value this method returns is true.
                throw new Exception(sErr);
            }
            return Result;
        }
        /// <summary>
        /// 获取指定功能下的数据
        /// <para>查询时设置关键字段为主键。</para>
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="orderField"></param>
        /// <param name="whereStr"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetFunctionData(int GNID, string orderField, string whereStr, out string dataXml, out string errMsg)
        {
            dataXml = "";
            errMsg = "";
            bool iResult = false;
            try
            {
                // The first SysModuleList row for GNID supplies the view to query, the function
                // name and the key column; with no such row the method returns false with an empty
                // errMsg.
                DataSet dsModule = GetSysModuleData(GNID);
                if (!DataSetUtil.IsEmptyRows(dsModule))
                {
                    string tableName = dsModule.Tables[0].Rows[0]["数据视图名称"].ToString();//功能查询指定ViewName
                    string nameSpace = dsModule.Tables[0].Rows[0]["功能名称"].ToString();//功能名称
                    string keyName = dsModule.Tables[0].Rows[0]["关键字段名称"].ToString();//数据集主键字段名

                    #region 获取的功能数据
                    // whereStr and orderField are placed into the generated SELECT as given, with
                    // no bound parameters, so they must be complete SQL text.
                    DataSet ResultDS = GetDataByTable(tableName, whereStr, orderField);
                    #endregion
                    #region 处理数据集
                    //使用GNID-功能名称作为数据集的名称
                    ResultDS.Tables[0].TableName = GNID.ToString() + "-" + nameSpace;
                    //设置“关键字段名称”为DataTable的主键,必须使用物理名称
                    ResultDS.Tables[0].PrimaryKey = new DataColumn[] { ResultDS.Tables[0].Columns[keyName] };

                    // The table, renamed for example to "5-合同" for GNID 5 and keyed on the
                    // configured column, is serialised to XML for the caller.
                    dataXml = DSXmlConvertor.GetXmlFromDS(ResultDS);
                    #endregion
                    iResult = true;
                }
            }
            catch (Exception e)
            {
                // Any failure, including a missing column in the module row, is logged and
                // reported as false with its message.
                errMsg = e.Message;
                ExceptionHandler.GetMessageAndLogByException(e);
                iResult = false;
            }
            return iResult;
        }

        /// <summary>
        /// 获取系统视图的字段字符串
        /// </summary>
        /// <param name="fields"></param>
        /// <returns></returns>
        public List<string> GetSysModFields(int funId, List<string> fields)
        {
            // Returns the requested columns of the function's SysModuleList row as strings, in the
            // order of fields. With no row the list is empty. A name that is not a column makes
            // the indexer throw, and nothing here catches it.
            List<string> funResult = new List<string>();
            string sql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            DataSet ds = DaoService.GetDBDataSet(sql, ParamList);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                DataRow row = ds.Tables[0].Rows[0];
                foreach (string f in fields)
                {
                    funResult.Add(row[f].ToString());
                }
            }
            return funResult;
        }

        /// <summary>
        /// 获取功能对应明细的关联字段
        /// </summary>
        /// <param name="gnid"></param>
        /// <returns>键为主功能的明细表GNID，值为主功能的键值与明细的关联字段</returns>
        public Dictionary<int, string> GetMasterDetailMap(int gnid)
        {
            // Maps each detail function to its key pair; the map is empty when no detail is
            // configured and null after any failure.
            Dictionary<int, string> funResult = new Dictionary<int, string>();
            try
            {
                string sql = SqlUtil.GetSelSql("*", "EMSysModuleDetailConfig", "MasterTableGNID=@funId");
                ParamList.Clear();
                ParamList.Add("@funId", gnid);
                DataSet ds = this.DaoService.GetDBDataSet(sql, ParamList);
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // The value joins the master and detail key column names with '-', e.g.
                        // "A-B"; GetAssMaxCount later splits this form and takes the part after
                        // '-'.
                        string key = row["MasterTableKeyFieldName"].ToString() + "-" + row["DetailTableKeyFieldName"].ToString();
                        // Keyed by detail GNID, so a second row with the same DetailTableGNID, or
                        // a value that is not an integer, throws and the catch returns null
                        // instead of a partial map.
                        int value = int.Parse(row["DetailTableGNID"].ToString());
                        funResult.Add(value, key);
                    }
                }

            }
            catch (Exception e)
            {
                ExceptionHandler.GetMessageAndLogByException(e);
                funResult = null;
            }
            return funResult;
        }

        /// <summary>
        /// 根据功能ID获取该功能的数据视图名称
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetSysModuleData(int funId)
        {
            // Shared lookup for GetFunctionData and GetAssMaxCount; it returns the raw DataSet,
            // possibly with no rows, and lets exceptions reach the caller.
            string sql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 根据数据表名称获取数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="whereCondition"></param>
        /// <returns></returns>
        private DataSet GetDataByTable(string tableName, string whereCondition, string orderField)
        {
            // ParamList is cleared and left empty, so the where and order text cannot use
            // parameters and is embedded as given.
            string sql = SqlUtil.GetSelSql("*", tableName, whereCondition, orderField);
            ParamList.Clear();
            return DaoService.GetDBDataSet(sql, ParamList);
        }
        private DataSet GetDataByTable(string tableName, string orderField)
        {
            // An empty where condition selects every row.
            return GetDataByTable(tableName, "", orderField);
        }
        private DataSet GetDataByTable(string tableName)
        {
            // An empty order field leaves the row order to the query as built by SqlUtil.
            return GetDataByTable(tableName, "");
        }

        /// <summary>
        /// 获取数据集配置信息
        /// </summary>
        /// <param name="schemaID"></param>
        /// <returns></returns>
        public DataSet GetSchemaConfig(int schemaID)
        {
            // Starts as an empty DataSet, so a failed query is logged and returns an empty set
            // rather than null.
            DataSet ds = new DataSet();
            try
            {
                string sql = SqlUtil.GetSelSql("*", "EMReportSchemaConfig", "SchemaID=@SchemaID");
                ParamList.Clear();
                ParamList.Add("@SchemaID", schemaID);
                ds = DaoService.GetDBDataSet(sql, ParamList);
            }
            catch (Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return ds;
        }
        /// <summary>
        /// 获取从表数据最大条数
        /// </summary>
        /// <param name="assGNID"></param>
        /// <param name="masterKeys"></param>
        /// <param name="mapping"></param>
        /// <returns></returns>
        public int GetAssMaxCount(int assGNID, string masterKeys, string mapping)
        {
            int maxCount = 0;
            // mapping has the "master-detail" form produced by GetMasterDetailMap. This split runs
            // before the try, so a mapping without '-' throws to the caller instead of returning
            // 0.
            string detailKey = mapping.Split('-')[1];
            try
            {
                DataSet ds = GetSysModuleData(assGNID);
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    // Counts run against the detail function's physical table (数据表名称), not its
                    // view.
                    string tableName = ds.Tables[0].Rows[0]["数据表名称"].ToString();//功能查询指定ViewName
                    // Groups detail rows by the detail key, keeps only groups whose key is in
                    // masterKeys (a comma list placed inside IN), and counts each group; for
                    // masterKeys "1,2" with 3 and 5 detail rows the result holds 3 and 5.
                    string sql = SqlUtil.GetSelSql("COUNT(*) AS rowmaxcount", tableName + " GROUP BY "+detailKey+" HAVING ("+detailKey+" IN ("+masterKeys+"))");
                    ParamList.Clear();
                    DataSet dsr = DataAccess.GetDBDataSet(CommandType.Text, sql, ParamList);
                    if (!DataSetUtil.IsEmptyRows(dsr))
                    {
                        // Max over those per-master counts gives the largest detail row count, 5
                        // in the example; a result that does not parse leaves maxCount at 0.
                        object minque = dsr.Tables[0].Compute("Max(rowmaxcount)", "");
                        int.TryParse(minque.ToString(), out maxCount);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as 0, the same value as having no detail
                // rows.
                ExceptionHandler.GetMessageAndLogByException(ex);
                return 0;
            }
            return maxCount;
        }

        /// <summary>
        /// 获取报表模板名称
        /// <para>用于套打功能，获取功能模板名称，用于选择模板进行套打。 </para>
        /// </summary>
        /// <returns></returns>
        public static string GetTemplateNames(int funCode)
        {
            // CodeBase is a file URI, so its directory name begins with "file:\"; removing that
            // prefix yields a local path to the FlexCelTemplates folder beside the assembly.
            string path = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().CodeBase).Replace(@"file:\", ""), "FlexCelTemplates");
            // Template files start with the function code, e.g. "7_*.xls" and "7_*.xlsx" for
            // funCode 7; the Union below drops any path that both searches return.
            string[] files = Directory.GetFiles(path, funCode.ToString() + "_*.xls");
            string[] fileX = Directory.GetFiles(path, funCode.ToString() + "_*.xlsx");
            var fileList = files.Union(fileX.AsEnumerable());
            StringBuilder nameList = new StringBuilder();
            if (fileList.Count() == 0)//对于没有套打文件的情况，跟客户端约定返回null
            {
                return null;
            }
            // Only file names, not full paths, are joined with '|', e.g. "7_a.xls|7_b.xlsx".
            foreach (var f in fileList)
            {
                nameList.Append(Path.GetFileName(f));
                nameList.Append("|");
            }
            return nameList.ToString().TrimEnd('|');
        }
        /// <summary>
        /// 通过方案ID获取检索方案所用字段
        /// </summary>
        /// <param name="schemaID"></param>
        /// <returns></returns>
        public string GetDisplayFields(int schemaID)
        {
            // Stays empty when the schema has no row or its DisplayFields is DBNull; otherwise the
            // first row's value is returned unchanged.
            string schemaFields = "";
            string sql = SqlUtil.GetSelSql("*", "EMReportSchema", "SchemaID=@schemaID");
            ParamList.Clear();
            ParamList.Add("@schemaID", schemaID);
            DataSet ds = DaoService.GetDBDataSet(sql, ParamList);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                if (ds.Tables[0].Rows[0]["DisplayFields"] != DBNull.Value)
                {
                    schemaFields = ds.Tables[0].Rows[0]["DisplayFields"].ToString();
                }
            }
            return schemaFields;
        }
        /// <summary>
        /// 用新GUID替换旧GUID
        /// <para>处理套打报表数据权限和功能数据权限同时过滤的情况</para>
        /// <para>搜索条件读取后保存为新的session</para>
        /// </summary>
        /// <param name="oldguid"></param>
        /// <returns></returns>
        private string ModGUID(string oldguid)
        {
            // Stays empty unless the session is read, contains a SearchFieldItem element and is
            // saved again under a new GUID; GetGridData passes an empty value on unchanged.
            string tempGuid = "";
            ROService.GeneralService.GeneralService gs = new ROService.GeneralService.GeneralService();
            string description = "";
            string xml = "";
            int funCode = 0;
            if (gs.ReadEMSessionXML(oldguid, out description, out xml))
            {
                #region 处理报表数据范围权限
                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(xml);
                // FunCode must exist and hold an integer; otherwise indexing or parsing throws,
                // and this method does not catch it.
                funCode = int.Parse( xdoc.GetElementsByTagName("FunCode")[0].InnerText);
                XmlNodeList xlist = xdoc.GetElementsByTagName("SearchFieldItem");
                if (xlist.Count > 0)
                {
                    // Only the first SearchFieldItem is overwritten, with the comma list of every
                    // column in the function's view.
                    xlist[0].InnerText = GetModuleViewFields(funCode);
                    #region 保存新Session数据
                    // The session under oldguid is left as it was; the edited XML is added as a
                    // separate session under this GUID.
                    string newGUID = Guid.NewGuid().ToString();
                    bool funResult = gs.WriteEMSessionXML(newGUID, xdoc.InnerXml,
                        EMSessionManagerType.AddSessionXML, out description);
                    if (funResult)
                    {
                        tempGuid = newGUID;//获取新ID成功
                    }
                    #endregion
                }
                #endregion

            }
            return tempGuid;
        }
        /// <summary>
        /// 根据功能编号获取模块视图的列集合
        /// </summary>
        /// <param name="funID">功能Id</param>
        /// <returns></returns>
        public string GetModuleViewFields(int funID)
        {
            StringBuilder SearchData = new StringBuilder();
            // First() throws when the function has no SysModuleList row, because GetSysModFields
            // then returns an empty list.
            string viewName = GetSysModFields(funID, new List<string> { "数据视图名称" }).First();
            // The where clause is always false, so the query returns no rows but still brings back
            // the view's column schema.
            string sql = SqlUtil.GetSelSql("*", viewName, "1<>1");
            ParamList.Clear();
            DataSet ds = this.DataAccess.GetDBDataSet(sql, ParamList);
            if (ds.Tables.Count > 0)
            {
                foreach (DataColumn c in ds.Tables[0].Columns)//查询字段放到XML中，减少存储过程参数个数。
                {
                    // Names are joined with commas, e.g. "A,B,C", and the trailing comma is
                    // trimmed on return.
                    SearchData.Append(c.ColumnName + ",");
                }
            }
            return SearchData.ToString().TrimEnd(',');
        }

        /// <summary>
        /// 根据报表方案类型查询配置的方案
        /// <para>添加报表用途的查询条件，动态运营管理的报表只获取指定的用途。</para>
        /// </summary>
        /// <param name="funID"></param>
        /// <param name="usePurpose"></param>
        /// <returns></returns>
        public DataSet GetSchemas(int funID, string usePurpose)
        {
            // Both the function and the use purpose must match, so schemas set up for another
            // purpose of the same function are left out.
            string sql = SqlUtil.GetSelSql("*", "EMReportSchema", "GNID=@funID and UsePurpose=@UsePurpose");
            this.ParamList.Clear();
            ParamList.Add("@funID", funID);
            ParamList.Add("@UsePurpose", usePurpose);
            return this.DataAccess.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 返回查询结果需要展现的明细字段集
        /// <para>明细在配置的数据字段和明细类数据字段同时存在时，如果之前没有配置明细的明细字段，就代表展示所有的明细</para>
        /// </summary>
        /// <param name="schemaID"></param>
        /// <param name="detailGNID"></param>
        /// <returns></returns>
        public string GetDetailFieldsConfig(int schemaID, int detailGNID)
        {
            // Only the first matching row's DisplayFields is used; with no row the empty string is
            // returned.
            string detailFields = "";
            string sql = SqlUtil.GetSelSql("*", "EMReportDetailFieldsConfig", "SchemaID=@schemaID and DetailGNID=@detailGNID");
            this.ParamList.Clear();
            ParamList.Add("@schemaID", schemaID);
            ParamList.Add("@detailGNID", detailGNID);
            DataSet ds = this.DataAccess.GetDBDataSet(sql, ParamList);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                detailFields = ds.Tables[0].Rows[0]["DisplayFields"].ToString();
            }
            return detailFields;
        }
    }
}
