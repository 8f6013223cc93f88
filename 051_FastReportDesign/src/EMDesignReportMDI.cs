/*
 * Lets a user pick a functional module from a tree grouped by menu name, shows that module's data
 * view in a grid, and opens report-template or workflow dialogs for the selected grid row. On
 * load, the module list is read once into SysModuleListDs and turned into the tree. Selecting a
 * function node calls BindGridViewData, which stores currentFunID, sysModuleListDRow and
 * keyFieldName, fills the grid and enables the buttons. Each button handler then reads those
 * shared fields plus the key-column value of the grid's first selected row, so a module must be
 * bound before any button is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.EMFastReportDataLib.BLL;
using FastReport;
using MinoLix.DataBaseClient.DatabaseClientMSSQL;

namespace FastReportDesign
{
    public partial class EMDesignReportMDI : Form
    {
        /// <summary>
        /// Name of the grid column whose value in the selected row is passed on as the source ID;
        /// it stays empty until a module is bound.
        /// </summary>
        private string keyFieldName;
        DataRow sysModuleListDRow;//当前模块主表数据行
        int currentFunID;
        public DataSet SysModuleListDs;//功能模块列表数据集
        public EMDesignReportMDI()
        {
            // The database client is configured before the form exists, so it is ready when Load
            // runs LoadFunTree and queries data.
            EnterpriseClient.DatabaseClientFactory.SetupDatabaseClient();
            keyFieldName = "";
            InitializeComponent();
        }

        #region 窗体装载加载功能树和设计页面
        private void EMDesignReport_Load(object sender, EventArgs e)
        {
            //load funTree
            LoadFunTree();
        }
        #endregion

        #region 加载功能树
        private void LoadFunTree()
        {
            DAL.SysModuleListDataDAL oSysModuleListDataDAL = new DAL.SysModuleListDataDAL();
            DataSet ds = oSysModuleListDataDAL.GetSysModuleListData();
            SysModuleListDs = ds;
            //fun菜单
            List<string> listHeader = (from dr in ds.Tables[0].AsEnumerable()
                                       select dr["菜单名称"].ToString()).Distinct().ToList<string>();

            // i is the index of the top-level node just added for hName; this only holds because
            // the tree has no nodes before this loop and headers are appended in listHeader order.
            int i = 0;
            foreach (string hName in listHeader)
            {
                funTree.Nodes.Add(hName);
                // Single quotes are doubled so a menu name containing one stays a valid filter
                // literal, for example A'B becomes 'A''B'.
                DataRow[] rows = ds.Tables[0].Select("菜单名称='" + hName.Replace("'", "''") + "'");
                foreach (DataRow dr in rows)
                {
                    TreeNode tn = new TreeNode();
                    // The function number is kept as text in Tag; AfterSelect parses it back to an
                    // int, while menu header nodes have no Tag and are ignored.
                    tn.Tag = dr["功能编号"].ToString();
                    tn.Text = dr["功能名称"].ToString();
                    funTree.Nodes[i].Nodes.Add(tn);
                }
                i++;
            }
        }
        #endregion


        private void funTree_Click(object sender, EventArgs e)
        {
        }
        #region 加载功能模块数据
        private void BindGridViewData(int funId)
        {
            // If no row matches, currentFunID is still updated but the grid, stored row, key field
            // and buttons keep their values from the previous module.
            DataRow[] drs = SysModuleListDs.Tables[0].Select("功能编号='" + funId + "'");
            currentFunID = funId;
            if (drs.Length > 0)
            {
                sysModuleListDRow = drs[0];
                DAL.DataGridViewDAL oDataGridViewDAL = new DAL.DataGridViewDAL();
                    keyFieldName = drs[0]["关键字段名称"].ToString();
                    DataSet ds = oDataGridViewDAL.GetGridDataByFunTable(drs[0]["数据视图名称"].ToString());
                    this.FunGrid.DataSource = ds.Tables[0];

                    // With rows present and an execution mode of exactly "录入数据", all four buttons
                    // are enabled; with rows present and any other mode, only the grid button is;
                    // with no rows, all are disabled.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (drs[0]["执行模式"].ToString() == "录入数据")
                        {
                            btn_Bill.Enabled = true;
                            btn_fixWorkFlow.Enabled = true;
                            btn_freeWorkFlow.Enabled = true;
                        }
                        else
                        {
                            btn_Bill.Enabled = false;
                            btn_fixWorkFlow.Enabled = false;
                            btn_freeWorkFlow.Enabled = false;
                        }
                        btn_Grid.Enabled = true;
                    }
                    else
                    {
                        btn_Bill.Enabled = false;
                        btn_fixWorkFlow.Enabled = false;
                        btn_freeWorkFlow.Enabled = false;
                        btn_Grid.Enabled = false;
                    }
            }
        }
        #endregion

        private void funTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Returns early for no selection or a menu header node, whose Tag is null.
            if (((TreeView)sender).SelectedNode == null)
            {
                return;
            }
            if (((TreeView)sender).SelectedNode.Tag == null)
            {
                return;
            }
            int funId = Int32.Parse(((TreeView)sender).SelectedNode.Tag.ToString());
            BindGridViewData(funId);
        }

        private void btn_Grid_Click(object sender, EventArgs e)
        {
            // The grid report uses the MainControl type and a search GUID obtained from the
            // session creator for the current function in Normal mode.
            SelReportTemplate oSelReportBillTemplate = new SelReportTemplate(EMReportType.ReportType.MainControl);
            oSelReportBillTemplate.FunId = currentFunID;
            oSelReportBillTemplate.SourceID = this.FunGrid.SelectedRows[0].Cells[keyFieldName].Value.ToString();
            oSelReportBillTemplate.SysModuleListDRow = sysModuleListDRow;
            oSelReportBillTemplate.ReportType = EMReportType.ReportType.MainControl;
            EMSessionCreatorFastReport sc = new EMSessionCreatorFastReport();
            sc.FunCode = currentFunID;
            oSelReportBillTemplate.SearchGUID = sc.GetSearchGUID(EMSessionCreatorFastReport.ExecMode.Normal);
            oSelReportBillTemplate.ShowDialog();
        }
        
        private void btn_Bill_Click(object sender, EventArgs e)
        {
            // Same setup as the grid report, except the type is SingleRecord and no search GUID is
            // passed.
            SelReportTemplate oSelReportBillTemplate = new SelReportTemplate(EMReportType.ReportType.MainControl);
            oSelReportBillTemplate.FunId = currentFunID;
            oSelReportBillTemplate.SourceID = this.FunGrid.SelectedRows[0].Cells[keyFieldName].Value.ToString();
            oSelReportBillTemplate.SysModuleListDRow = sysModuleListDRow;
            oSelReportBillTemplate.ReportType = EMReportType.ReportType.SingleRecord;
            oSelReportBillTemplate.SearchGUID = "";

            oSelReportBillTemplate.ShowDialog();
        }

        private void btn_freeWorkFlow_Click(object sender, EventArgs e)
        {
            string strReportID = this.FunGrid.SelectedRows[0].Cells[keyFieldName].Value.ToString();
            // The free-workflow template can only be designed if approval history exists for this
            // record and function; otherwise the user is told so and no dialog opens.
            DataSet dsShenPiHuiQian = new ReportService_DataOperate().GetPrepareShenPiHuiQianHistory(strReportID, this.currentFunID);
            if (DataSetUtil.IsEmptyRows(dsShenPiHuiQian))
            {
                MessageBox.Show("没有执行自由流程,不能设计自由流报表！");
                return ;
            }
            else
            {
                SelReportTemplate oSelReportBillTemplate = new SelReportTemplate(EMReportType.ReportType.MainControl);
                oSelReportBillTemplate.FunId = currentFunID;
                oSelReportBillTemplate.SourceID = strReportID;
                oSelReportBillTemplate.SysModuleListDRow = sysModuleListDRow;
                oSelReportBillTemplate.ReportType = EMReportType.ReportType.FreeWorkFlowRecord;
                oSelReportBillTemplate.SearchGUID = "";

                oSelReportBillTemplate.ShowDialog();
            }
        }

        private void btn_fixWorkFlow_Click(object sender, EventArgs e)
        {
            // The fixed-workflow button opens a separate dialog rather than the template selector,
            // passing the same record, module row and function.
            ChangeFixedWF oChangeFixedWF = new ChangeFixedWF();
            oChangeFixedWF.SourceID = this.FunGrid.SelectedRows[0].Cells[keyFieldName].Value.ToString();
            oChangeFixedWF.SysModuleListDRow = sysModuleListDRow;
            oChangeFixedWF.FunID = currentFunID;
            oChangeFixedWF.ShowDialog();
        }
        private DataSet ReportDataSet(EMReportType.ReportType oReportType)
        {
            // Builds a data-operation object from the same record, module row and function as the
            // buttons, with no search GUID, and returns the dataset it loads for the given report
            // type.
            ReportService_DataOperate oReportService_DataOperate = new ReportService_DataOperate();
            oReportService_DataOperate.FunId = currentFunID;
            oReportService_DataOperate.SourceID = this.FunGrid.SelectedRows[0].Cells[keyFieldName].Value.ToString();
            oReportService_DataOperate.SysModuleListDRow = sysModuleListDRow;
            oReportService_DataOperate.ReportType = oReportType;
            oReportService_DataOperate.SearchGUID = "";
            return oReportService_DataOperate.LoadReportDataSet();
        }

        private void btn_BranchWorkFlow_Click(object sender, EventArgs e)
        {
            // Opens the workflow selection dialog for the selected record with the current module
            // row and function.
            Frm_SelectWorkFlow SelectWorkFlow = new Frm_SelectWorkFlow();
            SelectWorkFlow.SourceID = this.FunGrid.SelectedRows[0].Cells[keyFieldName].Value.ToString();
            SelectWorkFlow.SysModuleListDRow = sysModuleListDRow;
            SelectWorkFlow.FunID = currentFunID;
            SelectWorkFlow.ShowDialog();
        }        
    }
}
