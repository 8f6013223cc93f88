/*
 * Renders a FastReport template for a module record. On the first load it reads the request
 * parameters and looks up the module's configuration row. It then builds the report DataSet and
 * registers it with a FastReport.Report. Next it writes the stored template bytes to a .frx file
 * under TempFiles and points the WebReport control at that file. The calls must run in order:
 * GetReportType and the module row lookup feed RegisterData, and RegisterData must fill FReport
 * before it is handed to WebReport. Any exception is logged and the page output is replaced by a
 * general message.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using FlexCel.Core;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.CommonService;
using MinoLix.DalraNix;
using MinoLix.EMFastReportDataLib.BLL;
using static MinoLix.EMFastReportDataLib.BLL.EMReportType;
using MinoLix.Util.DS;

public partial class WebPage_FastReport_DotNetFastReportPage
    : EMSessionPage
{
    /// <summary>
    /// Receives the report data in RegisterData and is later handed to WebReport, so it must be
    /// filled before Prepare runs.
    /// </summary>
    private FastReport.Report FReport = new FastReport.Report();

    private DataSet _reportDataSet = new DataSet();

    /// <summary>
    /// These fields are set from request parameters in Page_Load and then copied into the data
    /// service by ReportDataSet.
    /// </summary>
    private int _funId = 0;
    private string _sourceID = "";
    private DataRow _SysModuleListDRow = null;

    private string _searchGUID = "";
    private string _fixedWFID = "";

    /// <summary>
    /// Set only by GetReportType; an unmatched type string leaves it at the enum's default value.
    /// </summary>
    private ReportType _reportType;
    private string TemplateID = "";
    private string TempMode = "";

    /// <summary>
    /// 页面初始化的数据加载过程
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e); //界面验证合法
        string strTemplatePath = "";
        try
        {
            if (!Page.IsPostBack)
            {
                // Any parse failure here is caught below, logged, and a general error message is
                // written to the response.
                _funId = int.Parse(XmlParam.GetParamValue("FunId"));
                _sourceID = XmlParam.GetParamValue("SourceID");
                _fixedWFID = XmlParam.GetParamValue("FixedWFID");
                // The page's own GUID serves as the search GUID passed to the data service.
                _searchGUID = GUID;
                string type = XmlParam.GetParamValue("ReportType");
                TemplateID = XmlParam.GetParamValue("TemplateID");
                // TempMode is URL-decoded here and later passed to the service as PageMode.
                TempMode = HttpUtility.UrlDecode(XmlParam.GetParamValue("TempMode"));
                // Must run before RegisterData, because ReportDataSet reads _reportType to decide
                // whether branch workflow settings are loaded.
                GetReportType(type);

                // This member is reached through its type rather than an instance, so the
                // assignment is a static setting shared by every request in the application
                // domain.
                FRDataAccessType.currentAccessType = FRDataAccessEnumType.ServerType;
                SysModuleListBiz bizModuleList = new SysModuleListBiz();
                DataSet set2 = bizModuleList.GetSysModuleListData(_funId);
                // With no module row the method returns quietly, and the page renders without a
                // prepared report.
                if (DataSetUtil.IsEmptyRows(set2))
                {
                    return;
                }
                // Only the first row of the module list is used.
                _SysModuleListDRow = set2.Tables[0].Rows[0];

                RegisterData();

                string appPath = HttpRuntime.AppDomainAppPath;
                // Hyphens are stripped from the template ID; for example, an ID of "ab-12" gives
                // the file name "Frx_ab12.frx".
                string fileName = "Frx_" + TemplateID.Replace("-", "");

                // GetFullPath turns both paths into absolute form with the relative segments
                // resolved, so the prefix check below compares like with like.
                string templateFolder = System.IO.Path.GetFullPath(appPath + "TempFiles\\");
                strTemplatePath = System.IO.Path.GetFullPath(templateFolder + fileName + ".frx");
                // If the combined name resolves to a location outside the TempFiles folder,
                // nothing is written and no report is prepared.
                if (!strTemplatePath.StartsWith(templateFolder, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }

                EMFastReportBLL emFastReport = new EMFastReportBLL();
                // The template bytes are fetched before the old file is touched, so a failed fetch
                // leaves any earlier file in place.
                byte[] bytes = emFastReport.GetReportTemplateStream(TemplateID); 
                // Any file left by an earlier request is removed, so the file on disk holds the
                // bytes just fetched.
                if (System.IO.File.Exists(strTemplatePath))
                {
                    System.IO.File.Delete(strTemplatePath);
                }
                System.IO.File.WriteAllBytes(strTemplatePath, bytes);

                WebReport.ReportFile = strTemplatePath;
                WebReport.Report = FReport;
                // Prepare runs only after the template path and the report that already holds the
                // registered data are both assigned.
                WebReport.Prepare();


            }
        }
        catch (Exception ex)
        {
            this.Logger.Error(ex);
            // Clearing the controls leaves a general error message as the only page output.
            this.Controls.Clear();
            Response.Write("An error occurred while loading the report.");
        }
    }

    /// <summary>
    /// Maps the five known type names with an exact, case-sensitive match. Any other value,
    /// including null, falls to the default branch and leaves _reportType as it was.
    /// </summary>
    private void GetReportType(string type)
    {
        switch (type)
        {
            case "MainControl":
                _reportType = ReportType.MainControl;
                break;
            case "SingleRecord":
                _reportType = ReportType.SingleRecord;
                break;
            case "FreeWorkFlowRecord":
                _reportType = ReportType.FreeWorkFlowRecord;
                break;
            case "FixedWorkFlow":
                _reportType = ReportType.FixedWorkFlow;
                break;
            case "BranchWorkFlow":
                _reportType = ReportType.BranchWorkFlow;
                break;
            default:
                break; 
        }
    }

    /// <summary>
    /// Copies the page state into the data service and returns the DataSet it loads. For branch
    /// workflow reports it also reads the post ID and name lists from the template configuration.
    /// </summary>
    private DataSet ReportDataSet()
    {
        ReportService_DataOperate DOService = new ReportService_DataOperate();
        DOService.FunId = _funId;
        DOService.SourceID = _sourceID;
        DOService.SysModuleListDRow = _SysModuleListDRow;
        DOService.ReportType = _reportType;
        DOService.SearchGUID = _searchGUID;
        DOService.FixedWFID = _fixedWFID;
        DOService.PageMode = TempMode;

        if (_reportType == ReportType.BranchWorkFlow)
        {
            try
            {
                EMFastReportBLL emFrBll = new EMFastReportBLL();
                DataSet dsConfig = emFrBll.GetReportTemplateConfig(TemplateID);
                if (!DataSetUtil.IsNullOrEmpty(dsConfig) && !DataSetUtil.IsEmptyRows(dsConfig))
                {
                    // Only the first configuration row is read, and a DBNull column becomes an
                    // empty string.
                    DOService.BranceReportPostIdList = dsConfig.Tables[0].Rows[0]["工作流岗位编号列表"] == DBNull.Value ? "" : dsConfig.Tables[0].Rows[0]["工作流岗位编号列表"].ToString();
                    DOService.BranceReportPostNameList = dsConfig.Tables[0].Rows[0]["工作流岗位名称列表"] == DBNull.Value ? "" : dsConfig.Tables[0].Rows[0]["工作流岗位名称列表"].ToString();
                }
            }
            catch (Exception exc)
            {
                // A failure while reading the branch configuration is only logged; the data set is
                // still loaded, just without the branch lists.
                NLog.LogManager.GetCurrentClassLogger().Error(exc);
            }
        }

        return DOService.LoadReportDataSet();
    }

    /// <summary>
    /// Loads the report data and fills the login-user table. It then registers the whole set with
    /// FReport under the name EMContract.
    /// </summary>
    private void RegisterData()
    {
        _reportDataSet = ReportDataSet();

        #region 加入当前登录人信息数据

        string XmlResult = "";
        string XmlSchema = "";
        CalnoTro service = new CalnoTro();
        // The current user's details come back as XML and are used only if the call reports
        // success.
        if (service.GetViewDataXml(104, EMSessionBaseInfo.CurrentUserID, out XmlResult, out XmlSchema) == true)
        {
            DataSet currentLoginUserDs = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(XmlResult);

            // The first row of the returned XML data set supplies the user's name and department
            // name.
            DataRow dr1 = currentLoginUserDs.Tables[0].Rows[0];

            // The report data set must already contain a LoginUserDataSet table with these four
            // columns.
            DataRow drNew = _reportDataSet.Tables["LoginUserDataSet"].NewRow();
            drNew["LoginUserID"] = EMSessionBaseInfo.CurrentUserID;//员工编号
            drNew["LoginUserName"] = dr1["姓名"];//姓名
            drNew["LoginUserDepartmentID"] = EMSessionBaseInfo.DepartmentID;//部门编号
            drNew["LoginUserDepartmentName"] = dr1["部门名称"];//部门名称
            // Existing rows are cleared so the table holds exactly one row, the current user.
            _reportDataSet.Tables["LoginUserDataSet"].Rows.Clear();
            _reportDataSet.Tables["LoginUserDataSet"].Rows.Add(drNew);

        }

        #endregion
        FReport.RegisterData(_reportDataSet, "EMContract");
    }

    /// <summary>
    /// Copies a table into ds under a new name. It clones the schema, renames the clone, copies
    /// each row value by value, and then adds the clone. A null table adds nothing. A name that
    /// already exists in ds makes Tables.Add throw.
    /// </summary>
    private bool AddTable(DataSet ds, DataTable dt, string tabName)
    {
        bool ok = false;

        if (dt != null)
        {
            DataTable tmpDt = dt.Clone();
            tmpDt.TableName = tabName;
            foreach (DataRow dr in dt.Rows)
            {
                DataRow tmpDr = tmpDt.NewRow();
                foreach (DataColumn dc in dt.Columns)
                {
                    if (dr.Table.Columns.Contains(dc.ColumnName))
                    {
                        tmpDr[dc.ColumnName] = dr[dc.ColumnName];
                    }
                }
                tmpDt.Rows.Add(tmpDr);
            }

            ds.Tables.Add(tmpDt);

        }
        else
        {
            ok = false;
        }

        return ok;
    }
}
