/*
 * Builds the HTML for a function-menu panel and writes its pixel size into hidden fields.
 * Page_Load reads the GroupID query value and picks one of three paths. A value of "-1" gives a
 * shortcut column, plus an administrator column for the "admin" user. "Help" writes nothing. Any
 * other value gives one column per menu name, each listing the functions the current session has
 * some permission on. The permission set and language manager are loaded first in LoadTreeData and
 * are read by the column builders; the row counters those builders fill are read back to size the
 * panel.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Xml;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.NavGroup;
using MinoLix.MainPage;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using MinoLix.Translate;

public partial class WebPage_Main_FunMenuList : EMSessionPage
{
    /// <summary>
    /// Permission records for this session, read from the cache in LoadTreeData. CreateFunList
    /// looks functions up here, so it must not run before the load.
    /// </summary>
    private EntitySet<PopedomOperate> EntitySetOp = null;
    /// <summary>
    /// Its container is set to Application in LoadTreeData, so cached data is read from application
    /// state rather than per request.
    /// </summary>
    private EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    /// <summary>
    /// Built in LoadTreeData; AddHelpFun reads its caption through it, so it is null until that
    /// load.
    /// </summary>
    private EMLanguageManage clientlang;
    string s_groupId;
    /// <summary>
    /// Set by AddAdminTreeNode to its module row count plus 3, then compared against iShourtRows to
    /// pick the panel height.
    /// </summary>
    int AdminTreeNodeNum;
    /// <summary>
    /// Counts the shortcut rows AddShourtFun emits, both plain and "add" entries, but not its two
    /// fixed rows.
    /// </summary>
    int iShourtRows = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The base page load runs first, so EMSessionBaseInfo is presumably ready before the menu
        // reads language, user and session id.
        base.Page_Load(sender,e);
        this.txtGUID.Value = this.GUID;
        LoadTreeData();
    }

    #region private
    /// <summary>
    /// 加载左侧数据
    /// </summary>
    private void LoadTreeData()
    {
        clientCache.DataCacheContainer = this.Application;
        // The key joins "Popedom" and the session id, so each session reads its own permission
        // set.
        clientCache.LoadPersonalData<PopedomOperate>("Popedom" + EMSessionBaseInfo.SessionID, out EntitySetOp);
        clientlang = new EMLanguageManage(EMSessionBaseInfo.Language, clientCache.EMUILanguage);

        NavGroupBll uiNavGroupBll = new NavGroupBll();
        uiNavGroupBll.GetNavGroupDataSet();

        s_groupId = Request.QueryString["GroupID"];

        this.txtgroupID.Value = s_groupId;
        // "-1" selects the shortcut view, "Help" renders nothing, and any other value is treated
        // as a menu group id.
        if (s_groupId == "-1")
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style='border:solid 1px gray;'><tr>");
            sb.Append("<td valign='top' style='border-right:solid 1px #6392CE;'>");
            // AddShourtFun must run before the height calculation below, because it fills
            // iShourtRows.
            sb.Append(AddShourtFun().ToString());
            sb.Append("</td>");
            // The user id is lower-cased first, so "Admin" and "ADMIN" also get the administrator
            // column.
            if (EMSessionBaseInfo.CurrentUserID.ToLower() == "admin")
            {
                sb.Append("<td valign='top' style='border-right:solid 1px #6392CE;'>");
                sb.Append(AddAdminTreeNode().ToString());
                sb.Append("</td>");
                txtWidth.Value = (300).ToString();

 
                // Height follows the taller column. Example: 5 admin modules give AdminTreeNodeNum
                // 8; with 4 shortcuts, 8 is not below 4, so the height is 8*25+60 = 260.
                if (AdminTreeNodeNum < iShourtRows)
                {
                    txtHeight.Value = (2 + iShourtRows) * 25 + 60 + "";
                }
                else
                {
                    txtHeight.Value = AdminTreeNodeNum * 25 + 60 + "";
                }
            }
            else
            {
                txtWidth.Value = (160).ToString();
                // Example: 3 shortcut rows give (2+3)*25+50 = 175.
                txtHeight.Value = (2 + iShourtRows) * 25 + 50 + "";
            }
            sb.Append("</tr></table>");
            this.div_funMenuList.InnerHtml = sb.ToString();
        }
        else if (s_groupId == "Help")
        {
        }
        else
        {
            // AddFunList also reads the field s_groupId directly for its "10" and "5" branches, so
            // that field must be set before this call.
            this.div_funMenuList.InnerHtml = AddFunList(s_groupId);
        }
    }

    /// <summary>
    /// 输出一行功能抬头
    /// </summary>
    /// <param name="b"></param>
    /// <param name="s_Title"></param>
    private void AddFunTitleTr(StringBuilder b, string s_Title)
    {
        b.Append("    <tr class=\"TitleTr\">");
        b.Append("        <td colspan=\"2\" style='border-right:solid 0px #6392CE;'>");
        b.Append(s_Title);
        b.Append("        </td>");
        b.Append("    </tr>");
    }

    /// <summary>
    /// 输出一行功能内容
    /// </summary>
    /// <param name="b"></param>
    /// <param name="funcode"></param>
    /// <param name="funname"></param>
    private void AddFunContentTr(StringBuilder b, string funcode, string funname, string showTitle)
    {
        // Clicking a row calls OpenActiveFun on the parent window, passing an empty first
        // argument, then the code, name and title.
        b.Append("    <tr onclick='parent.OpenActiveFun(\"\",\"" + funcode + "\",\"" + funname + "\",\"" + showTitle + "\")' >");
        b.Append("        <td class=\"funImg\">");
        b.Append("        </td>");
        b.Append("        <td class=\"contenttd\" title='" + showTitle + "'><span>");
        // The full title stays in the title attribute, while the cell shows at most 8 characters.
        // Example: a 10-character title shows as its first 8 characters plus "...".
        if (showTitle.Length > 8)
        {
            b.Append(showTitle.Substring(0, 8) + "...");
        }
        else
        {
            b.Append(showTitle);
        }
        b.Append("        </span></td>");
        b.Append("    </tr>");
    }

    /// <summary>
    /// 比如输入 文档，返回显示在 页面的内容
    /// </summary>
    /// <param name="GroupID"></param>
    /// <returns></returns>
    private string AddFunList(string GroupID)
    {
        StringBuilder b = new StringBuilder();
        DataSet currentMenu = new NavGroupBll().GetCurrentGroupDataSet(GroupID);
        DataSet dsLanguage = new NavGroupBll().GetCurrentMenuListDataSet();

        // One column per distinct value of the "菜单名称" column in the group's rows.
        var varControllName = (from dr in currentMenu.Tables[0].AsEnumerable() select dr["菜单名称"].ToString()).Distinct().ToList();
        int iMaxRow = 0;
        int iRealiColumn = 0;
        b.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style='border:solid 1px gray;'><tr>");
        foreach (string column in varControllName)
        {
            int iRow;
            int iMaxWidth;
            // An empty result means no row passed the filters, so that column is left out and not
            // counted in iRealiColumn.
            string sresult = CreateFunList(currentMenu, column, out iRow, out iMaxWidth).ToString();
            if (!string.IsNullOrEmpty(sresult))
            {
                iRealiColumn++;
                b.Append("<td valign='top' style='border-right:solid 1px #6392CE;'>");
                b.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"tablestyle\">");
                string columnShowTitle = column;
                // The column header defaults to the raw menu name. It is replaced by the value in
                // the column named after the session language, taken from the first row of the
                // language table whose menu name matches.
                if (!DataSetUtil.IsEmptyRows(dsLanguage))
                {
                    DataRow[] drTranslate = dsLanguage.Tables[0].Select("菜单名称='" + column + "'");
                    if (drTranslate.Length > 0)
                    {
                        columnShowTitle = drTranslate[0][EMSessionBaseInfo.Language].ToString();
                    }
                }
                AddFunTitleTr(b, columnShowTitle);
                b.Append(sresult);

                if (iMaxRow < iRow)
                {
                    iMaxRow = iRow;
                }
                //符号管理 插入特殊的功能
                if (s_groupId == "10")
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(Server.MapPath("../../NavFunList.xml"));
                    foreach (XmlNode xn in XmlOperator.GetNodeList(xmldoc, "FunList"))
                    {
                        iMaxRow++;
                        string funcode = xn.Attributes["FunName"].Value;
                        AddFunContentTr(b, xn.Attributes["FunId"].Value, funcode, funcode);
                    }
                }
                b.Append("    <tr>");
                b.Append("        <td colspan=\"2\"   class=\"contenttd\">&nbsp;");
                b.Append("        </td>");
                b.Append("    </tr>");
                b.Append("</table>");
                b.Append("</td>");
            }
        }

        b.Append("<td  valign='top'>");
        b.Append(AddHelpFun(s_groupId));
        b.Append("</td>");
        b.Append("</tr>");
        b.Append("</table>");

        // The value already in txtHeight is compared with the row count. Only when it is smaller
        // is it replaced; for example, iMaxRow 12 gives 12*25+50 = 350.
        if (int.Parse(txtHeight.Value) < iMaxRow)
        {
            txtHeight.Value = iMaxRow * 25 + 50 + "";
        }

        // Example: 3 non-empty columns give 3*140+20 = 440.
        txtWidth.Value=(iRealiColumn * 140+20).ToString();
        //函数求值
        if (s_groupId == "5")
        {
            // Group "5" is also the only group for which AddHelpFun returns a column, so its width
            // grows by 150 (440 becomes 590).
            txtWidth.Value =(int.Parse(txtWidth.Value) + 150).ToString();
        }
        return b.ToString();
    }

    /// <summary>
    /// 输出列表
    /// </summary>
    /// <param name="ds"></param>
    /// <param name="menuName">菜单名称</param>
    /// <param name="iRow">作行数统计帮助</param>
    /// <returns></returns>
    private StringBuilder CreateFunList(DataSet ds, string menuName, out int iRow, out int iMaxWidth)
    {
        StringBuilder b = new StringBuilder();
        iRow = 0;
        iMaxWidth = 0;
        // Rows are selected by exact menu name through a DataTable filter expression.
        DataRow[] select = ds.Tables[0].Select("菜单名称='" + menuName + "'");
        foreach (DataRow item in select)
        {
            // Rows with an empty function id are skipped. A non-empty id must parse as an integer,
            // or int.Parse throws.
            if (!string.IsNullOrEmpty(item["功能编号"].ToString()))
            {
                int iFunId = int.Parse(item["功能编号"].ToString());
                // A DBNull ShowInNav counts as visible; only an explicit false hides the row.
                if (item["ShowInNav"] != DBNull.Value && !bool.Parse(item["ShowInNav"].ToString()))
                {
                    continue;
                }
                if (TranslateVer.GetCurrentTranslateVerEvaluate() == TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate)
                {
                    // When the evaluate setting equals VERCoopNoEvaluate, this fixed set of
                    // function ids is left out. The same list is repeated in AddShourtFun.
                    if (iFunId == 543 || iFunId == 544 || iFunId == 545 ||iFunId==548 || iFunId==549|| iFunId == 539 || iFunId == 538 || iFunId == 542 || iFunId == 540 || iFunId == 541 || iFunId == 551)
                    {
                        continue;
                    }
                }
                PopedomOperate p = EntitySetOp.FindFirst("FunctionID", iFunId);

                if (p == null)
                {
                    continue;
                }
                // A function is listed only if the session has a permission record for it with at
                // least one of the seven operation flags set.
                if (!(p.Add || p.Browse || p.Complement || p.Delete || p.Modify || p.Output || p.Sum))
                {
                    continue;
                }
                string funName = item["中文功能名称"].ToString();
                // The name column depends on the session language: "English" and "FanTi" pick
                // their own columns, and any other value keeps the default column.
                if (EMSessionBaseInfo.Language == "English")
                {
                    funName = item["英文功能名称"].ToString();
                }
                else if (EMSessionBaseInfo.Language == "FanTi")
                {
                    funName = item["繁体功能名称"].ToString();
                }

                // iMaxWidth records the longest name in characters; AddFunList receives it but
                // does not use it in sizing.
                if (iMaxWidth < funName.Length)
                {
                    iMaxWidth = funName.Length;
                }
                AddFunContentTr(b, iFunId.ToString(), funName, funName);
                iRow++;
            }
        }
        // The two fixed rows for this menu are added after the data rows and are not counted in
        // iRow.
        if (menuName == "系统")
        {
            AddFunContentTr(b, "修改密码", "修改密码", "修改密码");
            AddFunContentTr(b, "个性配置", "个性配置", "个性配置");
        }
        return b;
    }
    /// <summary>
    /// 生成系统管理员功能列表
    /// </summary>
    /// <returns></returns>
    private StringBuilder AddAdminTreeNode()
    {
        StringBuilder b = new StringBuilder();
        b.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"tablestyle\">");
        AddFunTitleTr(b, "管理员配置");
        EMMainPageService proxy2 = new EMMainPageService();
        string adminModuleXml;
        string message;
        // The module list comes back as XML through an out parameter and is turned into a DataSet.
        // Every row is listed without a permission check.
        proxy2.GetAdminModuleList(out adminModuleXml, out message);
        DataSet dsAdminModle = DSXmlConvertor.GetDSFromXml(adminModuleXml);
        // The rows are counted before the fixed entries are appended; the +3 is added regardless
        // of whether the signature row appears.
        AdminTreeNodeNum = dsAdminModle.Tables[0].Rows.Count + 3;
        foreach (DataRow dr in dsAdminModle.Tables[0].Rows)
        {
            string funcode = dr["功能名称"].ToString();
            AddFunContentTr(b, dr["功能编号"].ToString(), funcode, funcode);
        }
        // The signature-maintenance row appears only when the sign setting equals VERCoopSign.
        if (TranslateVer.GetCurrentTranslateVerSign() == (TranslateVer.EMTranslateVerSignControlls.VERCoopSign))
        {
            AddFunContentTr(b, "维护电子签章", "维护电子签章", "维护电子签章");
        }
        AddFunContentTr(b, "工作流权限", "工作流权限", "工作流权限");
        AddFunContentTr(b, "刷新缓存", "刷新缓存", "刷新缓存");
        b.Append("    <tr>");
        b.Append("        <td colspan=\"2\" class=\"contenttd\">&nbsp;");
        b.Append("        </td>");
        b.Append("    </tr>");
        b.Append("</table>");
        return b;
    }

    private StringBuilder AddShourtFun()
    {
        StringBuilder b = new StringBuilder();

        b.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"tablestyle\">");
        AddFunTitleTr(b, "常用功能");
        EMMainPageService mainPageService = new EMMainPageService();
        string adminModuleXml;
        string message;
        mainPageService.GetAdminModuleList(out adminModuleXml, out message);
        DSXmlConvertor.GetDSFromXml(adminModuleXml);
        AddFunContentTr(b, "配置常用功能", "配置常用功能", "配置常用功能");
        AddFunContentTr(b, "提醒信息", "提醒信息", "提醒信息");


 
        //根据配置文件加载用户常用功能
        DataSet ds = new EMShortcutFunConfigBiz().GetShortcutData(EMSessionBaseInfo.CurrentUserID);
        EntitySet<PopedomOperate> entitySetFuncOperator = null;
        // A second copy of the permission set is loaded into a local variable, keyed with
        // "Popedom" and EMSessionID.
        clientCache.LoadPersonalData<PopedomOperate>("Popedom"+ EMSessionID, out entitySetFuncOperator);
        // One shortcut table feeds two lists: rows flagged IsShortcutFun open a function, and rows
        // flagged IsShortcutAdd open it in add mode.
        DataRow[] drsShortCut = ds.Tables[0].Select("IsShortcutFun=1");
        DataRow[] drsShortCutAdd = ds.Tables[0].Select("IsShortcutAdd=1");

        foreach (DataRow dr in drsShortCut)
        {
            int iFuncOpID = int.Parse(dr["FunCode"].ToString());
            if (TranslateVer.GetCurrentTranslateVerEvaluate() == TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate)
            {
                if (iFuncOpID == 543 || iFuncOpID == 544 || iFuncOpID == 545 ||iFuncOpID==548 || iFuncOpID==549|| iFuncOpID == 539 || iFuncOpID == 538 || iFuncOpID == 542 || iFuncOpID == 540 || iFuncOpID == 541 || iFuncOpID == 551)
                {
                    continue;
                }
            }
            PopedomOperate p = entitySetFuncOperator.FindFirst("FunctionID", iFuncOpID);
            if (p == null)
            {
                continue;
            }
            if (!(p.Add || p.Browse || p.Complement || p.Delete || p.Modify || p.Output || p.Sum))
            {
                continue;
            }
            // The display name is read from the column named after the session language, so that
            // column must exist in the shortcut table.
            string funName = dr[EMSessionBaseInfo.Language].ToString();
            AddFunContentTr(b, dr["FunCode"].ToString(), funName, funName);
            iShourtRows++;
        }
        if (drsShortCutAdd.Length > 0)
        {
            foreach (DataRow dr in drsShortCutAdd)
            {
                int iFuncOpID = int.Parse(dr["FunCode"].ToString());
                if (TranslateVer.GetCurrentTranslateVerEvaluate() == TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate)
                {
                    if (iFuncOpID == 543 || iFuncOpID == 544 || iFuncOpID == 545 ||iFuncOpID==548 || iFuncOpID==549|| iFuncOpID == 539 || iFuncOpID == 538 || iFuncOpID == 542 || iFuncOpID == 540 || iFuncOpID == 541 || iFuncOpID == 551)
                    {
                        continue;
                    }
                }
                PopedomOperate p = entitySetFuncOperator.FindFirst("FunctionID", iFuncOpID);
                // An "add" shortcut is shown only when a permission record exists and its Add flag
                // is set; its label gets the "新增" prefix.
                if (p != null)
                {
                    if (!(p.Add))
                    {
                        continue;
                    }
                    else
                    {
                        iShourtRows++;
                        string funName = dr[EMSessionBaseInfo.Language].ToString();
                        AddFunContentTr(b, dr["FunCode"].ToString(), "新增" + funName, "新增" + funName);
                    }
                }
            }
        }

        b.Append("    <tr>");
        b.Append("        <td colspan=\"2\" class=\"contenttd\">&nbsp;");
        b.Append("        </td>");
        b.Append("    </tr>");
        b.Append("</table>");
        return b;
    }

    /// <summary>
    /// 输出函数求值的内容
    /// </summary>
    /// <param name="s_groupId"></param>
    /// <returns></returns>
    private string AddHelpFun(string s_groupId)
    {
        // Only group "5" gets this extra column; every other group gets an empty string, which
        // leaves AddFunList's last cell empty.
        if (s_groupId != "5")
        {
            return "";
        }

        // The header comes from language caption 149 through clientlang, so LoadTreeData must have
        // created clientlang first.
        string s_FunValue = clientlang.GetLanguageCaption(149);
        StringBuilder b = new StringBuilder();
        b.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"tablestyle\">");
        AddFunTitleTr(b, s_FunValue);
        AddFunContentTr(b, "关于", "关于", "关于");
        AddFunContentTr(b, "帮助", "帮助", "帮助");
        AddFunContentTr(b, "Flash演示", "Flash演示", "Flash演示");
        AddFunContentTr(b, "邮编区号", "邮编区号", "邮编区号");
        AddFunContentTr(b, "在线员工", "在线员工", "在线员工");
        AddFunContentTr(b, "计算器", "计算器", "计算器");
        AddFunContentTr(b, "日历", "日历", "日历");
        b.Append("    <tr>");
        b.Append("        <td colspan=\"2\" class=\"contenttd\">&nbsp;");
        b.Append("        </td>");
        b.Append("    </tr>");
        b.Append("</table>");
        return b.ToString();
    }
    #endregion
}
