/*
 * Offers the next step of a free workflow: submit for approval or countersign, return to the
 * initiator, or end the flow. On the first request Initpage fills WFHP from the context and stores
 * it in ViewState, and on postbacks it restores it, so the button handlers, which run after
 * Page_Load, use the restored parameters. Approval and countersign transfer to the employee
 * chooser with an appType, and ending finishes the flow and runs the post-finish stored
 * procedures. Texts shown afterwards are kept in hidden fields filled by InitTranslate.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class WebPage_WorkFlow_FreeWorkFlowTrans : EMSOABasePage
{
    private WorkFlowClientAdapter WFAdapter = new WorkFlowClientAdapter();
    /// <summary>
    /// A new instance per request; it holds nothing until Initpage fills it from the context or
    /// from ViewState.
    /// </summary>
    private WorkFlowHandleParameter WFHP = new WorkFlowHandleParameter();

    /// <summary>
    /// Both are filled through out parameters: IsShowEndBtn by GetAbleEndFlowInFree, errMsg by that
    /// call and by FinishWorkFlow.
    /// </summary>
    private bool IsShowEndBtn;
    private string errMsg;

    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow contidionUrl = new ContidionSoaWorkFlow();
        contidionUrl.ExectueContidionSOA(context, alertMsg);
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            this.Title = "审批人选择下一步提交方式";
            Initpage();
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    protected void BtnSubmitApp_Click(object sender, System.EventArgs e)
    {
        try
        {
            GoToChooseEmp("审批");
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    protected void BtnSubmitMoot_Click(object sender, System.EventArgs e)
    {
        try
        {
            GoToChooseEmp("会签");
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    protected void BtnReturnPricipal_Click(object sender, System.EventArgs e)
    {
        try
        {
            // HidExecAlert holds the translated text set on the first request, so the postback
            // uses it without translating again.
            GetContidionPageUrl(Context, HidExecAlert.Value);
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    protected void BtnEnd_Click(object sender, EventArgs e)
    {
        try
        {
            if (WFAdapter.FinishWorkFlow(WFHP, out errMsg))
            {
                // Runs only after FinishWorkFlow reports success, with the GNID and PKInfo
                // restored into WFHP.
                new AfterWorkFlowExecProBLL().ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum.WFFinished, WFHP.GNID, WFHP.PKInfo);
                GetContidionPageUrl(Context, HidExecOver.Value);
            }
            else
            {
                GetContidionPageUrl(Context, errMsg);
            }
        }
        catch (Exception ex)
        {
            WriteLog(ex.Message);
        }
    }

    private void Initpage()
    {
        if (!IsPostBack)
        {
            WorkFlowUtil.SetViewStateAndWFHP(ViewState, WFHP, Context);
            InitTranslate(WFHP.UserID);
            // The service is asked only when IsMoot is "0"; the div's display changes only if the
            // call also returns true, otherwise the markup style stays.
            if (Request.QueryString["IsMoot"].ToString() == "0" && WFAdapter.GetAbleEndFlowInFree(WFHP.GNID, out IsShowEndBtn, out errMsg))
            {
                div_EndBtn.Style["display"] = IsShowEndBtn ? "block" : "none";
            }
        }
        else
        {
            WorkFlowUtil.SetWFHPAndContext(WFHP, Context, ViewState);
        }
    }

    private void GoToChooseEmp(string appType)
    {
        // The request is handed to the chooser page on the server, with appType in the query
        // string.
        Server.Transfer("ChooseFreeWorkFlowEmp.aspx?appType=" + appType);
    }

    private void InitTranslate(string userID)
    {
        // The language data is looked up under WFHP's user ID, so WFHP must be filled before this
        // call.
        UserEntity = (UILanguageUserEntity)AppDomain.CurrentDomain.GetData(userID);

        string FlowEnd = "流程终审";
        GetEMLanguageRef((int)WFHTransRefID.WHFFlowFinish, ref FlowEnd, ref FlowEnd);
        tdWFEnd.InnerText = FlowEnd;

        string Approve = "提交审批";
        GetEMLanguageRef((int)WFHTransRefID.WHFGoToApprove, ref Approve, ref Approve);
        tdSubmitApp.InnerText = Approve;

        string Moot = "提交会签";
        GetEMLanguageRef((int)WFHTransRefID.WHFGoToMoot, ref Moot, ref Moot);
        tdSubmitMoot.InnerText = Moot;

        string ReturnUser = "返回发起人";
        GetEMLanguageRef((int)WFHTransRefID.WHFReturnToUser, ref ReturnUser, ref ReturnUser);
        tdBackUser.InnerText = ReturnUser;

        string AppMootExpline = "审批会签说明";
        GetEMLanguageRef((int)WFHTransRefID.WHFAppMootExpline, ref AppMootExpline, ref AppMootExpline);
        HAppExpline.InnerText = AppMootExpline;

        string AppMootExplineContent = "";
        GetEMLanguageRef((int)WFHTransRefID.WHFAppMootContent, ref AppMootExplineContent, ref AppMootExplineContent);
        divAppmootExpline.InnerHtml = AppMootExplineContent;


        string ExecAlerttoUser = "";
        string ExecOperOver = "";
        GetEMLanguageRef((int)WFHTransRefID.WHFExecAfterAlert, ref ExecAlerttoUser, ref ExecAlerttoUser);
        HidExecAlert.Value = ExecAlerttoUser;

        GetEMLanguageRef((int)WFHTransRefID.WHFExecAfterFinish, ref ExecOperOver, ref ExecOperOver);
        HidExecOver.Value = ExecOperOver;
    }
}
