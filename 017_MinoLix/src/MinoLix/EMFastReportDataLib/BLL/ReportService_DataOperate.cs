/*
 * Assembles the DataSet a print template is filled from. LoadReportDataSet reads the function's
 * configuration row, then takes one of two paths: it loads master data by SearchGUID, or, for
 * single-record and workflow bills, it loads master, view, detail, relation and approval tables
 * keyed by SourceID. Every table is copied in through AddTable under a fixed name, and AddTable
 * skips a name already present, so the first table stored under a name is the one kept. Company
 * data, a login-user row and, when TemplateID is set, template append data are added after the
 * business data. The properties must be set before LoadReportDataSet is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using MinoLix.EMFastReportDataLib.DAL;
using System.Xml;

using MinoLix.Util.DS;
namespace MinoLix.EMFastReportDataLib.BLL
{
    /// <summary>
    /// 套打报表服务的数据操作类
    /// </summary>
    public class ReportService_DataOperate
    {
        /// <summary>
        /// Shared by the master-table, master-view and detail/relation loaders below.
        /// </summary>
        private ReportService_MasterDataSet masterDataDAL = new ReportService_MasterDataSet();

        /// <summary>
        /// Passed to the workflow data access when approval history is loaded; LoadReportDataSet
        /// itself takes the function number from SysModuleListDRow instead.
        /// </summary>
        private int _funId = 0;
        /// <summary>
        /// 功能编号
        /// </summary>
        public int FunId
        {
            get { return _funId; }
            set { _funId = value; }
        }

        /// <summary>
        /// Key value of the record being printed on the template path: master, view, approval
        /// history and approval summary are all read with it, while the main-control path uses
        /// SearchGUID.
        /// </summary>
        private string _sourceID;
        /// <summary>
        /// 要输出数据的GUID
        /// </summary>
        public string SourceID
        {
            get { return _sourceID; }
            set { _sourceID = value; }
        }

        /// <summary>
        /// Chooses the loading path in LoadReportDataSet and, inside LoadTemplate, which approval
        /// tables are added.
        /// </summary>
        private EMReportType.ReportType _reportType;
        /// <summary>
        /// 单据类型（普通单据，工作流单据）
        /// </summary>
        public EMReportType.ReportType ReportType
        {
            get { return _reportType; }
            set { _reportType = value; }
        }

        /// <summary>
        /// Must be set before LoadReportDataSet: its columns 功能编号 (parsed with int.Parse, so
        /// non-numeric text throws), 数据表名称, 关键字段名称, 录入模式, 数据视图名称 and Signory drive every load.
        /// </summary>
        private DataRow _SysModuleListDRow = null;

        /// <summary>
        /// 对应的功能列表对象
        /// </summary>
        public DataRow SysModuleListDRow
        {
            get { return _SysModuleListDRow; }
            set { _SysModuleListDRow = value; }
        }
        /// <summary>
        /// Only the main-control loader reads this; it is the GUID passed to GetMasterDataByGUID.
        /// </summary>
        private string _searchGUID;

        /// <summary>
        /// 主功能GUID字段的值
        /// </summary>
        public string SearchGUID
        {
            get { return _searchGUID; }
            set { _searchGUID = value; }
        }
        /// <summary>
        /// Read by LoadExamineAndApproveData to fetch the fixed workflow's node configuration.
        /// </summary>
        private string _fixedWFID;

        /// <summary>
        /// 工作流编号
        /// </summary>
        public string FixedWFID
        {
            get { return _fixedWFID; }
            set { _fixedWFID = value; }
        }

        /// <summary>
        /// 包含岗位编号的逗号分隔列表
        /// </summary>
        public string BranceReportPostIdList { get; set; }
        /// <summary>
        /// 包含岗位名称的逗号分隔列表
        /// </summary>
        public string BranceReportPostNameList { get; set; }

        /// <summary>
        /// 包含节点编号的逗号分隔列表
        /// </summary>
        public string BranceReportNodeIdList { get; set; }

        /// <summary>
        /// 包含节点名称的逗号分隔列表
        /// </summary>
        public string BranceReportNodeNameList { get; set; }

        /// <summary>
        /// When non-empty, LoadReportDataSet also loads the append data sets configured for this
        /// template.
        /// </summary>
        private string _templateID;

        /// <summary>
        /// GUID of template
        /// </summary>
        public string TemplateID { get { return _templateID; } set { _templateID = value; } }
        /// <summary>
        /// Only the exact value 单据页面 makes LoadTemplate load the record by SourceID; any other
        /// value, null included, sends it to the main-control loader.
        /// </summary>
        private string _PageMode;
        public string PageMode { get { return _PageMode; } set { _PageMode = value; } }

        /// <summary>
        /// 准备提交审批页面的审批会签显示的数据
        /// </summary>
        /// <param name="sourceID">数据源编码</param>
        /// <param name="ifunId">功能编码</param>
        public DataSet GetPrepareShenPiHuiQianHistory(string sourceID, int ifunId)
        {
            // Builds a fresh workflow data object per call and sets its FunId before the query,
            // without touching this instance's FunId or SourceID.
            ReportService_WorkFlowDataSet wfDal = new ReportService_WorkFlowDataSet();
            wfDal.FunId = ifunId;
            return wfDal.GetPrepareShenPiHuiQianHistory(sourceID);
        }

        /// <summary>
        /// 加载单据模版需要的数据
        /// </summary>
        public DataSet LoadReportDataSet()
        {
            // Every loader writes into this one set; table names are fixed, so later loaders can
            // look up tables such as MasterDataSet that earlier ones added.
            DataSet reportTemplateAndBusinessDataDB = new DataSet();
            int funCode = int.Parse(_SysModuleListDRow["功能编号"].ToString());
            string tabName = _SysModuleListDRow["数据表名称"].ToString();
            string keyFieldName = _SysModuleListDRow["关键字段名称"].ToString();
            string inputMode = _SysModuleListDRow["录入模式"].ToString();
            string ViewName = _SysModuleListDRow["数据视图名称"].ToString();
            // MainControl loads by SearchGUID; the single-record and workflow types go through
            // LoadTemplate, which can still fall back to the main-control loader depending on
            // PageMode. Any other type loads no business data but still gets the company and user
            // tables.
            switch (_reportType)
            {
                case EMReportType.ReportType.MainControl:
                    {
                        LoadMainControlData(reportTemplateAndBusinessDataDB, funCode, inputMode);
                    }
                    break;
                case EMReportType.ReportType.SingleRecord:
                case EMReportType.ReportType.FreeWorkFlowRecord:
                case EMReportType.ReportType.FixedWorkFlow:
                case EMReportType.ReportType.BranchWorkFlow:
                    {
                        LoadTemplate(reportTemplateAndBusinessDataDB, funCode, tabName, keyFieldName, inputMode, ViewName);
                    }
                    break;
            }

            //加载公司数据
            ReportService_CompanyDataSet companyDAL = new ReportService_CompanyDataSet();
            // Only the first table of the company data is copied, as CompanyDataSet.
            DataSet companyData = companyDAL.GetCompanyData();
            if (!DataSetUtil.IsEmpty(companyData))
            {
                AddTable(reportTemplateAndBusinessDataDB, companyData.Tables[0], "CompanyDataSet");
            }

            LoadUserData(reportTemplateAndBusinessDataDB);
            
            // Append data is loaded last because its filter values are read from the MasterDataSet
            // table added above.
            if (!string.IsNullOrEmpty(TemplateID))
            {
                LoadAppendData(reportTemplateAndBusinessDataDB);
            }
            return reportTemplateAndBusinessDataDB;
        }

        /// <summary>
        /// Loads the record named by SourceID and the tables its configuration calls for. Order
        /// matters here: MasterDataSet must be in the set before LoadDetailData, which builds
        /// relations against it. The approval history set must also be loaded before the workflow
        /// tables that are built from it.
        /// </summary>
        private void LoadTemplate(DataSet reportTemplateAndBusinessDataDB,
            int funCode, string tabName, string keyFieldName, string inputMode, string ViewName)
        {
            if (PageMode != "单据页面")
            {
                LoadMainControlData(reportTemplateAndBusinessDataDB, funCode, inputMode);
                return;
            }

            // The returned set supplies the key values for the detail and relation queries; its
            // first table is also copied in as MasterDataSet.
            DataSet masterData = LoadMasterData(reportTemplateAndBusinessDataDB, tabName, keyFieldName);

            // The view data is only passed to the extension-field update and is not itself added
            // to the report set.
            DataSet masterViewData = LoadSingleMasterViewData(reportTemplateAndBusinessDataDB, ViewName, keyFieldName);

            ExtFieldBLL extBll = new ExtFieldBLL();//加载控件自定义扩展字段数据
            // UpdateExtData gets the function number and the view data; whatever table it returns
            // becomes MasterDataAndExtData, and a null result adds nothing.
            DataTable extTable = extBll.UpdateExtData(funCode, masterViewData);

            if (extTable != null)
            {
                AddTable(reportTemplateAndBusinessDataDB, extTable, "MasterDataAndExtData");
            }

            // Detail tables are loaded only for the master-detail input mode; any other mode skips
            // them.
            if (inputMode == "主从模式")
            {
                LoadDetailData(reportTemplateAndBusinessDataDB, funCode, masterData);
            }
            // Strong and weak relation data sets are both loaded only when the Signory column
            // reads suzerain.
            if (_SysModuleListDRow["Signory"].ToString() == "suzerain")
            {
                LoadSuzerainRelationDataAndDisRelationData(reportTemplateAndBusinessDataDB, funCode, masterData);
            }
            if (ReportType == EMReportType.ReportType.FixedWorkFlow)
            {
                // The fixed workflow table is laid out from FixedWFID's node configuration and
                // filled from this history.
                DataSet spHq = LoadShenPiHuiQianHistoryData(reportTemplateAndBusinessDataDB);
                LoadExamineAndApproveData(reportTemplateAndBusinessDataDB, spHq);
            }
            if (ReportType == EMReportType.ReportType.BranchWorkFlow)
            {
                DataSet spHq = LoadShenPiHuiQianHistoryData(reportTemplateAndBusinessDataDB);
                // Empty node lists fall back to the post lists, so a branch report set up only
                // with posts still gets one column group per post name; the approve loader repeats
                // the same fallback, which then changes nothing.
                if (string.IsNullOrEmpty(this.BranceReportNodeNameList))
                {
                    BranceReportNodeNameList = this.BranceReportPostNameList;
                }
                if (string.IsNullOrEmpty(this.BranceReportNodeIdList))
                {
                    BranceReportNodeIdList = this.BranceReportPostIdList;
                }

                // This first call adds an empty-schema BranchWorkFlowApproveData table;
                // LoadBranchWorkFlowApproveData later swaps in a filled one, so the empty one is
                // what remains whenever that loader returns early.
                LoadWorkFlowTemplate(reportTemplateAndBusinessDataDB, BranceReportNodeIdList, BranceReportNodeNameList);
                LoadBranchWorkFlowApproveData(reportTemplateAndBusinessDataDB, spHq);
            }
            if (ReportType == EMReportType.ReportType.FreeWorkFlowRecord)
            {
                // Free workflow records get the history table plus the summary tables, but no
                // per-node approval table.
                LoadShenPiHuiQianHistoryData(reportTemplateAndBusinessDataDB);
                LoadApproveSummaryData(reportTemplateAndBusinessDataDB, funCode);
            }
        }

        private void LoadMainControlData(DataSet ds, int funCode, string inputMode)
        {
            // Reads the master record by SearchGUID, not SourceID; an empty result leaves no
            // MasterDataSet table.
            DataSet masterData = masterDataDAL.GetMasterDataByGUID(SearchGUID);
            if (!DataSetUtil.IsEmpty(masterData))
            {
                AddTable(ds, masterData.Tables[0], "MasterDataSet");
            }


            if (inputMode == "主从模式")
            {
                LoadDetailData(ds, funCode, masterData);
            }
          
            // Content-relation tables are loaded only on this path, for every input mode.
            LoadDetailContentRelationData(ds, funCode, masterData);
        }

        /// <summary>
        /// Builds a one-row table holding four fixed values as LoginUserDataSet; it reads nothing
        /// from the caller or the instance.
        /// </summary>
        private static void LoadUserData(DataSet ds)
        {
            DataTable loginUserDataTable = new DataTable();
            loginUserDataTable.Columns.Add(new DataColumn("LoginUserID"));
            loginUserDataTable.Columns.Add(new DataColumn("LoginUserName"));
            loginUserDataTable.Columns.Add(new DataColumn("LoginUserDepartmentID"));
            loginUserDataTable.Columns.Add(new DataColumn("LoginUserDepartmentName"));
            DataRow loginUserDataRow = loginUserDataTable.NewRow();
            loginUserDataRow["LoginUserID"] = "Admin";
            loginUserDataRow["LoginUserName"] = "系统管理员";
            loginUserDataRow["LoginUserDepartmentID"] = "BM001";
            loginUserDataRow["LoginUserDepartmentName"] = "本公司";
            loginUserDataTable.Rows.Add(loginUserDataRow);
            AddTable(ds, loginUserDataTable, "LoginUserDataSet");
        }

        /// <summary>
        /// Reads the approval summary for the function and SourceID and turns its two XML columns
        /// into tables. Only the first summary row is used; each XML column is optional, and a
        /// DBNull value or a parsed set with no tables adds nothing.
        /// </summary>
        void LoadApproveSummaryData(DataSet ds, int funCode)
        {
            ReportServer_ApproveSummary summaryDal = new ReportServer_ApproveSummary();
            DataSet summaryDs = summaryDal.GetApproveSummaryData(funCode, _sourceID);
            if (!DataSetUtil.IsEmptyRows(summaryDs))
            {
                DataRow summaryDataRow = summaryDs.Tables[0].Rows[0];
                if (summaryDs.Tables[0].Columns.Contains("审签结果归并")
                    && summaryDataRow["审签结果归并"] != System.DBNull.Value)
                {
                    // The column holds an XML-serialized DataSet; only its first table is kept, as
                    // 审签结果归并信息.
                    DataSet ds2 = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(summaryDataRow["审签结果归并"].ToString());
                    if (!DataSetUtil.IsNullOrEmpty(ds2))
                    {
                        AddTable(ds, ds2.Tables[0], "审签结果归并信息");
                    }
                }
                if (summaryDs.Tables[0].Columns.Contains("审签结果摘要"))
                {
                    // Returning here simply ends the method, since this column is the last step.
                    if (summaryDataRow["审签结果摘要"] == System.DBNull.Value)
                    {
                        return;
                    }
                    DataSet ds2 = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(summaryDataRow["审签结果摘要"].ToString());
                    if (!DataSetUtil.IsNullOrEmpty(ds2))
                    {
                        AddTable(ds, ds2.Tables[0], "审签结果摘要信息");
                    }
                }

            }
        }

        /// <summary>
        /// 添加一个表对象到数据集
        /// </summary>
        /// <param name="ds">数据集对象</param>
        /// <param name="dt">表对象</param>
        /// <param name="tabName">存放的表名称</param>
        /// <returns>添加是否成功</returns>
        public static bool AddTable(DataSet ds, DataTable dt, string tabName)
        {
            // Copies dt into a new table named tabName rather than adding dt itself, since a
            // DataTable can belong to only one DataSet and dt still belongs to its source set.
            // Clone gives the same columns and constraints with no rows, and values are then
            // copied row by row. A null dt or a name already in ds leaves ds unchanged, so the
            // first table stored under a name is kept.
            bool isAdded = false;
            if (dt != null)
            {
                if (!ds.Tables.Contains(tabName))
                {
                    DataTable newTable = dt.Clone();
                    newTable.TableName = tabName;
                    foreach (DataRow dr in dt.Rows)
                    {
                        DataRow newRow = newTable.NewRow();
                        foreach (DataColumn column in dt.Columns)
                        {
                            if (dr.Table.Columns.Contains(column.ColumnName))
                            {
                                newRow[column.ColumnName] = dr[column.ColumnName];
                            }
                        }
                        newTable.Rows.Add(newRow);
                    }
                    ds.Tables.Add(newTable);
                }
                else
                    isAdded = false;
            }
            else
                isAdded = false;
            return isAdded;
        }

        /// <summary>
        /// Loads approval history for FunId and SourceID, adds its first table as
        /// EMShenPiHuiQianHistoryData, and returns the whole set, empty or not, so callers can
        /// build their workflow tables from it.
        /// </summary>
        private DataSet LoadShenPiHuiQianHistoryData(DataSet ds)
        {
            ReportService_WorkFlowDataSet wfDal = new ReportService_WorkFlowDataSet();
            wfDal.FunId = _funId;
            DataSet spHistoryDs = wfDal.GetPrepareShenPiHuiQianHistory(_sourceID);
            if (!DataSetUtil.IsEmpty(spHistoryDs))
            {
                AddTable(ds, spHistoryDs.Tables[0], "EMShenPiHuiQianHistoryData");
            }
            return spHistoryDs;
        }

        /// <summary>
        /// Builds EMExamineAndApproveData as one wide row: five columns per ordinary node and five
        /// per post of a countersign node, in configuration order. MergeTable walks the same nodes
        /// and posts in the same order and emits one row per column group, so copying its columns 1
        /// to 5 in sequence fills the row. Example: nodes 开始, 部门审核, 领导会签 with posts A and B, and 结束
        /// give 15 columns; the merged table has 3 rows, and index runs from 0 to 14.
        /// </summary>
        void LoadExamineAndApproveData(DataSet ds, DataSet ShenPiHuiQianHistoryDataDs)
        {
            DataTable examineAndApproveTable = new DataTable();

            ReportService_WorkFlowDataSet wfDAL = new ReportService_WorkFlowDataSet();
            // An empty configuration adds no table at all.
            DataSet WFConfigDS = wfDAL.GetWorkFlowByKeyValue(_fixedWFID);
            if (!DataSetUtil.IsEmptyRows(WFConfigDS))
            {
                foreach (DataRow row in WFConfigDS.Tables[0].Rows)
                {
                    string nodeName = row["节点名称"].ToString();
                    string checkWay = row["审批方式"].ToString();
                    //过滤开始节点和结束节点
                    if ((nodeName == "开始") || (nodeName == "结束"))
                    {
                        continue;
                    }
                    //for sign
                    if (checkWay == "会签")
                    {
                        // Countersign nodes get one group per post, named node|post, with empty
                        // entries dropped. Groups come from 审批岗位名称 while MergeTable's rows come
                        // from 审批岗位编号, so both lists must hold the same number of entries for the
                        // index to line up.
                        string[] nodes = row["审批岗位名称"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string post in nodes)
                        {
                            // Names must be unique across the table: a repeated node or node|post
                            // name makes Columns.Add throw on the duplicate column name.
                            AddColumnToDataTable(nodeName + "|" + post + "意见", typeof(string), 8000, examineAndApproveTable);
                            AddColumnToDataTable(nodeName + "|" + post + "结果", typeof(string), 200, examineAndApproveTable);
                            AddColumnToDataTable(nodeName + "|" + post + "审批会签人", typeof(string), 200, examineAndApproveTable);
                            AddColumnToDataTable(nodeName + "|" + post + "审批会签部门", typeof(string), 200, examineAndApproveTable);
                            // Time columns pass 0, so no MaxLength is set on them.
                            AddColumnToDataTable(nodeName + "|" + post + "时间", typeof(DateTime), 0, examineAndApproveTable);
                        }
                    }
                    else
                    {
                        AddColumnToDataTable(nodeName + "意见", typeof(string), 8000, examineAndApproveTable);
                        AddColumnToDataTable(nodeName + "结果", typeof(string), 200, examineAndApproveTable);
                        AddColumnToDataTable(nodeName + "审批会签人", typeof(string), 200, examineAndApproveTable);
                        AddColumnToDataTable(nodeName + "审批会签部门", typeof(string), 200, examineAndApproveTable);
                        AddColumnToDataTable(nodeName + "时间", typeof(DateTime), 0, examineAndApproveTable);
                    }
                }
                DataRow rowExamineAndApprove = examineAndApproveTable.NewRow();

                {
                    // With no history the table is still added, with its columns but no row.
                    if (!DataSetUtil.IsEmpty(ShenPiHuiQianHistoryDataDs))
                    {
                        DataTable mergedWFDataTable = MergeTable(ShenPiHuiQianHistoryDataDs.Tables[0], WFConfigDS);
                        int index = 0;
                        foreach (DataRow r in mergedWFDataTable.Rows)
                        {
                            for (int i = 1; i < 6; i++) //1,2,3,4,5 为 意见，结果，审批人，部门和提交时间数据
                            {

                                // Merged column 0 is the step number and is skipped; columns 1 to
                                // 5 follow the same order in which each group's columns were
                                // added.
                                rowExamineAndApprove[index] = r[i];
                                index++;
                            }

                        }
                        examineAndApproveTable.Rows.Add(rowExamineAndApprove);
                    }

                    AddTable(ds, examineAndApproveTable, "EMExamineAndApproveData");
                }
            }
            
        }

        /// <summary>
        /// 加载单据模板支路工作流的数据
        /// </summary>
        private void LoadBranchWorkFlowApproveData(DataSet ds, DataSet approveReocrd)
        {
            //记录为空判断
            if (DataSetUtil.IsEmptyRows(approveReocrd))
            {
                // With no approval records, the empty-schema table that LoadTemplate added earlier
                // stays in the set.
                return;
            }
            // Fills one row of BranchWorkFlowApproveData: for each node id/name pair it takes the
            // first approval record of that activity whose flow direction is 继续 or 终审同意, and
            // writes six columns prefixed with the node name.
            ReportService_WorkFlowDataSet wfDAL = new ReportService_WorkFlowDataSet();
            DataTable emptyDataTable = new DataTable();

            //添加数据表
            #region  添加数据表结构
            //定义支路工作流的节点编号集合和岗位名称集合
            if (string.IsNullOrEmpty(this.BranceReportNodeNameList))
            {
                // Same fallback as in LoadTemplate, so this method also works when called without
                // it.
                BranceReportNodeNameList = this.BranceReportPostNameList;
            }
            if (string.IsNullOrEmpty(this.BranceReportNodeIdList))
            {
                BranceReportNodeIdList = this.BranceReportPostIdList;
            }
            string nodeIdStr = BranceReportNodeIdList;
            string nodeNameStr = BranceReportNodeNameList;

            //初始化数据表
            emptyDataTable  = LoadWorkFlowTemplate(ds, nodeIdStr, nodeNameStr);
            #endregion

            // A null or column-less result means a node list was blank.
            if (emptyDataTable == null || emptyDataTable.Columns.Count <= 0)
            {
                return;
            }
            //填充数据
            #region 填充数据
            {
                // Split without dropping empty entries, so positions line up with the column
                // groups made in LoadWorkFlowTemplate; ids and names pair by position.
                string[] nodeNames = nodeNameStr.Split(',');
                string[] nodeIds = nodeIdStr.Split(',');

                // On a length mismatch the empty-schema table stays in place.
                if (nodeIds.Length != nodeNames.Length)
                {
                    return;
                }

                DataView approveRecordView = approveReocrd.Tables[0].DefaultView;
                DataRow approveDataRow = emptyDataTable.NewRow();
                // All posts are loaded once so each node's post id can be shown by name.
                DataSet postDS = (new PostDAL()).GetAllPostInfo();
                for (int i = 0; i < nodeNames.Length; i++)
                {
                    string nodeId = nodeIds[i];
                    string nodeName = nodeNames[i];
                    // Example: node id N2 gives the filter 活动编号='N2' and (流程走向='继续' or
                    // 流程走向='终审同意'); the view's first match supplies the values.
                    approveRecordView.RowFilter = "活动编号='" + nodeId + "' and (流程走向='继续' or 流程走向='终审同意')";
                    if (approveRecordView.Count > 0)
                    {
                        string postName = "";
                        try
                        {
                            // If no post has that id, indexing the empty Select result throws and
                            // the catch shows the raw post id instead.
                            postName = postDS.Tables[0].Select("岗位编号='" + approveRecordView[0]["岗位编号"].ToString() + "'")[0]["岗位名称"].ToString();
                        }
                        catch (Exception)
                        {
                            postName = approveRecordView[0]["岗位编号"].ToString();
                        }
                        approveDataRow[nodeName + "_审批岗位"] = postName;
                        approveDataRow[nodeName + "_审批意见"] = approveRecordView[0]["审批意见"].ToString();
                        approveDataRow[nodeName + "_审批结果"] = approveRecordView[0]["审批结果"].ToString();
                        approveDataRow[nodeName + "_审批人姓名"] = approveRecordView[0]["审批人姓名"].ToString();
                        approveDataRow[nodeName + "_审批部门名称"] = approveRecordView[0]["审批部门名称"].ToString();
                        approveDataRow[nodeName + "_审批时间"] =  approveRecordView[0]["审批时间"];
                    }

                }
                // Nodes without a matching record leave their columns null in this single row.
                emptyDataTable.Rows.Add(approveDataRow);
                //添加数据表
                ds.Tables.Remove("BranchWorkFlowApproveData");
                AddTable(ds, emptyDataTable, "BranchWorkFlowApproveData");
            }
            #endregion
        }


        /// <summary>
        /// 加载单据模板工作流的数据
        /// </summary>
        private DataTable LoadWorkFlowTemplate(DataSet ds, string nodeId, string nodeName)
        {
            // Builds an empty BranchWorkFlowApproveData schema with six columns per
            // comma-separated node name: five text columns and one DateTime time column. nodeId is
            // only checked for being blank. The table is put into ds when that name is free, and
            // it is returned whether or not ds took it.
            if (string.IsNullOrWhiteSpace(nodeId) || string.IsNullOrWhiteSpace(nodeName))
            {
                return null;
            }

            string[] nodeNames = nodeName.Split(',');

            DataTable table = new DataTable("BranchWorkFlowTemplate");
            // A repeated name makes Columns.Add throw because the column names would repeat.
            foreach(string nName in nodeNames )
            {
                DataColumn colPost = new DataColumn(nName+"_审批岗位",typeof(string));
                DataColumn colYiJian = new DataColumn(nName+"_审批意见", typeof(string));
                DataColumn colZhuangTai = new DataColumn(nName+"_审批结果", typeof(string));
                DataColumn colUser = new DataColumn(nName+"_审批人姓名", typeof(string));
                DataColumn colDept = new DataColumn(nName+"_审批部门名称", typeof(string));
                DataColumn colSPTime = new DataColumn(nName + "_审批时间", typeof(DateTime));

                table.Columns.Add(colPost);
                table.Columns.Add(colYiJian);
                table.Columns.Add(colZhuangTai);
                table.Columns.Add(colUser);
                table.Columns.Add(colDept);
                table.Columns.Add(colSPTime);
            }

            AddTable(ds, table, "BranchWorkFlowApproveData");
            return table;
        }

        /// <summary>
        /// Lines the approval history up with the workflow configuration. It emits one output row
        /// per ordinary node and one per post of a countersign node, skipping 开始 and 结束, in
        /// configuration order, so LoadExamineAndApproveData can copy the rows by position. Missing
        /// approvals become rows with empty values so that every position stays filled.
        /// </summary>
        private DataTable MergeTable(DataTable ShenPiHuiQianHistoryDataDT, DataSet WFConfigDS)
        {
            // A null history returns null; the only caller calls this only when the history set is
            // not empty.
            if (ShenPiHuiQianHistoryDataDT == null)
            {
                return null;
            }
            DataTable dest = GeneratorTableStruct();
            foreach (DataRow wfRow in WFConfigDS.Tables[0].Rows)
            {
                string step = wfRow["节点名称"].ToString();
                string sType = wfRow["审批方式"].ToString();

                //过滤开始节点和结束节点
                if ((step == "开始") || (step == "结束"))
                {
                    continue;
                }
                // Convert.ToInt32 throws if the step number is DBNull or not numeric.
                int stepID = Convert.ToInt32(wfRow["流程步骤编号"]);

                // Field<int> and Field<DateTime> require the history's step column to be int and
                // its 提交时间 column DateTime; the newest submission comes first, so rows[0] is the
                // latest record for the step.
                List<DataRow> rows = (from r in ShenPiHuiQianHistoryDataDT.AsEnumerable()
                                      where r.Field<int>("流程步骤编号") == stepID
                                      orderby r.Field<DateTime>("提交时间") descending
                                      select r).ToList();
                // An ordinary step with no history still gets a row, copied from a blank history
                // row, so its column group keeps its place.
                if (rows.Count() < 1 && sType != "会签")
                {
                    DataRow re = ShenPiHuiQianHistoryDataDT.NewRow();
                    AddRow(dest, re);
                    continue;
                }
                if (sType == "会签")
                {

                    // Each post id of a countersign step takes its newest record, or a blank row
                    // when that post has no record.
                    foreach (string postID in wfRow["审批岗位编号"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        List<DataRow> postRows = (from r in rows
                                                  where r.Field<string>("岗位编号") == postID
                                                  select r).ToList();

                        if (postRows.Count < 1)
                        {
                            AddRow(dest, ShenPiHuiQianHistoryDataDT.NewRow());
                            continue;
                        }
                        AddRow(dest, postRows[0]);
                    }
                }
                else
                {
                    AddRow(dest, rows[0]);
                }
            }

            return dest;
        }

        /// <summary>
        /// Copies the six approval fields by name; the source row, including a blank NewRow of the
        /// history table, must have all six columns.
        /// </summary>
        private void AddRow(DataTable table, DataRow viewRow)
        {
            DataRow row = table.NewRow();

            row["流程步骤编号"] = viewRow["流程步骤编号"];
            row["审批意见"] = viewRow["审批意见"];
            row["审批结果"] = viewRow["审批结果"];
            row["审批人姓名"] = viewRow["审批人姓名"];
            row["审批部门名称"] = viewRow["审批部门名称"];
            row["审批时间"] = viewRow["审批时间"];
            table.Rows.Add(row);
        }

        /// <summary>
        /// Column order is significant, because LoadExamineAndApproveData reads positions 1 to 5 of
        /// this layout. Every column, the time included, is typed string.
        /// </summary>
        private DataTable GeneratorTableStruct()
        {
            DataTable table = new System.Data.DataTable()
            {
                Columns = {  {"流程步骤编号",typeof(string)},
                            {"审批意见",typeof(string)},
                            {"审批结果",typeof(string)},
                             {"审批人姓名",typeof(string)},
                            {"审批部门名称",typeof(string)},
                             {"审批时间",typeof(string)}}
            };
            return table;
        }




        /// <summary>
        /// A maxLen above zero sets MaxLength; zero leaves the column's default, unlimited length.
        /// Caption and name are the same text.
        /// </summary>
        private void AddColumnToDataTable(string colName, Type colType, int maxLen, DataTable dt)
        {
            DataColumn column = new DataColumn();
            column.DataType = colType;
            if (maxLen > 0)
            {
                column.MaxLength = maxLen;
            }
            column.Caption = colName;
            column.ColumnName = colName;
            dt.Columns.Add(column);
        }

        /// <summary>
        /// Reads tabName where keyFieldName equals SourceID; the returned set is passed on as the
        /// source of key values for detail and relation queries.
        /// </summary>
        private DataSet LoadMasterData(DataSet ds, string tabName, string keyFieldName)
        {
            DataSet masterData = masterDataDAL.GetTableDataByKeyField(tabName, keyFieldName, _sourceID);
            if (!DataSetUtil.IsEmpty(masterData))
            {
                AddTable(ds, masterData.Tables[0], "MasterDataSet");//表单主体字段值
            }
            return masterData;
        }

        /// <summary>
        /// Same key lookup as LoadMasterData but against the data view; the result goes only to the
        /// caller.
        /// </summary>
        private DataSet LoadSingleMasterViewData(DataSet ds, string ViewName, string keyFieldName)
        {
            DataSet masterData = masterDataDAL.GetTableDataByKeyField(ViewName, keyFieldName, _sourceID);
            return masterData;
        }

        /// <summary>
        /// For each detail table configured for the function, loads rows matching the master keys
        /// and links them to MasterDataSet by a DataRelation. The relation is added outside any
        /// try, so MasterDataSet must be present with the configured key column and matching types,
        /// or this step throws.
        /// </summary>
        private void LoadDetailData(DataSet ds, int funCode, DataSet MainDs)
        {
            ReportService_DetailDataSet detailDataSetDAL = new ReportService_DetailDataSet();
            DataSet detailDSConfig = detailDataSetDAL.GetSysModuleDetailConfig(funCode);
            if (!DataSetUtil.IsEmptyRows(detailDSConfig))
            {
                foreach (DataRow detailDSConfigRow in detailDSConfig.Tables[0].Rows)
                {
                    string detailDataTable = detailDSConfigRow["DetailTableName"].ToString();
                    DataSet detailDataDS = LoadDetailRelationData(ds, MainDs, detailDataTable, detailDSConfigRow["MasterTableKeyFieldName"].ToString(), detailDSConfigRow["DetailTableKeyFieldName"].ToString());
                    if (!DataSetUtil.IsEmpty(detailDataDS))
                    {
                        // The copy is named after the detail table itself, and the relation below
                        // looks it up by that name.
                        AddTable(ds, detailDataDS.Tables[0], detailDataTable);//表单明细数据集
                        ds.Relations.Add(ds.Tables["MasterDataSet"].Columns[detailDSConfigRow["MasterTableKeyFieldName"].ToString()], ds.Tables[detailDataTable].Columns[detailDSConfigRow["DetailTableKeyFieldName"].ToString()]);
                        //建立表单主体数据集和表单明细数据的对应关系
                    }
                }

            }
        }


        /// <summary>
        /// Collects the key field of every master row into one comma list and queries the detail
        /// table with it. Example: master keys A1 and A2 give A1,A2, and the trailing comma is then
        /// cut to leave A1,A2. The result is a clone of the query's schema filled row by row
        /// through DataSetUtil.AddRow.
        /// </summary>
        private DataSet LoadDetailRelationData(DataSet ds, DataSet MainDs,
                                               string detailtabName,
                                               string mainRelationFieldName,
                                               string detailRelationFieldName)
        {
            DataSet existDs = null;
            string keyFieldVlues = "";
            foreach (DataRow detailConfigRow in MainDs.Tables[0].Rows)
            {
                keyFieldVlues += detailConfigRow[mainRelationFieldName].ToString() + ",";
            }
            // Only a non-blank list is trimmed; with no master rows the empty string is passed
            // through.
            if (!string.IsNullOrWhiteSpace(keyFieldVlues))
            {
                keyFieldVlues = keyFieldVlues.Substring(0, keyFieldVlues.Length - 1);
            }
            DataSet NewDs = masterDataDAL.GetDetailTableDataByKeyField(detailtabName, detailRelationFieldName, keyFieldVlues);

            if (existDs == null)
            {
                existDs = NewDs.Clone();
            }
            if (!DataSetUtil.IsEmptyRows(NewDs))
            {
                foreach (DataRow dr in NewDs.Tables[0].Rows)
                {
                    DataSetUtil.AddRow(existDs, dr);
                }
            }
            return existDs;
        }

        /// <summary>
        /// Loads the content-relation views, one per configuration row, as 明细关联_ plus the function
        /// name. When rows were found, each is related to MasterDataSet.
        /// </summary>
        private void LoadDetailContentRelationData(DataSet ds, int funCode, DataSet MainDs)
        {
            ReportService_RelationDataSet relationDataSetDAL = new ReportService_RelationDataSet();
            DataSet contentDSConfig = relationDataSetDAL.GetContentRelationConfig(funCode);
            if (!DataSetUtil.IsEmptyRows(contentDSConfig))
            {

                // The counter advances for every configuration row, so each relation name built
                // from the master field and this counter stays distinct even when two rows use the
                // same field.
                int i = 0;
                foreach (DataRow detailConfigRow in contentDSConfig.Tables[0].Rows)
                {

                    string mainRelationFieldName = detailConfigRow["主功能关联字段名称"].ToString();
                    string contentRelationFieldName = detailConfigRow["关联字段名称"].ToString();
                    DataSet contentDataDS = LoadDetailRelationData(ds, MainDs, detailConfigRow["数据视图名称"].ToString(), mainRelationFieldName, contentRelationFieldName);
                    if (!DataSetUtil.IsEmpty(contentDataDS))
                    {
                        AddTable(ds, contentDataDS.Tables[0], "明细关联_" + detailConfigRow["功能名称"].ToString());//解挂关联数据集
                        if (!DataSetUtil.IsEmptyRows(contentDataDS))
                        {
                            string relationName = "明细关联_" + mainRelationFieldName + i.ToString();
                            try
                            {
                                // A failed relation is left out, and that data set is kept without
                                // a link. Only a relation that was added is removed.
                                ds.Relations.Add(relationName, ds.Tables["MasterDataSet"].Columns[mainRelationFieldName], ds.Tables["明细关联_" + detailConfigRow["功能名称"].ToString()].Columns[contentRelationFieldName]);
                                //主从表建立连接
                            }
                            catch (Exception)
                            {
                                if (ds.Relations.Contains(relationName))
                                {
                                    ds.Relations.Remove(relationName);
                                }

                            }
                        }

                    }
                    i++;
                }

            }
        }


        /// <summary>
        /// Loads the strong-relation views as 强关联_ and the GetDispRelationConfig views as 弱关联_,
        /// each suffixed with the function name. Both use the master keys as the detail loader
        /// does, but add no DataRelation.
        /// </summary>
        private void LoadSuzerainRelationDataAndDisRelationData(DataSet ds, int funCode, DataSet MainDs)
        {
            ReportService_RelationDataSet relationDataSetDAL = new ReportService_RelationDataSet();
            DataSet suzerainDSConfig = relationDataSetDAL.GetSuzerainRelationConfig(funCode);
            if (!DataSetUtil.IsEmptyRows(suzerainDSConfig))
            {
                foreach (DataRow suzerainConfigRow in suzerainDSConfig.Tables[0].Rows)
                {
                    string mainRelationFieldName = suzerainConfigRow["SuzerainRelationFieldName"].ToString();
                    string detailRelationFieldName = suzerainConfigRow["DependencyRelationFieldName"].ToString();
                    DataSet suzerainDataDS = LoadDetailRelationData(ds, MainDs, suzerainConfigRow["数据视图名称"].ToString(), mainRelationFieldName, detailRelationFieldName);
                    if (!DataSetUtil.IsEmpty(suzerainDataDS))
                    {
                        AddTable(ds, suzerainDataDS.Tables[0], "强关联_" + suzerainConfigRow["功能名称"].ToString());//强关联数据集
                    }
                }
            }
            DataSet disRelationConfig = relationDataSetDAL.GetDispRelationConfig(funCode);
            if (!DataSetUtil.IsEmptyRows(disRelationConfig))
            {
                foreach (DataRow disRelationRow in disRelationConfig.Tables[0].Rows)
                {
                    string mainRelationFieldName = disRelationRow["MainRelationFieldName"].ToString();
                    string detailRelationFieldName = disRelationRow["RelationFieldName"].ToString();
                    DataSet disDataDS = LoadDetailRelationData(ds, MainDs, disRelationRow["数据视图名称"].ToString(), mainRelationFieldName, detailRelationFieldName);
                    if (!DataSetUtil.IsEmpty(disDataDS))
                    {
                        AddTable(ds, disDataDS.Tables[0], "弱关联_" + disRelationRow["功能名称"].ToString());//解挂关联数据集
                    }
                }
            }

        }


        /// <summary>
        /// 加载额外的附件数据
        /// </summary>
        /// <param name="ds"></param>
        private void LoadAppendData(DataSet ds)
        {
            // For each append data set configured for TemplateID, builds a condition text from
            // field pairs in SearchDataMapXml and optional AppendSearchXml conditions, then loads
            // the data set under AppendDSName. A failing query is logged with its text, and the
            // remaining data sets still load.
            TemplateAppendDSDAL appendDsDAL = new TemplateAppendDSDAL();
            DataSet appendDsConfig = appendDsDAL.GetTemplateAppendDSConfig(TemplateID);
            if (!DataSetUtil.IsNullOrEmpty(appendDsConfig))
            {
                foreach (DataRow rowConfig in appendDsConfig.Tables[0].Rows)
                {
                    string dsName = rowConfig["AppendDSName"].ToString();
                    DataSet dsAppend = new DataSet();
                    string strMapXml = rowConfig["SearchDataMapXml"].ToString();
                    string strAppendSearchXml = rowConfig["AppendSearchXml"].ToString();
                    string searchTableName = rowConfig["SearchTableName"].ToString();
                    string searchString = "";
                    XmlDocument xmlDocConfig = MinoLix.Util.Xml.XmlOperator.Load(strMapXml);
                    DataTable masterDT = ds.Tables["MasterDataSet"];
                    // Reads the items under the map document's second top-level node; each item's
                    // inner XML is wrapped in root so its SourceFieldName and DestFieldName can be
                    // read.
                    for (int i = 0; i < xmlDocConfig.ChildNodes[1].ChildNodes.Count; i++)
                    {
                        string itemXml = xmlDocConfig.ChildNodes[1].ChildNodes[i].InnerXml;
                        itemXml = "<root>" + itemXml + "</root>";
                        XmlDocument xmlDoc = MinoLix.Util.Xml.XmlOperator.Load(itemXml);
                        string mainFieldName = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "SourceFieldName");//主体数据表字段
                        string detailFieldName = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "DestFieldName");//额外附件数据字段
                        // Without a MasterDataSet table the value 1 is used; otherwise the value
                        // comes from the first master row with single quotes doubled.
                        string mainFieldValue = "1";
                        if (masterDT != null)
                        {
                            mainFieldValue = masterDT.Rows[0][mainFieldName].ToString().Replace("'", "''");
                        }
                        searchString = searchString + " " + detailFieldName + "='" + mainFieldValue + "' and";
                    }
                    // Example: two items give F1='x' and F2='y' and; TrimEnd strips trailing
                    // characters from the set a, n, d and space, leaving F1='x' and F2='y'.
                    searchString = searchString.TrimEnd(new char[] { 'a', 'n', 'd', ' ' });
                    if (!string.IsNullOrEmpty(strAppendSearchXml))
                    {
                        // Extra conditions from AppendSearchXml are joined after the mapped ones,
                        // which are wrapped in parentheses.
                        searchString = "( " + searchString + " ) and " + EMXmlConditionHelp.GetSearchStr(strAppendSearchXml);
                    }

                    searchString = searchString.TrimEnd(new char[] { 'a', 'n', 'd', ' ' });
                    try
                    {
                        dsAppend = appendDsDAL. GetAppendDS(searchTableName,searchString);//加载模板附加数据
                        // Only the first table of the result is copied, under the configured name.
                        AddTable(ds, dsAppend.Tables[0], dsName);
                    }
                    catch (Exception ex)
                    {
                        ErrLogger.Error(ex);
                        ErrLogger.Error("附件自定义数据失败！查询语句为:" + searchString);
                    }

                }
            }
        }

    }
}
