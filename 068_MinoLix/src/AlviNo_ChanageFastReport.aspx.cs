/*
 * Shows a picker of report templates for one function. On first load it looks the function up in
 * the application data cache, fills the output-type list, localizes the captions, and then fetches
 * the template list and renders it in a grid it builds itself. Page_Load must read the query
 * parameters before BindData runs, because BindData filters workflow templates by strFlowCode and
 * strReportMode. ASPxGridViewColumnCaption rewrites the column captions on the same DataSet before
 * that DataSet becomes the grid's source.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using EMDataCache;
using MilaVan;
using MinoLix.EMData;
using MinoLix.Util.DS;

public partial class AlviNo_ChanageFastReport : EMSessionPage
{
    /// <summary>
    /// Filled by language entry 637. The label uses the local of the same name in
    /// InitializationLanguage, not this field.
    /// </summary>
    public string titleText;
    public string closeText = "关闭";
    public string closeTitle = "关闭";
    public string reportTemplateList = "报表模表列表";
    public string strFlowCode = "";
    public string strSourceID = "";
    public string strReportMode = "";
    public string strFunCode = "";
    public string strGUID = "";
    public string Opencaption = "打开";
    public string Opentitle;
    public string strRemind;
    public string strExecuteModule;
    public string inputFunCode;
    public string defaultFunCode;
    public string strCenterFunName;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // These are read on every request, postbacks included, so the fields are set even when the
        // first-load block below is skipped.
        strGUID = GUID;
        strReportMode = XmlParam.GetParamValue("ReportKind");
        strFunCode = XmlParam.GetParamValue("FunCode");
        strSourceID = XmlParam.GetParamValue("SourceID");
        strFlowCode = XmlParam.GetParamValue("FlowCode");
       
        if (!Page.IsPostBack)
        {
            EMClientDataCache databaseContainer = new EMClientDataCache();
            databaseContainer.DataCacheContainer = Application;
            // int.Parse throws when FunCode is missing or not a number, and S is used without a
            // null check, so FunCode must name a function that exists in the cached SysModuleList.
            MinoLix.EMData.SysModuleList S = databaseContainer.SysModuleList.FindFirst("FunctionID", int.Parse(strFunCode));
            strExecuteModule = S.ExecuteMode;
            // strFunCode is taken from the cached module here, replacing the raw parameter text.
            strFunCode = S.FunctionID.ToString();
            // In the "管理中心" mode input goes to the module's InputFunctionID, and any other mode
            // reuses the module's own ID. For example, FunctionID 12 with InputFunctionID 30 gives
            // 30 in that mode and 12 otherwise.
            inputFunCode = S.ExecuteMode.Equals("管理中心") ? S.InputFunctionID.ToString() : strFunCode;
            defaultFunCode = strFunCode;
            txtKeyFieldName.Value = S.KeyFieldName;
            if (S.ExecuteMode.Equals("管理中心"))
            {
                strCenterFunName = S.FunctionName;
            }
            // The list is cleared first so that it holds only the options added below.
            sel_OutFileType.Items.Clear();

            HttpBrowserCapabilities myBrowserCaps = Request.Browser;
            // The "Report" option is offered only to browsers reported as IE. PDF and HTML are
            // added for every browser, so non-IE clients see two options.
            if (myBrowserCaps.Browser == "IE")
            {
                sel_OutFileType.Items.Add(new ListItem("报表", "Report"));
            }
            sel_OutFileType.Items.Add(new ListItem("输出PDF", "PDF"));
            sel_OutFileType.Items.Add(new ListItem("输出HTML", "HTML"));

            // Captions are localized before BindData builds the grid.
            this.InitializationLanguage();

            this.BindData();
        }
    }
    /// <summary>
    /// 初始化界面语言
    /// </summary>
    protected void InitializationLanguage()
    {
        // This local shadows the titleText field. Entry 637 fills the field, entry 638 fills this
        // local for the label, and strTitle collects titles that are never used.
        string titleText = "模板名称";
        string strTitle = "";

        this.GetEMLanguageRef(637, ref this.titleText, ref strTitle);
        this.GetEMLanguageRef(638, ref titleText, ref strTitle);
        lab_Title.Text = titleText;//模板名称

        this.GetEMLanguageRef(639, ref this.Opencaption, ref this.Opentitle);
        this.GetEMLanguageRef(124, ref this.closeText, ref this.closeTitle);
        this.GetEMLanguageRef(932, ref this.reportTemplateList, ref strTitle);

        this.GetEMLanguageRef(1592, ref this.strRemind, ref this.strRemind);
    }
    /// <summary>
    /// 绑定报表模板数据
    /// </summary>
    private void BindData()
    {
        string GetXml = "";
        EMFastReportBLL fastReportBLL = new EMFastReportBLL();
        string operateInfo = "";
        // Requests the templates for the current module, position and report kind as XML. On
        // failure, operateInfo carries the message shown to the user.
        bool GetDataSucess = fastReportBLL.GetAssRptTemplateData(EMModuleInfo.FunCode, false, EMSessionBaseInfo.PositionID,
            strReportMode, out GetXml, out operateInfo);
        if (!GetDataSucess)
        {
            MinoLix.Javascript.JavaScriptAdapter adapter = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
            adapter.Initiator = Response;
            adapter.Alert(operateInfo);
            // Returns before any grid is built, so the grid panel stays empty.
            return;
        }
        DataSet dsCfg = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(GetXml);
        // Filtering runs only when there are rows; an empty set reaches the grid unchanged.
        if (!(DataSetUtil.IsEmptyRows(dsCfg)))
        {
            if (strReportMode == "FixedWorkFlow" || strReportMode == "BranchWorkFlow")//如果是工作流单据类型
            {
                // Keeps the templates whose page name equals the flow code, plus every template of
                // type FreeWorkFlowRecord. For example, with FlowCode "F1" the rows for page "F1"
                // and all FreeWorkFlowRecord rows remain.
                DataRow[] drs = dsCfg.Tables[0].Select("页面名称='" + strFlowCode + "' or 类型='FreeWorkFlowRecord'");//工作流自由报表类型也需要包括进去
                // The copy keeps the schema. Clearing its rows and re-adding the matches gives a
                // set with the same columns but only the filtered rows.
                DataSet dsNew = dsCfg.Copy();
                dsNew.Tables[0].Rows.Clear();
                foreach (DataRow dr in drs)
                {
                    DataSetUtil.AddRow(dsNew, dr);
                }
                dsCfg = dsNew;
            }
        }
        EMGrid grid = new EMGrid();
        grid.ID = "ReportGrid";
        grid.ClientInstanceName = "ReportGrid";
        // Captions are set on dsCfg before it becomes the grid's source.
        ASPxGridViewColumnCaption(dsCfg);
        grid.SourceData = dsCfg;
        grid.Width = 550;
        grid.ContentHeight = 310;
        grid.IsEditGrid = false;
        grid.IsAppendDbClick = false;
        grid.ZebraCrossing = true;
        grid.KeyFieldName = "编号";

        grid.ControlHeadStyleSet["模板名称"].Width = 400;

        ControlStyleSet set = new ControlStyleSet();
        ControlStyle control = new ControlStyle();
        control.Visible = false;

        // The six listed columns share one ControlStyle with Visible set to false, so all of them
        // are hidden, including the key column 编号.
        set.Add("编号",control);
        set.Add("序号", control);
        set.Add("审核标志", control);
        set.Add("页面名称", control);
        set.Add("出现场合", control);
        set.Add("类型", control);
        grid.ControlHeadStyleSet = set;
        grid.Create();


        // The grid is given the page's ClientScript before its scroll script is registered. Its
        // script block is keyed by a fresh GUID, so registrations never share a key.
        grid.ClientScript = ClientScript;
        grid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(),
            grid.GetEMGridJs(), true);
        div_gridPanel.Controls.Add(grid.FatherDiv);
    }

    protected void ASPxGridViewColumnCaption(DataSet ds)
    {

        MinoLix.EMReport.EMReportServer server=new MinoLix.EMReport.EMReportServer();
        string structXml, captionXml;
        // Looks up the caption structure for SysReportTemplate in the current Language. A failed
        // lookup or an empty result leaves the captions as they are.
        bool result = server.GetGridFieldCaption("SysReportTemplate", Language, out structXml, out captionXml);
        if(!result){return;}

        if (structXml == "")
        {
            return;
        }

        System.Xml.XmlDocument doc = MinoLix.Util.Xml.XmlOperator.Load(structXml);
        // Each column name is looked up in the structure XML, and any text found becomes that
        // column's Caption. Columns with no match keep their existing caption.
        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
        {
            string str = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, ds.Tables[0].Columns[i].ColumnName);

            if (!string.IsNullOrEmpty(str))
            {
                ds.Tables[0].Columns[i].Caption = str;
            }
        }
    }

}
