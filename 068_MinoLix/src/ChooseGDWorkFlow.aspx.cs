/*
 * Lets a user pick a workflow template for a business record and start it with the chosen
 * approvers. On the first request InitPage resolves the principal id and fills the shared WFHP and
 * the hidden fields. It then loads the translated labels and builds two grids: the usable
 * templates, and the steps of the first template. Later requests only restore WFHP from ViewState.
 * StartUpFixWorkFlow reads the approver XML from HidEmpInfo and the template id from
 * HidWFTemplateID, starts the workflow through the adapter, and hands the outcome message to
 * ContidionSoaWorkFlow. It runs from the ChooseWorkFlow button, or from Page_Load when the
 * openType query value is FreeWF.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using MinoLix.Language;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.Translate;
using MinoLix.Util.Str;

public partial class ChooseGDWorkFlow : EMSOABasePage
{
    WorkFlowClientAdapter WFAdapter = new WorkFlowClientAdapter();
    WorkFlowHandleParameter WFHP = new WorkFlowHandleParameter();
    DataSet DsForWorkFlowList = new DataSet();

    /// <summary>
    /// Copied into HidAutoSubmitApp on the first request so client script can read the
    /// AutoSubmitApp setting.
    /// </summary>
    private string AutoSubmitValue = ConfigurationManager.AppSettings["AutoSubmitApp"];

    //工作流选择页面可变化部分
    private string WFName = "流程名称";
    private string GNID = "功能编号";
    private string intCheckField = "";
    private string contentCheckField = "";
    private string minValue = "";
    private string maxValue = "";
    private string checkContent = "";
    private string expline = "说明";
    private string StartCheck = "";
    private string workFlowType = "";
    /// <summary>
    /// Set from the Width and Height query values in Page_Load; both grids size themselves from
    /// them.
    /// </summary>
    private string width;
    private string height;
    public string ChooseWF = "选择流程";
    public string ShowWFImage = "显示工作流程图";
    public string WFDetail = "流程明细";

    private void InitPage()
    {
        if (!IsPostBack)
        {
            HidAutoSubmitApp.Value = AutoSubmitValue;

            string principalId = Context.Items["PrincipalID"].ToString();
            string errInfo;
            // An empty PrincipalID is resolved through the adapter from GNID and PKInfo and stored
            // back into Context.Items. If that fails, the error goes to ContidionSoaWorkFlow.
            if (String.IsNullOrEmpty(principalId))
            {
                if (WFAdapter.GetPrincipalId(Convert.ToInt32(Context.Items["GNID"].ToString()),
                    Context.Items["PKInfo"].ToString(), out principalId, out errInfo))
                {
                    Context.Items["PrincipalID"] = principalId;
                }
                else
                {
                    GetContidionPageUrl(Context, errInfo);
                }
            }

            // WFHP is filled first because the hidden fields copy its values and InitTranslate
            // looks up the language entity by WFHP.UserID.
            WorkFlowUtil.SetViewStateAndWFHPAndHid(ViewState, WFHP, Page,Context);
            HidLoginUserID.Value = WFHP.UserID;
            HidGnid.Value = WFHP.GNID.ToString();
            HidKeyValue.Value = WFHP.PKInfo;

            // InitTranslate runs first because InitDsForWorkFlowList applies the captions it
            // loads. InitWorkFlowList then binds the DataSet that InitDsForWorkFlowList fills.
            InitTranslate();
            InitDsForWorkFlowList();
            InitWorkFlowList();

            // The detail grid shows the steps of the first listed template. With no rows, wfid
            // stays empty and that empty id is passed to GetFlowStepByTemplate.
            string wfid = "";
            if (!DataSetUtil.IsEmptyRows(DsForWorkFlowList))
            {
                wfid = DsForWorkFlowList.Tables[0].Rows[0]["流程编号"].ToString();
            }
            InitGvWfDetail(wfid);
        }
        else
        {
            // On postbacks the grids are not rebuilt. Only WFHP and the Context items are restored
            // from ViewState, so StartUpFixWorkFlow and the button handler have them.
            WorkFlowUtil.SetWFHPAndContext(WFHP, Context, ViewState);
        }
    }

    /// <summary>
    /// Passes the context and message to ContidionSoaWorkFlow; it is used for both failure and
    /// completion messages.
    /// </summary>
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow cs = new ContidionSoaWorkFlow();
        cs.ExectueContidionSOA(context, alertMsg);
    }

    /// <summary>
    /// 初始化DsForWorkFlowList
    /// </summary>
    private void InitDsForWorkFlowList()
    {
        string outXml = string.Empty;
        string errMsg = string.Empty;
        // The template list XML becomes DsForWorkFlowList, and each known column gets its
        // translated caption for the grid header.
        if (WFAdapter.GetUsuableWFTempable(WFHP, out outXml, out errMsg))
        {
            if (!String.IsNullOrEmpty(outXml))
            {
                DsForWorkFlowList = DSXmlConvertor.GetDSFromXml(outXml);
            }
            DsForWorkFlowList.Tables[0].Columns["流程名称"].Caption = WFName;
            DsForWorkFlowList.Tables[0].Columns["功能编号"].Caption = GNID;
            DsForWorkFlowList.Tables[0].Columns["数值型约束字段"].Caption = intCheckField;
            DsForWorkFlowList.Tables[0].Columns["字符型约束字段"].Caption = contentCheckField;
            DsForWorkFlowList.Tables[0].Columns["数值约束下限条件"].Caption = minValue;
            DsForWorkFlowList.Tables[0].Columns["数值约束上限条件"].Caption = maxValue;
            DsForWorkFlowList.Tables[0].Columns["字符型约束条件"].Caption = checkContent;
            DsForWorkFlowList.Tables[0].Columns["详细说明"].Caption = expline;
            DsForWorkFlowList.Tables[0].Columns["启用复杂约束"].Caption = StartCheck;
            DsForWorkFlowList.Tables[0].Columns["工作流类型"].Caption = workFlowType;
        }
        else
        {
            GetContidionPageUrl(Context, errMsg);
        }
    }

    private void InitWorkFlowList()
    {
        MilaVan.EMGrid eGrid = new MilaVan.EMGrid();
        eGrid.ClientScript = ClientScript;
        eGrid.ID = "WFListGrid";
        eGrid.SourceData = DsForWorkFlowList;
        // For example, Width 800 and Height 600 give a grid 798 wide with a content height of
        // 600/2-60 = 240. The detail grid gets 600/2-70 = 230 of the remaining half.
        eGrid.Width = Convert.ToInt32(width)-2;
        eGrid.ContentHeight = Convert.ToInt32(height) / 2 - 60;
        eGrid.IsEditGrid = false;

        MilaVan.ControlStyle stWfName = new MilaVan.ControlStyle();
        stWfName.Width = 150;
        eGrid.ZebraCrossing = true;//设置为斑马纹
        eGrid.AddControlStyleSet("流程名称", stWfName);

        // The template id column is hidden but is also the grid's key field, so client code
        // identifies the selected template by it.
        MilaVan.ControlStyle stWfIDCol = new MilaVan.ControlStyle();
        stWfIDCol.Visible = false;
        eGrid.AddControlStyleSet("流程编号", stWfIDCol);

        MilaVan.ControlStyle stConstIDCol = new MilaVan.ControlStyle();
        stConstIDCol.Visible = false;
        eGrid.AddControlStyleSet("复杂约束内容", stWfIDCol);

        MilaVan.ControlStyle stInstrctCol = new MilaVan.ControlStyle();
        stInstrctCol.Width = 300;
        eGrid.AddControlStyleSet("详细说明", stInstrctCol);
        eGrid.ClientInstanceName = "WFListGrid";
        eGrid.KeyFieldName = "流程编号";
        
        // The grid's script block is registered under a fresh Guid key, so the two grids' blocks
        // never collide. It is registered before Create; the scroll script and the grid's outer
        // div follow.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), eGrid.GetEMGridJs(), true);
        eGrid.Create();

        eGrid.RegScrollJs();
        divList.Controls.Add(eGrid.FatherDiv);
    }

    /// <summary>
    /// 初始化流程明细界面
    /// </summary>
    /// <param name="wfId">流程编号</param>
    private void InitGvWfDetail(string wfId)
    {
        string outXml = string.Empty;
        string errMsg = string.Empty;
        DataSet ds = new DataSet();

        if (WFAdapter.GetFlowStepByTemplate(wfId, out outXml, out errMsg))
        {
            ds = DSXmlConvertor.GetDSFromXml(outXml);
        }
        // When the step lookup fails, ds stays empty, so no detail grid is built and divDetail
        // stays empty.
        if (ds.Tables.Count == 0)
        {
            return;
        }

        ds.Tables[0].Columns["流程步骤编号"].Caption = "序号";
        ds.Tables[0].Columns["流程步骤编号"].Caption = sortID;
        ds.Tables[0].Columns["审批方式"].Caption = AppMootModel;
        ds.Tables[0].Columns["节点名称"].Caption = nodeName;
        ds.Tables[0].Columns["节点类别"].Caption = nodeType;
        ds.Tables[0].Columns["审批岗位名称"].Caption = appPostName;
        ds.Tables[0].Columns["执行条件"].Caption = exectPrtion;
        ds.Tables[0].Columns["同步节点编号"].Caption = alikeNodeID;

        MilaVan.EMGrid eGrid = new MilaVan.EMGrid();
        eGrid.ClientInstanceName = "WFDetailListGrid";
        eGrid.ClientScript = ClientScript;
        eGrid.ID = "WFDetailListGrid";
        eGrid.SourceData = ds;
        eGrid.Width = Convert.ToInt32(width) - 2;
        eGrid.ContentHeight = Convert.ToInt32(height) / 2 - 70;
        eGrid.IsEditGrid = false;
        eGrid.ZebraCrossing = true;//设置列表为斑马纹
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), eGrid.GetEMGridJs(), true);
        eGrid.Create();
        eGrid.RegScrollJs();
        divDetail.Controls.Add(eGrid.FatherDiv);
    }

    //设置MelsaNia的列宽度
    private void SetColumnsStyle(MilaVan.EMGrid eGrid, string colname, int colwidth,string colvalign)
    {
        // Applies a width to the named column. When colvalign is not empty, it also sets that
        // column's header cell alignment through ControlHeadStyleSet.
        MilaVan.ControlStyle eStyleCol = new MilaVan.ControlStyle();

        eStyleCol.Width = colwidth;

        eGrid.AddControlStyleSet(colname, eStyleCol);
        if (!String.IsNullOrEmpty(colvalign))
        {
            eGrid.ControlHeadStyleSet[colname].CellAlign = colvalign;
        }
    }

    /// <summary>
    /// 流程自动提交
    /// </summary>
    private void StartUpFixWorkFlow()
    {
        string msgErr = string.Empty;

        #region 处理HidEmpInfo

        // HidEmpInfo holds XML under Root: an IsPositionApp flag plus the approver rows. The flag
        // is read and then removed from the document's first child, so only the approver rows
        // reach the DataSet.
        XmlDocument xd = new XmlDocument();
        xd.LoadXml(HidEmpInfo.Value);

        XmlNode nIsPApp = xd.SelectSingleNode("Root/IsPositionApp");
        bool isPositionApp = Convert.ToBoolean(nIsPApp.InnerText);
        xd.FirstChild.RemoveChild(nIsPApp);

        DataSet ds = DSXmlConvertor.GetDSFromXml(xd.InnerXml);

        string empIds = string.Empty;
        string postIds = string.Empty;
        string empNames = string.Empty;
        string postName = string.Empty;

        // Each list is built with a trailing comma that is trimmed afterwards. For example, rows
        // (E1, P1) and (E2, P2) give empIds "E1,E2" and postIds "P1,P2".
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            empIds = empIds + dr["员工编号"].ToString() + ",";
            postIds = postIds + dr["岗位编号"].ToString() + ",";
            empNames = empNames + dr["姓名"].ToString() + ",";
            postName = postName + dr["岗位名称"].ToString() + ",";
        }

        // For approval by position only the first row's post id is sent, and the success message
        // names only the first post.
        if (isPositionApp)
        {
            postIds = ds.Tables[0].Rows[0]["岗位编号"].ToString();
        }

        empIds = empIds.TrimEnd(',');
        postIds = postIds.TrimEnd(',');
        empNames = empNames.TrimEnd(',');
        postName = postName.TrimEnd(',');

        #endregion HidEmpInfo

        // The adapter receives the approver ids, the post ids and the template id held in
        // HidWFTemplateID.
        if (WFAdapter.StartUpFixWorkFlow(WFHP, empIds, postIds,
            HidWFTemplateID.Value, out msgErr))
        {
            // ExecFlag is placed in Context.Items before the context goes to ContidionSoaWorkFlow
            // with the completion message.
            Context.Items.Add("ExecFlag", true);

            string sMessage = "执行完毕";
            // The message joins the completion text with the person or post label that
            // InitTranslate stored in hidden fields. Those fields keep their values across
            // postbacks, when InitTranslate does not run.
            if (!isPositionApp)
                sMessage = sMessage + HidAppPerson.Value + empNames + ".";
            else
                sMessage = sMessage + HidAppPost.Value + postName.Split(',')[0] + ".";

            GetContidionPageUrl(Context, sMessage);
        }
        else
        {
            GetContidionPageUrl(Context, msgErr);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);

            // The query values are read before InitPage because the grids built there use Width
            // and Height.
            HidFirstUserID.Value = Request.QueryString["FirstUserID"];
            width = Request.QueryString["Width"];
            height = Request.QueryString["Height"];

            InitPage();
            
            string openType = Request.QueryString["openType"];
            // Only in the semi-fixed free workflow mode is the template id taken from the Base64
            // WorkflowID query value. It is stored in HidWFTemplateID and passed, encoded, to the
            // startup script GetTordeDexWFFirstNodeStaffInfo.
            if ((EMCommonConst.WorkFlowType == "半固定自由流") && (openType == "FreeWF"))
            {
                string wfId = Request.QueryString["WorkFlowID"];
                wfId = Encryptor.Base64deCode(wfId);
                HidWFTemplateID.Value = wfId;
                ScriptManager.RegisterStartupScript(this, typeof(string), Guid.NewGuid().ToString(), "GetTordeDexWFFirstNodeStaffInfo('" + HttpUtility.JavaScriptStringEncode(wfId) + "');", true);
            }

            // With openType FreeWF the workflow is started during this request, whatever the mode,
            // without a button click.
            if (openType == "FreeWF")
            {
                StartUpFixWorkFlow();
            }
        }
        catch (Exception error)
        {
            // Any exception is logged by its message only, and the page goes on rendering whatever
            // was already built.
            WriteLog(error.Message);
        }
    }

    protected void ChooseWorkFlow_Click(object sender, EventArgs e)
    {
        try
        {
            // Runs the same start routine from the button, relying on the WFHP that InitPage
            // restored from ViewState.
            StartUpFixWorkFlow();
        }
        catch (Exception error)
        {
            WriteLog(error.Message);
        }
    }

    //界面多语言
    private string ChoseAppTitle = "请选择审批会签人";
    /// <summary>
    /// InitTranslate fills these labels. WFImage and ChoseAppTitle go to the client reminder list;
    /// the rest become captions in the step grid.
    /// </summary>
    private string WFImage = "工作流程图";
    private string sortID = "序号";
    private string AppMootModel ="";
    private string nodeName = "";
    private string nodeType = "";
    private string appPostName = "";
    private string exectPrtion = "";
    private string alikeNodeID = "";
    private void InitTranslate()
    {
        string appPerson = "";
        string appPost = "";

        // The language entity is looked up by WFHP.UserID, so this runs only after InitPage has
        // filled WFHP.
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(WFHP.UserID);

        GetEMLanguageRef(294, ref workFlowType, ref workFlowType);
        GetEMLanguageRef(10, ref ChooseWF, ref ChooseWF);
        tdChooseWF.InnerText = ChooseWF;
        GetEMLanguageRef(11, ref ShowWFImage, ref ShowWFImage);
        tdShowWFImage.InnerText = ShowWFImage;
        GetEMLanguageRef(12, ref WFDetail, ref WFDetail);
        tdWFDetail.InnerText = WFDetail;
        // The person and post labels are kept in hidden fields so StartUpFixWorkFlow can still
        // build its message on a postback.
        GetEMLanguageRef(13, ref appPerson, ref appPerson);
        HidAppPerson.Value = appPerson;
        GetEMLanguageRef(14, ref appPost, ref appPost);
        HidAppPost.Value = appPost;
        GetEMLanguageRef(15, ref ChoseAppTitle, ref ChoseAppTitle);
        GetEMLanguageRef(16, ref WFImage, ref WFImage);
        GetEMLanguageRef(260, ref alikeNodeID, ref alikeNodeID);
        GetEMLanguageRef(218, ref appPostName, ref appPostName);
        GetEMLanguageRef(209, ref AppMootModel, ref AppMootModel);
        GetEMLanguageRef(214, ref nodeType, ref nodeType);
        GetEMLanguageRef(216, ref nodeName, ref nodeName);
        GetEMLanguageRef(293, ref sortID, ref sortID);
        GetEMLanguageRef(221, ref exectPrtion, ref exectPrtion);
        GetEMLanguageRef(91, ref WFName, ref WFName);
        GetEMLanguageRef(153, ref GNID, ref GNID);
        GetEMLanguageRef(257, ref intCheckField, ref intCheckField);
        GetEMLanguageRef(258, ref contentCheckField, ref contentCheckField);
        GetEMLanguageRef(186, ref minValue, ref minValue);
        GetEMLanguageRef(185, ref maxValue, ref maxValue);
        GetEMLanguageRef(181, ref checkContent, ref checkContent);
        GetEMLanguageRef(176, ref expline, ref expline);
        GetEMLanguageRef(259, ref StartCheck, ref StartCheck);

        // Labels 15 and 16 are sent to the browser as a reminder script block registered under
        // remind_Info1.
        EMLanguageRemindInfo remind = new EMLanguageRemindInfo();
        remind.Add(15, ChoseAppTitle);
        remind.Add(16, WFImage);
        ClientScriptBlockRegister("remind_Info1", remind.JsRemindInfo());
    }
}
