/*
 * On the first load, builds navigation content for one function group, whose ID comes with the
 * height and width from the page parameters. It uses the session's cached permissions and language
 * and puts the result into the tab container. Postbacks only refresh strGUID. Errors raised while
 * building are shown as a browser alert with the exception message.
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

/// <summary>
/// 主页面
/// <summary>
public partial class WebPage_Remind_GroupFunRemindMain : EMSessionPage
{
    public string strMode = "";
    public string strGUID = "";
    public string strLanguage = "";
    protected HtmlInputHidden txtAppID;
    protected HtmlGenericControl tabsContent;
    protected HtmlGenericControl tabMainBox;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        //必须调用基类 Page_Load 因为他缓存的CurrentUserID
        base.Page_Load(sender, e);
        strGUID = base.GUID;

        //一定要在窗体加载中第一个设置session的值！                        
        if (!this.Page.IsPostBack)
        {
            // All three parameters must be integers or int.Parse throws. Twenty pixels are added
            // to the requested height and the box uses that full value, so Height 580 gives 600px.
            int iHeight = int.Parse(this.XmlParam.GetParamValue("Height")) + 20;
            int iWidth = int.Parse(this.XmlParam.GetParamValue("Width"));
            int iGourpId = int.Parse(this.XmlParam.GetParamValue("GroupId"));
            CreateTabPage(iGourpId, iHeight, iWidth);
            
            this.txtAppID.Value = EMSessionBaseInfo.AppID;
        }

    }
    //绘制Tab页
  
    private void CreateTabPage(int iGourpId,int iH, int iW)
    {
        string strURL = Request.Url.ToString();
        try
        {
            EMClientDataCache DataCache = new EMClientDataCache();
            DataCache.DataCacheContainer = Application;
            EntitySet<PopedomOperate> infoSet = null;
            // The key joins "Popedom" with the session ID so each session reads its own permission
            // set, which may still be null when handed to the navigator.
            DataCache.LoadPersonalData("Popedom" + EMSessionID, out infoSet);
            // A new navigator is created per call. This NavBuild overload takes the group ID
            // before the size, and only its content output is placed on the page; TabsTitle is
            // discarded.
            EMCreateFlowNav sGroupFlowNav = new EMCreateFlowNav();
            sGroupFlowNav.EMPopedomOperate = infoSet;
            sGroupFlowNav.EMLanguage = this.EMSessionBaseInfo.Language;
            String TabsTitle = "";
            String TabsContent = "";
            sGroupFlowNav.NavBuild(iGourpId,iW, iH, out TabsTitle, out  TabsContent);
            tabsContent.InnerHtml = TabsContent;
            tabMainBox.Style.Add("height", (iH ).ToString() + "px");
        }
        catch (Exception ex)
        {
            MinoLix.Javascript.JavaScriptAdapter js = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
            js.Initiator = Response;
            js.Alert(ex.Message);
        }
    }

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

}
