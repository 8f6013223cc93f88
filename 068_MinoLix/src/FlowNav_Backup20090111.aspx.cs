/*
 * On the first, non-postback load, builds navigation tabs from the session's cached permission
 * entries and the session language. The generated title and content markup go into the page's tab
 * containers, sized from the Height and Width parameters. Postbacks only refresh strGUID. Any
 * exception raised while building is shown to the browser as an alert with its message.
 */
using System;
using System.Configuration;//添加
using System.Data; //添加
using System.Data.SqlClient; //添加
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Mirono.DEO.Typed;
using Mirono.DEO;

using MinoLix.FlowNav;
using MinoLix.BaseBusiness;
using MinoLix.EMData;
using EMDataCache;
using MinoLix.Util.Xml;
using MinoLix.Javascript;

/// <summary>
/// 主页面
/// <summary>
public class EMSoft_MainPage_FlowNav : EMSessionPage
{
    protected HtmlHead Head1;
    protected HtmlInputHidden txtAppID;
    protected HtmlGenericControl tabsContent;
    protected HtmlGenericControl tabMainBox;
    protected HtmlGenericControl tabsTitle;
    protected HtmlForm form1;

    public string strMode = "";
    public string strGUID = "";
    public string strLanguage = "";
    /// <summary>
    /// One navigator per page instance; permissions and language are set on it before NavBuild is
    /// called.
    /// </summary>
    private EMCreateFlowNav sFlowNav = new EMCreateFlowNav();

    /// <summary>
    ///应用程序的 Profile。内置的 ASP.NET 代码提供对此 Profile 中类型化
    ///属性的访问。
    ///</summary>
    protected new global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    ///应用程序的 ApplicationInstance。内置的 ASP.NET 代码提供对此 ApplicationInstance 中类型化
    ///属性的访问。
    ///</summary>
    protected new global::System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }


    protected void Page_Load(object sender, EventArgs e)
    {
        //必须调用基类 Page_Load 因为他缓存的CurrentUserID
        base.Page_Load(sender, e);
        strGUID = base.GUID;

        //一定要在窗体加载中第一个设置session的值！                        
        if (!this.Page.IsPostBack)
        {
            // Both parameters must parse as integers or int.Parse throws before any tab is built.
            // The height is kept in the public iHeight field, while the width stays local.
            iHeight = int.Parse(this.XmlParam.GetParamValue("Height"));
            int iWidth = int.Parse(this.XmlParam.GetParamValue("Width"));
            CreateTabPageS(iHeight, iWidth);
            txtAppID.Value = EMSessionBaseInfo.AppID;
        }


    }
    //绘制Tab页
    private void CreateTabPageS(int iH, int iW)
    {
        string strURL = Request.Url.ToString();
        try
        {
            EMClientDataCache DataCache = new EMClientDataCache();
            DataCache.DataCacheContainer = Application;
            EntitySet<PopedomOperate> infoSet = null;
            // The key joins "Popedom" with the session ID so each session reads its own permission
            // set. infoSet starts as null and is handed to the navigator with whatever
            // LoadPersonalData leaves in it.
            DataCache.LoadPersonalData("Popedom" + EMSessionID, out infoSet);
            sFlowNav.EMPopedomOperate = infoSet;
            sFlowNav.EMLanguage = this.EMSessionBaseInfo.Language;
            String TabsTitle = "";
            String TabsContent = "";
            sFlowNav.NavBuild(iW, iH, out TabsTitle, out  TabsContent);
            tabsContent.InnerHtml = TabsContent;
            tabsTitle.InnerHtml = TabsTitle;
            // The box is 30 pixels shorter than the requested height, so Height 600 gives 570px.
            tabMainBox.Style.Add("height", (iH - 30).ToString() + "px");
        }
        catch (Exception ex)
        {
            JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
            js.Initiator = Response;
            js.Alert(ex.Message);
        }
    }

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
    public int iHeight;
}
