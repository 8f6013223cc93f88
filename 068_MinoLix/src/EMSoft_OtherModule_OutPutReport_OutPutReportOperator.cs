/*
 * Lists the report templates for one function and lets the user pick an output type for them.
 * Every request reads ReportKind, FunCode, SourceID and FlowCode from XmlParam. On the first
 * request only, the module is looked up by FunCode in the application-level data cache to fill the
 * module fields, the output-type list is built, texts are loaded, and BindData runs. BindData
 * fetches the template list, trims it in FixedWorkFlow mode, and relabels columns through
 * ASPxGridViewColumnCaption. It then builds an EMGrid and adds the grid's outer div to
 * div_gridPanel.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class EMSoft_OtherModule_OutPutReport_OutPutReportOperator : EMSessionPage
{
    /// <summary>
    /// Receives the module's KeyFieldName on the first request.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtKeyFieldName;
    protected global::System.Web.UI.WebControls.Label lab_Title;
    protected global::System.Web.UI.HtmlControls.HtmlSelect sel_OutFileType;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_gridPanel;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;


    #region 页面属性懒代码

    /// <summary>
    /// These public strings are filled here or by the language lookups in InitializationLanguage,
    /// and the ones with initial text keep that text as the value passed in by ref.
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
    public string strRemind;                                             //提交提示信息
    public string strExecuteModule;//管理中心
    /// <summary>
    /// Holds the module's InputFunctionID when ExecuteMode is "管理中心"; otherwise it equals
    /// strFunCode.
    /// </summary>
    public string inputFunCode;  //管理中心实际功能号
    /// <summary>
    /// Always the module's own FunctionID, whatever the execute mode.
    /// </summary>
    public string defaultFunCode; //管理中心原功能号
    public string strCenterFunName;

    #endregion

    #region 代码生成器自动添加

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion

    /// <summary>
    /// The four XmlParam reads run on postbacks too, but the module fields, the list, the texts and
    /// the grid are only set up when IsPostBack is false.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        //传入GUID
        strGUID = GUID;
        strReportMode = XmlParam.GetParamValue("ReportKind");//取报表模式
        strFunCode = XmlParam.GetParamValue("FunCode");//取功能号
        strSourceID = this.XmlParam.GetParamValue("SourceID");

        strFlowCode = XmlParam.GetParamValue("FlowCode");
        if (!this.Page.IsPostBack)
        {
            EMDataCache.EMClientDataCache tClientDataCache = new EMDataCache.EMClientDataCache();
            tClientDataCache.DataCacheContainer = this.Application;

            // int.Parse throws if FunCode is missing or is not an integer string, so the page
            // requires that parameter.
            MinoLix.EMData.SysModuleList module = tClientDataCache.SysModuleList.FindFirst("FunctionID", int.Parse(strFunCode));

            //管理中心处理
            strExecuteModule = module.ExecuteMode;
            // Overwrites the raw parameter with the cached module's FunctionID, so later fields
            // use the module's value.
            strFunCode = module.FunctionID.ToString();
            this.inputFunCode = strExecuteModule.Equals("管理中心") ? module.InputFunctionID.ToString() : strFunCode;
            this.defaultFunCode = strFunCode;
            this.txtKeyFieldName.Value = module.KeyFieldName;
            if (strExecuteModule.Equals("管理中心"))
            {
                this.strCenterFunName = module.FunctionName;
            }
            // Cleared first, so the list ends with three items for a browser reported as "IE"
            // ("Report", "PDF", "HTML") and two otherwise.
            this.sel_OutFileType.Items.Clear();
            HttpBrowserCapabilities objBrowser = this.Request.Browser;
            if (objBrowser.Browser == "IE")
            {
                this.sel_OutFileType.Items.Add(new System.Web.UI.WebControls.ListItem("报表", "Report"));
            }
             this.sel_OutFileType.Items.Add(new System.Web.UI.WebControls.ListItem("输出PDF", "PDF"));
             this.sel_OutFileType.Items.Add(new System.Web.UI.WebControls.ListItem("输出HTML", "HTML"));

            // Texts are loaded before BindData. Both run only on the first request.
            this.InitializationLanguage();
            this.BindData();
        }
    }
      /// <summary>
    /// 初始化多语言信息
    /// </summary>
    protected void InitializationLanguage()
    {
        string templateName = "模板名称";
        string hintmsg = "";
        // Receives the text for entry 637. Only the caption is kept, because hintmsg is reused as
        // a scratch value for several lookups.
        this.GetEMLanguageRef(637, ref titleText, ref hintmsg);
        this.GetEMLanguageRef(638, ref templateName, ref hintmsg);
        this.lab_Title.Text = templateName;
        this.GetEMLanguageRef(639, ref Opencaption, ref Opentitle);
        this.GetEMLanguageRef(124, ref closeText, ref closeTitle);
        this.GetEMLanguageRef(932, ref reportTemplateList,ref hintmsg);
        // strRemind is passed for both the caption and the hint, so it ends with whichever value
        // the lookup writes last.
        this.GetEMLanguageRef(1592, ref strRemind, ref strRemind);
       
    }
    /// <summary>
    /// 获取数据
    /// </summary>
    private void BindData()
    {
        DataSet ds;
        MinoLix.frameworkCommon.DAL.EMWinReporttemplateDal dal = new MinoLix.frameworkCommon.DAL.EMWinReporttemplateDal();
        bool result = dal.RetrieveRptTemplatelistDS(this.EMModuleInfo.FunCode, EMSessionBaseInfo.PositionID, strReportMode, out ds,"Delphi");
        // On failure the user gets an alert and no grid is added to div_gridPanel.
        if (!result)
        {
            MinoLix.Javascript.JavaScriptAdapter ja = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
            ja.Initiator = Response;
            ja.Alert("报表列表获取出错！");
            return;
        }
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds) && strReportMode == "FixedWorkFlow")
        {
            // Keeps rows whose 页面名称 equals the flow code, or whose 类型 is FreeWorkFlowRecord.
            // Single quotes are doubled so the code stays inside the string literal, for example
            // A'B becomes 'A''B'. A null flow code becomes ''.
            DataRow[] rows = ds.Tables[0].Select("页面名称='" + (strFlowCode ?? "").Replace("'", "''") + "' or 类型='FreeWorkFlowRecord'");
            // The copy keeps the table's columns while its rows are emptied. The matches still
            // belong to the original table, so each one is added to the copy through AddRow.
            DataSet ds1= ds.Copy();
            ds1.Tables[0].Rows.Clear();
            foreach (DataRow row in rows)
            {
                MinoLix.Util.DS.DataSetUtil.AddRow(ds1, row);
            }
            ds = ds1;
        }
        //生成ASPXGrid控件
        MilaVan.EMGrid grid = new MilaVan.EMGrid();

        grid.ID = "ReportGrid";
        grid.ClientInstanceName = "ReportGrid";
        // Captions are set on the data before the grid receives it as SourceData.
        ASPxGridViewColumnCaption(ds);
        grid.SourceData = ds;
        grid.Width = 550;
        grid.ContentHeight = 290;
        grid.IsEditGrid = false;
        grid.IsAppendDbClick = false;
        grid.ZebraCrossing = true;
        grid.KeyFieldName = "编号";
        grid.ControlHeadStyleSet["模板名称"].Width = 400;

        // A single ControlStyle with Visible false is shared by all six entries, which hides those
        // columns.
        MilaVan.ControlStyleSet GridSet = new MilaVan.ControlStyleSet();
        MilaVan.ControlStyle controlStyle = new MilaVan.ControlStyle();
        controlStyle.Visible = false;
        GridSet.Add("编号", controlStyle);
        GridSet.Add("序号", controlStyle);
        GridSet.Add("审核标志", controlStyle);
        GridSet.Add("页面名称", controlStyle);
        GridSet.Add("出现场合", controlStyle);
        GridSet.Add("类型", controlStyle);
        grid.ControlHeadStyleSet = GridSet;

        // Create builds the grid from the settings assigned above, so those settings must come
        // first.
        grid.Create();
        grid.ClientScript = this.ClientScript;
        grid.RegScrollJs();
        // A fresh Guid key means the grid script block is registered on every call rather than
        // being skipped as a duplicate key. The final true adds the script tags.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);
        this.div_gridPanel.Controls.Add(grid.FatherDiv);
    }
    /// <summary>
    /// 根据数据字典设置列名
    /// </summary>
    protected void ASPxGridViewColumnCaption(DataSet ds)
    {
        MinoLix.EMReport.EMReportServer reportServer = new MinoLix.EMReport.EMReportServer();
        string xmlValue;
        string strError;
        bool b = reportServer.GetGridFieldCaption("SysReportTemplate", Language, out xmlValue, out strError);
        if (!b)
        {
            return;
        }
        if (xmlValue == "") return;
        System.Xml.XmlDocument doc = MinoLix.Util.Xml.XmlOperator.Load(xmlValue);
        for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
        {
            string colCaption = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, ds.Tables[0].Columns[i].ColumnName);
            if (!string.IsNullOrEmpty(colCaption))
            {
                ds.Tables[0].Columns[i].Caption = colCaption;
            }
        }
    }
}
