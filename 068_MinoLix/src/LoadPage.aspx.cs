/*
 * Reads the user id, size and language from the query string. It stores the language in a hidden
 * field, falling back to "Chinese". It then sets up the workflow application store's language map
 * and the user's language.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.UrlUtil;


public partial class WorkFlow_WorkFlowConfig_LoadPage : System.Web.UI.Page
{
    public string userID = "";
    public int width = 950;
    public int height = 250;
    public string lanType;

    protected void Page_Load(object sender, EventArgs e)
    {
        userID = UrlParamTransition.DecodeParam(Request.QueryString["userID"]);
        // A missing width or height gives 0, which replaces the 950 and 250 field defaults.
        width = Convert.ToInt32(Request.QueryString["width"]);
        height = Convert.ToInt32(Request.QueryString["height"]);
        lanType = UrlParamTransition.DecodeParam(Request.QueryString["lanType"]);
        // An empty or missing lanType falls back to "Chinese".
        if (string.IsNullOrEmpty(lanType))
        {
            lanType = "Chinese";
        }
        //语言类型
        txtLangType.Value = lanType;

        WFApplictionStore wfAppStore = new WFApplictionStore();
        //这段代码要和项目组提前约定语言类型
        wfAppStore.InitLanConfig();
        //这段代码需要在初始化语言映射词典之后调用
        wfAppStore.InitLanUser(userID, lanType);
    }
}
