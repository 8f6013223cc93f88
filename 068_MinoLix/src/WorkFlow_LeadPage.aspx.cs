/*
 * Copies workflow parameters from the query string into hidden fields and sets the user's
 * interface language. Most values go through UrlParamTransition.DecodeParam; GNID, width and
 * height are copied raw.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.UrlUtil;

public partial class WorkFlow_WorkFlow_LeadPage : System.Web.UI.Page
{
    public string Type = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Type is public, so the page can read the decoded type as well as the hidden field.
        Type = UrlParamTransition.DecodeParam(Request.QueryString["type"]);
        this.txtType.Value = Type;
        this.txtFunCode.Value = Request.QueryString["GNID"];
        this.txtKeyFieldVal.Value = UrlParamTransition.DecodeParam(Request.QueryString["PKInfo"]);
        this.txtUserCode.Value = UrlParamTransition.DecodeParam(Request.QueryString["UserID"]);
        this.txtPostID.Value = UrlParamTransition.DecodeParam(Request.QueryString["PostID"]);
        this.ZeRenRen.Value = UrlParamTransition.DecodeParam(Request.QueryString["PrincipalID"]);
        this.HidFirstUserID.Value = UrlParamTransition.DecodeParam(Request.QueryString["FirstUserID"]);
        this.HidWidth.Value = Request.QueryString["width"];
        this.HidHeight.Value = Request.QueryString["height"];
        //语言
        string lanType = UrlParamTransition.DecodeParam(Request.QueryString["lanType"]);
        // A missing or empty lanType falls back to "Chinese".
        if (string.IsNullOrEmpty(lanType))
        {
            lanType = "Chinese";
        }
        WFApplictionStore _webStore = new WFApplictionStore();
        // InitLanConfig runs before InitLanUser, which sets the language for the user code already
        // placed in txtUserCode.
        _webStore.InitLanConfig();
        //设置当前页面的语言
        _webStore.InitLanUser(this.txtUserCode.Value, lanType);
    }
}
