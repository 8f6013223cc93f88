/*
 * Builds the main shell page for a signed-in user and renders its top navigation menu. Every
 * request copies query-string values and session values into hidden fields. Only the first load
 * stores user details, per-user permission flags and screen size in application state, and
 * registers the localized reminder texts. CreateNav then runs on every request, including
 * postbacks. For each navigation group it keeps the group only if IsLoadGroupNav finds a function
 * the user holds some right on, and it builds that group's second- and third-level HTML through
 * AddNav2Html and CreateFunListHtml. Permission checks read the per-session "Popedom" entity set
 * from the application-level client cache.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using System.Text;
using System.Linq;
using MinoLix.EMData;
using System.Web.SessionState;
using Mirono.DEO.Typed;
using MinoLix.NavGroup;

public partial class Contract_Main_Main : EMSessionPage
{
    /// <summary>
    /// Default exit caption. The two fields after it are replaced by their localized text in
    /// Page_Load.
    /// </summary>
    public string s_ExitTitle = "退出";
    public string curPostTitle = "岗位";
    public string s_OpenPostTitle = "双击打开更换岗位";
    /// <summary>
    /// Usable content height: the Height query value minus 60. For example, Height=800 gives 740.
    /// </summary>
    public int iH;
    public string dis_Nav = "none";
    public string s_GUID = "";
    public string dis_ContentIfr = "none";
    public string bodyBGColor = "#ffffff";
    /// <summary>
    /// Targets for the out parameters of AddNav2Html. CreateNav overwrites both for each group
    /// before appending them.
    /// </summary>
    private string nav2Html = string.Empty;
    private string nav3Html = string.Empty;
    private string companyTitle;
    private string Slogan;
    public string systemInfoBox;
    private string welComeText = "";
    /// <summary>
    /// Shared cache accessor. Page_Load points it at Application before CreateNav runs, and both
    /// IsLoadGroupNav and CreateFunListHtml read permissions through it.
    /// </summary>
    private EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    private int iRow = 0;
    List<string> ImgList = new List<string>();

    protected void Page_Load(object sender, EventArgs e)
    {
        //存放标题
        companyTitle = string.IsNullOrEmpty(ConfigurationManager.AppSettings["CompanyTitle"]) ? "瑞企协同管理平台" : ConfigurationManager.AppSettings["CompanyTitle"].ToString();
        Slogan = string.IsNullOrEmpty(ConfigurationManager.AppSettings["Slogan"]) ? "星河信息" : ConfigurationManager.AppSettings["Slogan"].ToString();
        welComeText = Slogan;

        base.Page_Load(sender, e);
        clientCache.DataCacheContainer = Application;

        // Each query value is null when the parameter is absent and is copied to its hidden field
        // as-is.
        string GNID = Request.QueryString["GNID"];
        string SourceID = Request.QueryString["SourceID"];
        string PageName = Request.QueryString["PageName"];
        string Execmode = Request.QueryString["ExecMode"];
        String OpenType = Request.QueryString["OpenType"];

        txtGNID.Value = GNID;
        txtSourceID.Value = SourceID;
        txtPageName.Value = PageName;
        txtExecMode.Value = Execmode;
        txtOpenType.Value = OpenType;
        txtGUID.Value = GUID;
        s_GUID = GUID;

        // The current user ID goes into a hidden field and is later passed to InitLanUser on first
        // load.
        txtUserCode.Value = EMSessionBaseInfo.CurrentUserID;

        //取得公司信息标题
        AccessROServer as1 = new AccessROServer();
        string hcompanyXml, ErrMsg;
        // The page title is set to the configured company title only when the company info loads
        // successfully. Otherwise the title is left unchanged.
        if (as1.GetCompanyInfo().Load(out hcompanyXml, out ErrMsg))
        {
            DataSet hcompanyDs = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(hcompanyXml);

            this.Page.Title = companyTitle;
        }

        string PageHeight = Request.QueryString["Height"];

        string TreeMode = Request.QueryString["TreeMode"];


        txtOpenFunMode.Value = Request.QueryString["OpenFunMode"];
        txtLanguage.Value = EMSessionBaseInfo.Language;
        // FunTabNum must exist in the app settings. If the key is missing, calling ToString on the
        // null value throws.
        txtFunTabNum.Value = ConfigurationManager.AppSettings["FunTabNum"].ToString();
        // The same variable is passed for both ref parameters, so whatever the lookup writes back
        // ends up in that one field. The built-in text is what goes in.
        GetEMLanguageRef(9810055, ref curPostTitle, ref curPostTitle);
        GetEMLanguageRef(9810056, ref s_OpenPostTitle, ref s_OpenPostTitle);
        String s_LoadData = "正在加载数据，请稍候......";
        GetEMLanguageRef(9810051, ref s_LoadData, ref s_LoadData);

        div_loadTitle.InnerText = s_LoadData;

        // Width must be present and numeric. A missing or non-integer value makes int.Parse throw
        // before anything below runs.
        int width = int.Parse(Request.QueryString["Width"]);

        // Height has the same requirement. For example, Height=700 gives iH=640.
        iH =int.Parse( PageHeight ) - 60;

        txtAppID.Value = EMSessionID;
        txtSysAppID.Value = EMSessionBaseInfo.AppID;
        // First-request-only setup. Postbacks skip it, so the application-state entries written
        // here keep their values from the initial load.
        if (!this.IsPostBack)
        {
            // Image names are indexed by position.
            ImgList.Add("ck.gif");
            ImgList.Add("042.gif");
            ImgList.Add("021.gif");
            ImgList.Add("030.gif");
            ImgList.Add("048.gif");
            ImgList.Add("052.gif");
            hidCurrentUser.Value = UserID;
            // Must run before the menu is built because it also fills the user-name display.
            InitApplicationAndTxtForUser();
            string onLine = "在线";
            GetEMLanguageRef(9810057, ref onLine, ref onLine);
            txtTreeMode.Value = "EMCommon";

            XmlDocument doc = new XmlDocument();
            doc.Load(Server.MapPath("../../NavFunList.xml"));
            bool isIE = this.Page.Request.Browser.Browser == "IE";
            LoadRemindInfo();

            GetBeginDate();

            WFApplictionStore swp = new WFApplictionStore();
            swp.InitLanConfig();
            swp.InitLanUser(txtUserCode.Value, EMSessionBaseInfo.Language);
            // Screen size is stored in Application under a key built from the user ID. All
            // sessions of the same user therefore share one value, and the last load wins. The
            // stored width is 30 less than the value given, so screenWidth=1366 is stored as 1336.
            // Both screen parameters are required on first load, or int.Parse throws.
            Application.Set(UserID + "-ScreenHeight", int.Parse(Request.QueryString["screenHeight"]));
            Application.Set(UserID + "-ScreenWidth", int.Parse(Request.QueryString["screenWidth"]) - 30);
        }
        // Runs on every request, so the menu is rebuilt from the current group data and
        // permissions each time.
        CreateNav();

    }

    private void InitApplicationAndTxtForUser()
    {
        //桌面相关
        LoginUserSummaryInfoEntity userInfoEntity = (LoginUserSummaryInfoEntity)Application.Get(UserID + "Entity");
        string ds_sSQL, ErrMsg;
        MinoLix.CommonService.CalnoTro cm = new MinoLix.CommonService.CalnoTro();

        // View 104 is queried for the current user. Its XML result is turned into a DataSet, and
        // only the first row of the first table is used.
        if (cm.GetViewDataXml(104, EMSessionBaseInfo.CurrentUserID, out ds_sSQL, out ErrMsg))
        {
            DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(ds_sSQL);
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
            {
                DataRow dr = ds.Tables[0].Rows[0];
                // Shows the person's name together with the current post name. The arrow hints at
                // the post switch offered in the system box.
                div_userName.InnerText = dr["姓名"] + "(" + userInfoEntity.strPostName + "↓)";

                // The registered script defines visistrichcm, the function the link's onclick
                // calls. The two names must stay identical.
                StringBuilder sbLinkScript = new StringBuilder();
                sbLinkScript.Append("function visistrichcm()");
                sbLinkScript.Append("{");
                sbLinkScript.Append("  window.open(\"http://www.software-forum.example\");");
                sbLinkScript.Append("}");
                div_Link_we.InnerHtml = "<a  style=\"cursor: pointer; padding:2px 5px 2px 5px\"  onclick=\"visistrichcm()\">管理软件论坛</a>";
                this.ClientScriptBlockRegister("visistrichcmscript", "<script style=\"height:0px;\" type=\"text/javascript\" language=\"javascript\">" + sbLinkScript.ToString() + "</script>");


                // The import flag stays false when the column is absent or the cell is DBNull. Any
                // text other than a boolean literal makes bool.Parse throw.
                bool flag = false;
                if (ds.Tables[0].Columns.Contains("允许导入Excel"))
                {
                    flag = dr["允许导入Excel"] != DBNull.Value && bool.Parse(dr["允许导入Excel"].ToString());
                }
                // Stored per user in application state so other pages can look it up by this exact
                // key.
                Application.Set("Emp_ImportExcel_" + EMSessionBaseInfo.CurrentUserID, flag);

                //获取是否允许使用印章
                bool isAllowSign = false;
                if (ds.Tables[0].Columns.Contains("允许盖章"))
                {
                    isAllowSign = dr["允许盖章"] != DBNull.Value && bool.Parse(dr["允许盖章"].ToString());
                }
                // This key has no underscore between the prefix and the user ID, unlike the import
                // key above. Readers must build it the same way.
                Application.Set("Emp_Sign" + EMSessionBaseInfo.CurrentUserID, isAllowSign);

            }
        }
    }



    /// <summary>
    /// 生成系统信息框
    /// </summary>
    private string CreatSystemInfoBox()
    {
        // The first three links call the client functions sel_PostCode and OpenActiveFun. The help
        // link is a relative path two levels above this page.
        StringBuilder sb = new StringBuilder();
        sb.Append("<ul>");
        sb.Append("<li><a href=\"javascript:void(0)\" onclick=\"sel_PostCode()\">切换岗位</a></li>");
        sb.Append("<li><a href=\"javascript:void(0)\" onclick=\"OpenActiveFun('','修改密码','','修改密码')\">修改密码</a></li>");
        sb.Append("<li><a href=\"javascript:void(0)\" onclick=\"OpenActiveFun('','个性配置','','个性配置')\">个性配置</a></li>");
        sb.Append("<li><a href=\"../../Help/HelpIndex.htm\">帮助</a></li>");
        sb.Append("</ul>");
        return sb.ToString();
    }

    private void InitDevNavFun(XmlDocument ExtendXML)
    {
        EMFuntionNav the_EMNav = new EMFuntionNav();

        the_EMNav.EMSessionID = EMSessionID;
        the_EMNav.clientApplication = Application;
        the_EMNav.UserID = UserID;
        the_EMNav.Language = Language;
        the_EMNav.ExtendNavFunList = ExtendXML;

        this.bodyBGColor = "white";
    }

    private void CreatorFunTab()
    {

        NavGroupBll groupBll = new NavGroupBll();

        DataSet ds = groupBll.GetNavGroupDataSet();

        string s_Language = EMSessionBaseInfo.Language;

        StringBuilder the_sb = new StringBuilder();

        the_sb.Append("<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\">");
        the_sb.Append("<tr><td>");

        AddTab(the_sb, "主页", "-1");
        iRow++;

        the_sb.Append("</td>");
        the_sb.Append("</tr>");
        the_sb.Append("<tr style='height:5px;'><td></td></tr>");

        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            string groupId = dr["GroupID"].ToString();
            if (!IsLoadGroupNav(groupId))
            {
                continue;
            }
            the_sb.Append("<tr>");
            the_sb.Append("<td>");

            AddTab(the_sb, dr[s_Language].ToString(), groupId);
            iRow++;
            the_sb.Append("</td>");
            the_sb.Append("</tr>");
            the_sb.Append("<tr style='height:5px;'><td></td></tr>");
        }

        the_sb.Append("</tr>");

        the_sb.Append("</table>");
    }


    private string AddTab(StringBuilder b, string s_title, string groupId)
    {
        string img = "014.gif";
        if (iRow < ImgList.Count)
        {
            img = ImgList[iRow].ToString();
        }
        b.Append("<div class='navBtn'  onclick=\"showPopFunList(event,'in','" + groupId + "')\" style=\"height:80px;background-image:url(../Images/FlowNavFunction/" + img + "); width:130px;\" >");
        b.Append("<div style='padding-top:60px;font-weight:bold; ' onclick=\"showPopFunList(event,'in','" + groupId + "')\">" + s_title + "</div>");

        b.Append("</div>");

        return b.ToString();
    }

    private void LoadNavGroupData()
    {
        NavGroupBll groupBll = new NavGroupBll();

        DataSet ds = groupBll.GetNavGroupDataSet();

        string s_Language = EMSessionBaseInfo.Language;
        if (EMSessionBaseInfo.Language == "English")
        {
            this.txtClassStyle.Value = "panel-header";
        }
        else
        {
            this.txtClassStyle.Value = "panel-headerCh";
        }

        StringBuilder the_sb = new StringBuilder();
        int s_h = iH - 10;

        the_sb.Append("<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\" style=\"width:157px; background-color: White;\">");
        the_sb.Append("<tr valign=\"top\"><td>");

        the_sb.Append("<table cellpadding=\"0\" cellspacing=\"0\" border=\"0\" style=\"width:100%; \">");
        the_sb.Append("<tr>");
        AddTabs(the_sb, "-1");
        the_sb.Append("常用");
        the_sb.Append("</td>");


        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            string groupID = dr["GroupID"].ToString();
            if (!IsLoadGroupNav(groupID))
            {
                continue;
            }
            the_sb.Append("<tr>");
            this.AddTabs(the_sb, groupID);
            the_sb.Append(dr[s_Language].ToString());
            the_sb.Append("</td>");
        }
        the_sb.Append("</table>");

        the_sb.Append("</td>");

        the_sb.Append("<td style='border-left:solid 1px gray;'>");
        the_sb.Append("<iframe style=\"width:100%; height:" + s_h + "px\" frameborder=\"0\" id=\"ifrTreePage\"></iframe>");
        the_sb.Append("</td>");
        the_sb.Append("</tr>");

        the_sb.Append("</table>");
    }

    private void AddTabs(StringBuilder b, string s_groupId)
    {
        if (s_groupId == "-1")
        {
            b.Append("<td style=\"width:20px; cursor:default;font-weight:normal; \" id=\"td_common\" onclick=\"LoadCurrentFunList(this,'" + s_groupId + "')\" class='" + txtClassStyle.Value + "'>");
            return;
        }
        b.Append("<td style=\"width:20px; cursor:default;font-weight:normal; \" onclick=\"LoadCurrentFunList(this,'" + s_groupId + "')\" class='" + txtClassStyle.Value + "'>");

    }

    /// <summary>
    /// 判断NavGroupXML是否存在当前用户权限范围的功能编号
    /// </summary>
    /// <param name="groupId"></param>
    /// <returns></returns>
    private bool IsLoadGroupNav(string groupId)
    {
        // Loads the permission set cached for this session. If nothing is cached, hashPow stays
        // null and the FindFirst call below throws, so permissions must be cached before this page
        // loads.
        EntitySet<PopedomOperate> hashPow = null;
        clientCache.LoadPersonalData<PopedomOperate>("Popedom" + EMSessionBaseInfo.SessionID, out hashPow);
        bool flag = false;
        NavGroupBll bLL=new NavGroupBll();
        // Each call creates a fresh NavGroupBll and queries the group's rows. CreateNav calls this
        // once per group.
        foreach (DataRow dr in bLL.GetCurrentGroupDataSet(groupId).Tables[0].Rows)
        {
            // Rows without a function number are ignored. A non-numeric number makes int.Parse
            // throw.
            if (string.IsNullOrEmpty(dr["功能编号"].ToString()))
            {
                continue;
            }
            PopedomOperate po = hashPow.FindFirst("FunctionID", int.Parse(dr["功能编号"].ToString()));
            if (po == null)
            {
                continue;
            }
            // Any one of the seven rights is enough, and the method returns at the first match.
            // For example, if a group holds A (no permission entry) and B (Browse only), it
            // returns true at B.
            if (po.Add || po.Browse || po.Complement || po.Delete || po.Modify || po.Output || po.Sum)
            {
                flag = true;
                return flag;
            }
        }
        return flag;
    }

    private void GetBeginDate()
    {
        // Default of 5, kept when no personality config is cached or the current user has no entry
        // in it.
        this.txtdate.Value = "5";
        // A separate cache instance on Application. This key uses EMSessionID, whereas the
        // permission key uses EMSessionBaseInfo.SessionID.
        EMDataCache.EMClientDataCache cClient = new EMDataCache.EMClientDataCache();
        cClient.DataCacheContainer = this.Application;
        EntitySet<SysEMPersonalityConfig> htConfig = null;
        cClient.LoadPersonalData<SysEMPersonalityConfig>("SysEMPersonalityConfig" + this.EMSessionID, out htConfig);
        if (htConfig != null)
        {
            SysEMPersonalityConfig config = htConfig.FindFirst("UserID", EMSessionBaseInfo.CurrentUserID);
            if (config != null)
            {
                this.txtdate.Value = config.DefaultRemindAheadDateNumber.ToString();
            }
        }
    }


    //加载功能操作语言化弹出框信息
    private void LoadRemindInfo()
    {
        // The three default messages are localized and then added under the same numbers as their
        // language entries. The result is emitted as a script block under the key "remind_Info".
        MinoLix.Language.EMLanguageRemindInfo pInfo = new MinoLix.Language.EMLanguageRemindInfo();

        string s_Handet = "我的桌面?";
        string Msg_MaxLimit = "最大窗口数限制【$】，请先关闭部分窗口";
        string mainClosed = "您如果关闭主页窗口，会导致您断开与服务器的连接，您的很多请求将不能实现，您真的要退出系统吗？";

        GetEMLanguageRef(269, ref s_Handet, ref s_Handet);
        GetEMLanguageRef(271, ref Msg_MaxLimit, ref Msg_MaxLimit);
        GetEMLanguageRef(263, ref mainClosed, ref mainClosed);
        pInfo.Add(269, s_Handet);
        pInfo.Add(271, Msg_MaxLimit);
        pInfo.Add(263, mainClosed);
        this.ClientScriptBlockRegister("remind_Info", pInfo.JsRemindInfo());


    }



    private void CreateNav()
    {

        // Filled on every request, together with the menu.
        systemInfoBox = this.CreatSystemInfoBox();

        NavGroupBll groupBll = new NavGroupBll();

        DataSet ds = groupBll.GetNavGroupDataSet();

        string language = EMSessionBaseInfo.Language;

        StringBuilder b = new StringBuilder();
        // The layout is a 5% spacer, a 90% menu area and another 5% spacer, all floated left.
        b.Append("<div style=\"width:5%; float:left;\">&nbsp;</div>");


        b.Append("<div style=\"width:90%;float:left;\"><ul class=\"mv_nav\">");
        b.Append("<li  id=\"mainPage\"><a href=\"#\" class=\"navfont\">主页</a></li>");

        // Case-sensitive exact match on the user ID. The admin module list is rendered without any
        // permission filtering.
        if (UserID == "Admin")
        {
            DataSet dsAdminList = new NavGroupBll().GetEMAdminModuleListDataSet();
            b.Append("<li  id=\"AdminTools\"><a href=\"#\" class=\"navfont\">管理工具</a>");

            b.Append("       <div class=\"clr\"></div>");
            b.Append("              <div class=\"nav2\" style=\"display:none\">");
            b.Append("                  <div class=\"nav2title\">");
            b.Append("<div class=\"nav2titleitem nav2itemwidth\">");
            b.Append("      <img src=\"../Images/P_leftbtn.gif\" style=\"width:12px; height:12px;vertical-align:middle;\"/><span>");
            b.Append("管理员工具");
            b.Append("      </span>");
            b.Append("</div>");

            b.Append("                   </div>");
            b.Append("                      <div class=\"clr\"></div>");
            b.Append("                  <div class=\"nav2centent\">");
            string adminNav = CreateAdminNavHtml(dsAdminList);
            b.Append(adminNav);

            b.Append("                  </div>");
            b.Append("                      <div class=\"clr\"></div>");
            b.Append("                      <div class=\"nav2title nav2footer\">" + Slogan + "</div>");
            b.Append("               </div>");
            b.Append("</li>");
        }
        // Groups appear in dataset order. The display column is named after the session language,
        // so Language "English" reads dr["English"]. That column must exist.
        foreach (DataRow dr in ds.Tables[0].Rows)
        {

            string groupID = dr["GroupID"].ToString();
            if (!IsLoadGroupNav(groupID))
            {
                continue;
            }
            string menuTitle = dr[language].ToString();
            // The group title is passed to secondNav and also shown as the link text.
            b.Append("<li><a href=\"javascript:void(0)\" onclick=\"secondNav('" + menuTitle + "')\"  class=\" navfont\">" + menuTitle + "</a>");

            b.Append("       <div class=\"clr\"></div>");
            b.Append("              <div class=\"nav2\" style=\"display:none\">");
            b.Append("                  <div class=\"nav2title\">");
            // The title list goes into the nav2title div and the function lists into nav2centent.
            // Both are produced in the same menu order, and a title is added only when its list is
            // non-empty, so the two stay aligned.
            this.AddNav2Html(groupID, out nav2Html, out nav3Html);
            
            b.Append(nav2Html);

            b.Append("                   </div>");
            b.Append("                      <div class=\"clr\"></div>");
            b.Append("                  <div class=\"nav2centent\">");
            b.Append(nav3Html);

            b.Append("                  </div>");
            b.Append("                      <div class=\"clr\"></div>");
            b.Append("                      <div class=\"nav2title nav2footer\">" + Slogan + "</div>");
            b.Append("               </div>");
            b.Append("</li>");

        }
        b.Append("</ul></div>");
        b.Append("<div style=\"width:5%;float:left;\">&nbsp;</div>");

        // Replaces the whole menu container with the newly built markup.
        this.emnav.InnerHtml = b.ToString();

    }

    private void AddNav2Html(string GroupID, out string nav2Html, out string nav3Html)
    {
        StringBuilder the_sb = new StringBuilder();
        NavGroupBll groupBll = new NavGroupBll();

        // All function rows of this group. Each row carries its menu name, function number,
        // visibility and localized titles.
        DataSet ds = groupBll.GetCurrentGroupDataSet(GroupID);

        DataSet ds_mem = new NavGroupBll().GetCurrentMenuListDataSet();

        // Menu names from the group's rows with duplicates removed. Each name becomes one
        // second-level heading candidate.
        System.Collections.Generic.List<string> nav2Titles = System.Data.DataTableExtensions.AsEnumerable(ds.Tables[0]).Select<System.Data.DataRow, string>(dr => dr["菜单名称"].ToString()).Distinct().ToList();
        string navfun = string.Empty;
        // Assigned first because it is an out parameter, then concatenated once per menu.
        nav3Html = string.Empty;
        foreach (string nav in nav2Titles)
        {
            bool exits = false;
            // exits is true only when the menu produced visible entries. For example, with menus X
            // (nothing permitted) and Y (one permitted function), both outputs contain only Y.
            nav3Html += CreateFunListHtml(ds, nav, out exits);
            if (exits)
            {
                //生成二级菜单 
                the_sb.Append("<div class=\"nav2titleitem nav2itemwidth\">");
                the_sb.Append("      <img src=\"../Images/P_leftbtn.gif\" style=\"width:12px; height:12px;vertical-align:middle;\"/><span>");
                the_sb.Append(nav);
                the_sb.Append("      </span>");
                the_sb.Append("</div>");
            }
        }
        nav2Html = the_sb.ToString();
    }

    private string CreateFunListHtml(DataSet ds, string menuName, out bool existsNav3)
    {
        existsNav3 = false;
        StringBuilder the_sb = new StringBuilder();
        EntitySet<PopedomOperate> hashPow = null;
        // Re-points the shared cache and reloads the session permissions on every call, which
        // means once per menu name.
        clientCache.DataCacheContainer = this.Application;
        clientCache.LoadPersonalData<PopedomOperate>("Popedom" + EMSessionBaseInfo.SessionID, out hashPow);

        // Single quotes are doubled to fit DataTable.Select filter syntax, so O'Brien becomes
        // 'O''Brien'. A null menu name filters on the empty string.
        DataRow[] drArr = ds.Tables[0].Select("菜单名称='" + (menuName ?? string.Empty).Replace("'", "''") + "'");

        the_sb.Append("                        <div class=\"nav2cententitem nav2itemwidth\">");
        the_sb.Append("                                <div class=\"itemlist\">");
        the_sb.Append("<ul class=\"nav3\">");
        foreach (DataRow dr in drArr)
        {
            if (!string.IsNullOrEmpty(dr["功能编号"].ToString()))
            {
                int funcode = int.Parse(dr["功能编号"].ToString());

                // A DBNull ShowInNav means the function is shown, and an explicit false hides it.
                // Other text makes bool.Parse throw.
                if ((dr["ShowInNav"] == DBNull.Value) || (bool.Parse(dr["ShowInNav"].ToString())) == true)
                {

                    // Under this translate-version evaluation mode, the fixed set of function
                    // codes listed below is left out of the menu.
                    if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerEvaluate() == MinoLix.Translate.TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate)
                    {
                        if ((funcode == 543) || (funcode == 544) || (funcode == 545) || (funcode == 548) || (funcode == 549) || (funcode == 539) || (funcode == 538) || (funcode == 542) || (funcode == 540)|| (funcode == 541)||(funcode == 551))
                        {
                            continue;
                        }
                    }
                    // A function with no permission entry is skipped.
                    PopedomOperate po =  hashPow.FindFirst("FunctionID", funcode);

                    if (po == null)
                    {
                        continue;
                    }
                    // Any right includes the function and marks the menu as non-empty.
                    if (po.Add || po.Browse || po.Complement || po.Delete || po.Modify || po.Output || po.Sum)
                    {
                        existsNav3 = true;
                        // "English" selects the English name and "FanTi" selects the
                        // traditional-Chinese name. Any other language falls back to the Chinese
                        // name.
                        string title = dr["中文功能名称"].ToString();
                        if (EMSessionBaseInfo.Language == "English")
                            title = dr["英文功能名称"].ToString();
                        else if (EMSessionBaseInfo.Language == "FanTi")
                            title = dr["繁体功能名称"].ToString();


                        // DBNull counts as false. A non-null value is cast directly, so the column
                        // must hold a real boolean, unlike ShowInNav, which is parsed from text.
                        bool allowFunAdd = dr["允许新增作为菜单项"] != DBNull.Value && (bool)dr["允许新增作为菜单项"];
                        // The add icon appears only when the user has the Add right and the
                        // function allows adding from the menu.
                        if (po.Add && allowFunAdd != false)
                        {
                            the_sb.Append("<li  funCode=" + dr["功能编号"].ToString() + " showTitle=" + title + "><a class=\"nav3href\" href=\"#\">" + title + "</a><span title=\"新增" + title + "\" style=\"display:inline-block; width:14px;height:14px; margin-top:5px;\" class=\"menu_addData\"><img src=\"../Images/edit_add.png\" style=\"line-height:12px;\"/></span></li>");
                        }
                        else
                        {
                            the_sb.Append("<li  funCode=" + dr["功能编号"].ToString() + " showTitle=" + title + "><a class=\"nav3href\" href=\"#\">" + title + "</a></li>");
                        }
                    }
                }
            }
        }
        // The menu with this exact name always gets three fixed entries and is always marked
        // non-empty, even when it has no permitted functions.
        if (menuName == "系统")
        {
            existsNav3 = true;
            the_sb.Append(" <li class=\"nav3href\"><a href=\"#\">修改密码</a></li>");
            the_sb.Append(" <li class=\"nav3href\"><a href=\"#\">个性配置</a></li>");
            the_sb.Append(" <li class=\"nav3href\"><a title=\"帮助\" href=\"../../Help/HelpIndex.htm\">帮助</a></li>");
        }
        the_sb.Append("</ul>");
        the_sb.Append("                                 </div>");
        the_sb.Append("                          </div>");
        // An empty string means nothing to show, so AddNav2Html leaves out this menu's heading as
        // well.
        if (!existsNav3)
        {
            return "";
        }
        return the_sb.ToString();
    }

    private string CreateAdminNavHtml(DataSet ds)
    {
        StringBuilder the_sb = new StringBuilder();

        the_sb.Append("                        <div class=\"nav2cententitem nav2itemwidth\">");
        the_sb.Append("                                <div class=\"itemlist\">");
        the_sb.Append("<ul class=\"nav3\">");
        // Every admin module row becomes an entry, whatever the permissions.
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            the_sb.Append("<li  funCode=" + dr["功能编号"].ToString() + " showTitle=" + dr["功能名称"].ToString() + "><a class=\"nav3href\" href=\"#\">" + dr["功能名称"].ToString() + "</a></li>");
        }
        // Appended after all module rows. Its funCode is this text rather than a function number.
        the_sb.Append("<li  funCode=\"刷新缓存\" showTitle=\"刷新缓存\"><a class=\"nav3href\" href=\"#\">刷新缓存</a></li>");
        the_sb.Append("</ul>");
        the_sb.Append("                                 </div>");
        the_sb.Append("                          </div>");
        return the_sb.ToString();
    }

}
