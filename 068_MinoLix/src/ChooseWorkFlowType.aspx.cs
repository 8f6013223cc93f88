/*
 * Chooses which workflow-start buttons to show, then sends the request on to the next page with
 * Server.Transfer. On the first request WorkFlowUtil fills ViewState and WFHP from the context,
 * SetBtnStyle shows buttons by usable mode, and InitTranslate loads the labels. On postback
 * WorkFlowUtil puts the saved values back into the context, so the click handlers can read
 * Context.Items. A system-wide workflow type can then hide buttons again. When
 * EMCommonConst.WorkFlowType is "半固定自由流", openType together with workFlowID starts the free
 * workflow directly.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;

using MinoLix.Language;

public partial class ChooseWorkFlowType : EMSOABasePage
{
    #region 公用变量

    public string FirstUserID = "";
    public string openType = "";
    public string workFlowID = "";
    /// <summary>
    /// width and height are set only when the query string has keys. Otherwise they are null and
    /// add nothing to the transfer URLs.
    /// </summary>
    private string width;
    private string height;
    #region 多语种流程图片中字段名称和说明
    public string StartFixedWF = "启动固定流";
    public string _StartFreeApp = "启动自由审批";
    public string _StartFreeMoot = "启动自由会签";
    public string Close = "关闭";
    public string BusinessDescribe = "业务说明";
    public string FixedWorkFlow = "固定工作流";
    public string FreeWorkFlow = "自由工作流";
    /// <summary>
    /// These two have no default and get their text only from InitTranslate.
    /// </summary>
    public string FixedDescribe;
    public string FreeDescribe;
    #endregion
    private WorkFlowClientAdapter workFlowClientAdapter = new WorkFlowClientAdapter();

    /// <summary>
    /// WFHP is filled only on the first request. SetBtnStyle and InitTranslate both read it.
    /// </summary>
    private WorkFlowHandleParameter WFHP = new WorkFlowHandleParameter();

    #endregion

    #region 方法

    #region 初始化

    private void InitPage()
    {
        if (IsPostBack==false)
        {
            // WFHP must be filled before SetBtnStyle and InitTranslate, which read it.
            WorkFlowUtil.SetViewStateAndWFHP(this.ViewState, this.WFHP, this.Context);
             SetBtnStyle();
            InitTranslate();
        }
        else
        {
            WorkFlowUtil.SetContext(this.Context, this.ViewState);
        }
    }

    /// <summary>
    /// 设置按钮的显示样式
    /// </summary>
    private void SetBtnStyle()
    {
        string strUseableMode = "none";
        string ConditonText = string.Empty;
        // If this call fails, the condition handler runs, but the switch below still uses whatever
        // mode the adapter returned.
        if (!this.workFlowClientAdapter.GetUseableWorkFlowMode(this.WFHP, out strUseableMode, out ConditonText))
        {
            GetContidionPageUrl(this.Context, ConditonText);
        }
        switch (strUseableMode)
        {
            case "none":
                break;
            case "fixed":
                // Server.Transfer ends this page's processing, so InitTranslate and the rest of
                // Page_Load do not run on this path.
                StartFixWf();
                break;
            case "free":
                BtnStartFreeApp.Style["display"] = "block";
                BtnStartFreeMoot.Style["display"] = "block";
                break;
            case "mixed":
                BtnStartFixWf.Style["display"] = "block";
                BtnStartFreeApp.Style["display"] = "block";
                BtnStartFreeMoot.Style["display"] = "block";

                break;
            default:
                break;
        }
        //判断是否有固定审批流业务
        int workFlowType = 1;
        string errorMsg;
        if (AppDomain.CurrentDomain.GetData("EMWorkFlowType") == null)
        {
            errorMsg = string.Empty;
            workFlowType = new AccessROServer().GetEMSysRunServer().GetEMWFType(out errorMsg);
        }
        else
        {
            workFlowType = Convert.ToInt32(AppDomain.CurrentDomain.GetData("EMWorkFlowType"));
        }
        // This runs after the mode switch, so it overrides it. For example, mode "mixed" with
        // GudingliuWF hides only the fixed button. Values that match neither case leave the
        // buttons unchanged.
        switch ((EMWFTypeEnum)workFlowType)
        {
            case EMWFTypeEnum.GudingliuWF:
                this.BtnStartFixWf.Style["display"] = "none";
                break;
            case EMWFTypeEnum.WeichuangyiWF:
                this.BtnStartFixWf.Style["display"] = "none";
                this.BtnStartFreeApp.Style["display"] = "none";
                this.BtnStartFreeMoot.Style["display"] = "none";
                break;
        }
    }

    /// <summary>
    /// 启动固定流
    ///
    /// </summary>
    private void StartFixWf()
    {
        // preserveForm is true, so the target page still sees this request's form and query
        // collections.
        Server.Transfer(@"ChooseGDWorkFlow.aspx?firstUserID=" + FirstUserID + "&Width=" + width + "&Height=" + height, true);
    }

    /// <summary>
    /// 启动自由审批流
    /// </summary>
    private void StartFreeApp()
    {

        Server.Transfer(@"ChooseFreeWorkFlowEmp.aspx?appType=审批", true);
    }

    /// <summary>
    /// 启动自由会签流
    /// </summary>
    private void StartFreeMoot()
    {
        Server.Transfer(@"ChooseFreeWorkFlowEmp.aspx?appType=会签", true);
    }

    private void GetContidionPageUrl(HttpContext context, string alertMsg)
    {
        ContidionSoaWorkFlow contidionControl = new ContidionSoaWorkFlow();
        contidionControl.ExectueContidionSOA(context, alertMsg);
    }
    #endregion

    #region 接受按钮事件

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);
            FirstUserID = Request.QueryString["firstUserID"];
            if (Request.QueryString.HasKeys())
            {
                width = Request.QueryString["Width"];
                height = Request.QueryString["Height"];
            }
            InitPage();
            if (EMCommonConst.WorkFlowType == "半固定自由流")
            {
                openType = Request.QueryString["openType"];
                workFlowID = Request.QueryString["workFlowID"];
                if (!String.IsNullOrEmpty(this.openType) && !String.IsNullOrEmpty(this.workFlowID))
                {
                    // Both openType and workFlowID must be non-empty for the direct start.
                    this.StartTordeDexFreeWf();
                }
            }
        }
        catch (Exception ex)
        {
            this.WriteLog(ex.Message);
        }
    }
    //直接启动自由流
    private void StartTordeDexFreeWf()
    {
        string workFlowUrl = @"ChooseGDWorkFlow.aspx?firstUserID=" + FirstUserID + "&Width=" + width + "&Height=" + height+ "&openType=FreeWF"+"&WorkFlowID="+this.workFlowID;
        // Unlike the other transfers, this one passes preserveForm false.
        this.Server.Transfer(workFlowUrl,false);
    }


    protected void BtnStartFixWf_ServerClick(object sender, EventArgs e)
    {
        try
        {
            StartFixWf();
        }
        catch (Exception ex)
        {
            this.WriteLog(ex.Message);
        }
    }

    protected void BtnStartFreeApp_ServerClick(object sender, EventArgs e)
    {
        try
        {
            if (EMCommonConst.WorkFlowType == "半固定自由流")
            {
                // In this mode nothing is transferred. Instead, a script runs on document ready,
                // calls the parent window's showFreeWorkFlow and navigates to the URL it returns.
                // A missing GNID, PKInfo, UserID or PostID item makes ToString throw, and the
                // catch logs it. PrincipalID goes through Convert.ToString, so a missing value
                // becomes "".
                ScriptManager.RegisterClientScriptBlock(this, typeof(string), Guid.NewGuid().ToString(), "$(function(){showFreeWorkFlow('" + HttpUtility.JavaScriptStringEncode(this.Context.Items["GNID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(this.Context.Items["PKInfo"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(this.Context.Items["UserID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(this.Context.Items["PostID"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(Convert.ToString(this.Context.Items["PrincipalID"])) + "','" + HttpUtility.JavaScriptStringEncode(this.FirstUserID) + "');});function showFreeWorkFlow(GNID, PKInfo, UserID, PostID, PrincipalID, FirstUserID) {var sUrl =   window.parent.showFreeWorkFlow(GNID, PKInfo, UserID, PostID, PrincipalID, FirstUserID);window.location.href = sUrl;};", true);
            }
            else
            {
                StartFreeApp();
            }
        }
        catch (Exception ex)
        {
            this.WriteLog(ex.Message);
        }
    }


    protected void BtnStartFreeMoot_ServerClick(object sender, EventArgs e)
    {
        try
        {
            StartFreeMoot();
        }
        catch (Exception ex)
        {
            this.WriteLog(ex.Message);
        }
    }

    private void InitTranslate()
    {
        // The language entity is looked up with the user id that WFHP received on the first
        // request.
        UserEntity = (UILanguageUserEntity)System.AppDomain.CurrentDomain.GetData(this.WFHP.UserID);
        GetEMLanguageRef(1, ref StartFixedWF, ref StartFixedWF);
        GetEMLanguageRef(2, ref _StartFreeApp, ref _StartFreeApp);
        GetEMLanguageRef(3, ref _StartFreeMoot, ref _StartFreeMoot);
        GetEMLanguageRef(4, ref Close, ref Close);
        GetEMLanguageRef(5, ref BusinessDescribe, ref BusinessDescribe);
        GetEMLanguageRef(6, ref FixedDescribe, ref FixedDescribe);
        GetEMLanguageRef(7, ref FixedWorkFlow, ref FixedWorkFlow);
        GetEMLanguageRef(8, ref FreeWorkFlow, ref FreeWorkFlow);
        GetEMLanguageRef(9, ref FreeDescribe, ref FreeDescribe);
    }

    #endregion

    #endregion
}
