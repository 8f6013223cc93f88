/*
 * Builds the second-level navigation page for the NavName passed in the query string. On the first
 * load it reads the height and width, HTML-encodes NavName for the title and builds the tab HTML.
 * CreateTabPageS loads the user's cached permission set, hands it to EMCreateFlowNav with the
 * language and size, and puts the returned HTML into tabsContent.
 */
using System;
using MinoLix.Javascript;
using MinoLix.EMData;
using Mirono.DEO.Typed;


public partial class WebPage_Main_SecondMain : EMSessionPage
{
    public string PageTitle = "";
    public string strMode = "";
    public string strGUID = "";
    public string strLanguage = "";
    MinoLix.FlowNav.EMCreateFlowNav sFlowNav = new MinoLix.FlowNav.EMCreateFlowNav();
    public string strcmdAddTabSheetName = "";
    public string strcmdAddTabSheetTitle = "";
    public string strcmdAddFunctionName = "";
    public string strcmdAddFunctionTitle = "";
    public string strcmdAddotherName = "";
    public string strcmdAddotherTitle = "";
    public string strcmdSaveName = "";
    public string strcmdSaveTitle = "";
    public string strcmdCloseName = "";
    public string strcmdCloseTitle = "";
    /// <summary>
    /// Public, and set only on the first load from the "Height" parameter.
    /// </summary>
    public int iHeight;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        strGUID = GUID; //传当前页面的Guid
        strLanguage = Language; //传当前的语言环境
        if (!this.Page.IsPostBack)
        {
            // int.Parse throws on a missing or non-numeric value, and Page_Load has no catch
            // around it.
            iHeight = int.Parse(XmlParam.GetParamValue("Height"));
            int iWidth = int.Parse(XmlParam.GetParamValue("Width"));
            string NavName = Request.QueryString["NavName"].ToString();
            // Only the title is HTML-encoded; the builder receives NavName as it was sent.
            this.PageTitle = Server.HtmlEncode(NavName);
            CreateTabPageS(iHeight, iWidth, NavName); //调用流程导航类
            this.txtAppID.Value = EMSessionBaseInfo.AppID;
        }
    }
    /// <summary>
    /// 得到“TabSheet”串
    /// </summary>
    /// <param name="iH">页面高度</param>
    /// <param name="iW">页面宽度</param>
    /// <param name="NavName">点击权限导航传来的导航名</param>
    private void CreateTabPageS(int iH, int iW, string NavName)
    {
        string PageName = Request.Url.ToString();
        try
        {
            EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
            clientCache.DataCacheContainer = Application;
            EntitySet<PopedomOperate> PopedomOperateEntity = null;
            // The permission data is cached per session under the key "Popedom" followed by
            // EMSessionID.
            clientCache.LoadPersonalData("Popedom" + EMSessionID, out PopedomOperateEntity);
            sFlowNav.EMPopedomOperate = PopedomOperateEntity;
          
            sFlowNav.EMLanguage = EMSessionBaseInfo.Language;
            string sHTML = "";
            sFlowNav.SecondManNavBuild(NavName, strLanguage, iW, iH, out sHTML);
            tabsContent.InnerHtml = sHTML;
            // The outer box is 30 pixels shorter than the page, so a height of 600 gives "570px".
            tabMainBox.Style.Add("height", (iH - 30).ToString() + "px");
            return;
        }
        catch (Exception Ex)
        {
            // Any failure while building is shown to the user as an alert, and tabsContent keeps
            // its markup content.
            JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
            js.Initiator = Response;
            js.Alert(Ex.Message);
        }
    }
}
