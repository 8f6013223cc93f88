/*
 * Shows the approval history of a workflow item in a grid whose column headers come from the
 * language table. On the first request only, InitPage sets up the workflow context and WFHP and
 * hides the delete button unless the current user is the principal. InitTranslate then fills the
 * caption fields, and BindEMGrid fetches the history, applies those captions and puts the grid
 * into tdGridContent. The caption fields are state shared by these two steps, so translation must
 * run before binding. Postbacks do nothing beyond the base page load, and any exception is only
 * written to the log.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using MinoLix.Language;
using MilaVan;

public class WebPage_WorkFlow_DeleteAppMoot : EMSOABasePage
{
    /// <summary>
    /// Created per request; InitPage passes it to WorkFlowUtil before InitTranslate and BindEMGrid
    /// read it.
    /// </summary>
    private WorkFlowHandleParameter WFHP = new WorkFlowHandleParameter();
    private WorkFlowClientAdapter WFAdapter = new WorkFlowClientAdapter();
    /// <summary>
    /// Public, unlike the caption fields below; InitTranslate fills it with translated text.
    /// </summary>
    public string Delete = "";
    /// <summary>
    /// This and the caption fields after it start empty and receive translated text in
    /// InitTranslate; BindEMGrid copies each onto its matching data column, so any field left empty
    /// becomes an empty caption.
    /// </summary>
    private string SortID = "";
    private string appUserID = "";
    private string appUserName = "";
    private string appDate = "";
    private string appResult = "";
    private string expline = "";
    private string annexName = "";
    private string submitDate = "";
    private string gnid = "";
    private string workflowType = "";
    private string appLimit = "";
    private string appWorkDate = "";
    private string wfStepState = "";
    private string mootGroupID = "";
    private string appRemind = "";
    private string submitDestion = "";
    private string appDepartment ="";

    protected HtmlHead Head1;
    protected HtmlGenericControl BtnDelete;
    protected HtmlTableCell tdGridContent;
    protected HiddenField HidAppType;
    protected HtmlForm form1;

    void InitTranslate()
    {
        // The user entity is looked up in AppDomain data under WFHP.UserID, so this must run after
        // InitPage has handed WFHP to WorkFlowUtil.
        this.UserEntity = (UILanguageUserEntity)System.AppDomain.CurrentDomain.GetData(WFHP.UserID);
        this.GetEMLanguageRef(58, ref Delete, ref Delete);

        // toStr and stepName stay local: they go to the browser as a reminder script block below
        // and are not used in the grid.
        string toStr = "";
        string stepName = "";
        this.GetEMLanguageRef(292, ref toStr, ref toStr);
        this.GetEMLanguageRef(159, ref stepName, ref stepName);

        this.GetEMLanguageRef(296, ref SortID, ref SortID);
        this.GetEMLanguageRef(176, ref expline);
        this.GetEMLanguageRef(302, ref annexName);
        this.GetEMLanguageRef(43, ref submitDate);
        this.GetEMLanguageRef(153, ref gnid);
        this.GetEMLanguageRef(303, ref workflowType);
        this.GetEMLanguageRef(228, ref appLimit);
        this.GetEMLanguageRef(128, ref appWorkDate);
        this.GetEMLanguageRef(304, ref wfStepState);
        this.GetEMLanguageRef(305, ref mootGroupID);
        // 审批历史部分
        this.GetEMLanguageRef(297, ref appUserID);
        this.GetEMLanguageRef(298, ref appUserName);
        this.GetEMLanguageRef(299, ref appDate);
        this.GetEMLanguageRef(300, ref appRemind);
        this.GetEMLanguageRef(301, ref submitDestion);
        this.GetEMLanguageRef(306, ref appDepartment);
        this.GetEMLanguageRef(307, ref appResult);

        // The keys reuse the numbers passed to GetEMLanguageRef, which pairs each text with its
        // language entry in the script registered as remind_Info1.
        EMLanguageRemindInfo info1 = new EMLanguageRemindInfo();
        info1.Add(292, toStr);
        info1.Add(159, stepName);
        ClientScriptBlockRegister("remind_Info1", info1.JsRemindInfo());
    }

    private void InitPage()
    {
        if (!IsPostBack)
        {
            WorkFlowUtil.SetContext(Context, Request);
            WorkFlowUtil.SetViewStateAndWFHPAndHid(ViewState, WFHP, Page, Context);
            // The delete button stays visible only when the current user is the principal;
            // otherwise an inline display style hides it without removing it.
            if (WFHP.UserID != WFHP.PrincipalID)
            {
                this.BtnDelete.Style["display"] = "none";
            }
            // Runs before BindEMGrid because the grid captions are read from the fields this
            // fills.
            InitTranslate();
            // The title HTML-encodes the appType query value before adding the suffix; the hidden
            // field receives the raw value.
            this.Title = HttpUtility.HtmlEncode(Request["appType"]) + "记录";
            HidAppType.Value = Request["appType"];
            BindEMGrid();
        }
    }

    /// <summary>
    /// 获取导向页面的url
    /// </summary>
    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        //获取类型
        ContidionSoaWorkFlow csw = new ContidionSoaWorkFlow();
        csw.ExectueContidionSOA(context, alertMsg);
    }

    private void BindEMGrid()
    {
        string doc = string.Empty;
        string tip = string.Empty;
        // On failure the message in tip is passed with the current context to
        // ContidionSoaWorkFlow.ExectueContidionSOA.
        if (!WFAdapter.GetApproveResult(WFHP, out doc, out tip))
        {
            GetContidionPageUrl(Context, tip);
        }
        DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(doc);
        // Every named column must exist in the first table. DataColumnCollection returns null for
        // an unknown name, so the Caption assignment throws, Page_Load only logs it, and no grid
        // is added.
        ds.Tables[0].Columns["本次流程序号"].Caption = SortID;
        ds.Tables[0].Columns["审批人编号"].Caption = appUserID;
        ds.Tables[0].Columns["审批人姓名"].Caption = appUserName;
        ds.Tables[0].Columns["审批时间"].Caption = appDate;
        ds.Tables[0].Columns["审批结果"].Caption = appResult;
        ds.Tables[0].Columns["审批意见"].Caption = appRemind;
        ds.Tables[0].Columns["提交目的"].Caption = submitDestion;
        ds.Tables[0].Columns["审批部门名称"].Caption = appDepartment;
        ds.Tables[0].Columns["说明"].Caption = expline;
        ds.Tables[0].Columns["审批附件文件名"].Caption = annexName;
        ds.Tables[0].Columns["提交时间"].Caption = submitDate;
        ds.Tables[0].Columns["功能编号"].Caption = gnid;
        ds.Tables[0].Columns["流程类型"].Caption = workflowType;
        ds.Tables[0].Columns["审批时限"].Caption = appLimit;
        ds.Tables[0].Columns["审批工时"].Caption = appWorkDate;
        ds.Tables[0].Columns["流程步骤状态"].Caption = wfStepState;
        ds.Tables[0].Columns["会签组号"].Caption = mootGroupID;
        WorkFlowEMGridCreator WFEMGC = new WorkFlowEMGridCreator();
        EMGrid emGrid = WFEMGC.ApproveHistoryEmGrid(ds);
        emGrid.ClientScript = ClientScript;
        // A new Guid key on each call keeps this block from replacing any other registered block,
        // and true makes ASP.NET add the script tags.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
        emGrid.RegScrollJs();
        // Only the grid's outer container is placed in the table cell.
        tdGridContent.Controls.Add(emGrid.FatherDiv);
    }

    #region 控件绑定事件
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            InitPage();
        }
        catch (Exception ex)
        {
            this.WriteLog(ex.Message);
        }
    }
    #endregion

    /// <summary>
    /// Hides the base Profile by casting Context.Profile to DefaultProfile; any other profile type
    /// makes the cast throw an InvalidCastException.
    /// </summary>
    protected new DefaultProfile Profile {
        get {
        return ((DefaultProfile) (Context.Profile));
    }
}

    protected new HttpApplication ApplicationInstance {
        get {
        return this.Context.ApplicationInstance;
    }
}
}
