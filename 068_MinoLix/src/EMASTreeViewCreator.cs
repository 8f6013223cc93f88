/*
 * Builds the navigation tree of an ASTreeView control from navigation-group data sets, the user's
 * cached permission records and language captions. The constructor loads the group and menu-list
 * data sets. Callers then set the user, language, group, session, application and user-info
 * properties and call LoadTreeData. LoadTreeData loads the permission set from the application
 * cache and, depending on the group ID, adds shortcut, admin, group and help branches. Each leaf
 * is a link whose onclick calls parent.changeItem with a function key and its title. Function
 * leaves are dropped unless a permission record grants at least one operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Geekees.Common.Controls;
using Mirono.DEO.Typed;
using System.Data;
using EMDataCache;
using MinoLix.EMData;
using MinoLix.Util.DS;
using System.Web;

public class EMASTreeViewCreator
{
    /// <summary>
    /// The tree being filled; every branch is appended to its RootNode.
    /// </summary>
    private ASTreeView astvMyTree;
    /// <summary>
    /// Permission records loaded in LoadTreeData under the cache key "Popedom" plus the session ID.
    /// CreateTreeNode looks up each function ID here, so LoadTreeData must run before any group
    /// node is built.
    /// </summary>
    private EntitySet<PopedomOperate> EntitySetOp;
    /// <summary>
    /// Cache wrapper whose DataCacheContainer is pointed at the application state in LoadTreeData
    /// before anything is read from it.
    /// </summary>
    private EMClientDataCache clientCache = new EMClientDataCache();
    /// <summary>
    /// Caption lookup rebuilt on each LoadTreeData for the current language; the help, admin,
    /// shortcut and extra system-menu leaves take their captions from it by numeric caption ID.
    /// </summary>
    private EMLanguageManage clientlang;
    private string NodeImg = "../Images/NavListIcon.gif";
    #region 公共属性
    /// <summary>
    /// Copy of FunGroupID taken at the start of LoadTreeData. CreateTwoTreeNode reads it to decide
    /// whether menu nodes nest under their group node (empty) or go straight onto the tree root.
    /// </summary>
    private string s_groupId;
    /// <summary>
    /// Both data sets are fetched once here, so one creator keeps the group and menu data it saw at
    /// construction for every later LoadTreeData call.
    /// </summary>
    public EMASTreeViewCreator(ASTreeView astvTree)
    {
        astvMyTree = astvTree;
        groupbll = new MinoLix.NavGroup.NavGroupBll();
        DSModuleGroupanditemView = groupbll.GetCurrentGroupDataSet();
        menuListds = groupbll.GetCurrentMenuListDataSet();
    }
    /// <summary>
    /// 当前用户编号
    /// </summary>
    public string CurrentUserID
    {
        get { return strCurrentUserID; }
        set { strCurrentUserID = value; }
    }
    /// <summary>
    /// 当前语言
    /// </summary>
    public string CurrentLanguage
    {
        get { return strCurrentLanguage; }
        set { strCurrentLanguage = value; }
    }
    /// <summary>
    /// 功能组ID
    /// </summary>
    public string FunGroupID
    {
        get { return strGroupID; }
        set { strGroupID = value; }
    }
    /// <summary>
    /// 会话SessionID
    /// </summary>
    public string EMSessionID
    {
        get { return _SessionID; }
        set { _SessionID = value; }
    }
    /// <summary>
    /// Application state that serves as the cache container; it must be set before LoadTreeData
    /// runs.
    /// </summary>
    public HttpApplicationState clientApplication
    {
        get { return _application; }
        set { _application = value; }
    }
    /// <summary>
    /// Its strManageLevel filters function leaves in CreateTreeNode; when this is null, no level
    /// filter applies.
    /// </summary>
    public LoginUserSummaryInfoEntity CurrentUserInfo
    {
        get { return _userInfo; }
        set { _userInfo = value; }
    }
    #endregion
    private MinoLix.NavGroup.NavGroupBll groupbll;
    private DataSet DSModuleGroupanditemView;
    private DataSet menuListds;
    private string strCurrentUserID;
    private string strCurrentLanguage;
    private string strGroupID;
    private string _SessionID;
    private HttpApplicationState _application;
    private LoginUserSummaryInfoEntity _userInfo;
    /// <summary>
    /// 加载树
    /// </summary>
    public void LoadTreeData()
    {
        // Collapsing and setting the expand depth to 0 leaves only the top-level branches open
        // when the page first renders.
        astvMyTree.CollapseAll();
        astvMyTree.ExpandDepth = 0;
        // The container must be set before LoadPersonalData and EMUILanguage read from the cache.
        clientCache.DataCacheContainer = this.clientApplication;
        clientCache.LoadPersonalData<MinoLix.EMData.PopedomOperate>("Popedom" + this.EMSessionID, out this.EntitySetOp);
        clientlang = new EMLanguageManage(CurrentLanguage, clientCache.EMUILanguage);
        DataSet ds = groupbll.GetNavGroupDataSet();//新加   2011/08/03 新加         
        s_groupId = FunGroupID;
        // An empty group ID builds the full tree in this order: shortcuts, admin (only when the
        // user ID lower-cased equals "admin"), one node per navigation group that ends up with at
        // least one child, then help.
        if (String.IsNullOrEmpty(s_groupId))//所有功能组
        {
            AddShourtFun();
            if (CurrentUserID.ToLower() == "admin")
            {
                astvMyTree.RootNode.AppendChild(AddAdminTreeNode());
            }
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The group caption is read from the column named by CurrentLanguage, so the
                // language value must also be a column name in the navigation-group table.
                ASTreeViewNode n = CreateTwoTreeNode(dr["GroupID"].ToString(), dr[CurrentLanguage].ToString());//新加   2011/08/03 新加          
                // A group whose menus hold no permitted leaves gets no node.
                if (n.ChildNodes.Count > 0)
                {
                    astvMyTree.RootNode.AppendChild(n);
                }
            }
            AddHelpFun();
        }
        else
        {
            // "-1" gives the shortcut branch (plus admin for the admin user), "Help" gives only
            // the help branch, and any other value is treated as a single group ID.
            if (s_groupId == "-1")//常用功能
            {
                AddShourtFun();
                if (CurrentUserID.ToLower() == "admin")
                {
                    astvMyTree.RootNode.AppendChild(AddAdminTreeNode());
                }
            }
            else if (s_groupId == "Help")//帮助功能
            {
                AddHelpFun();
            }
            else//单个组功能  2011/08/03 修改
            {
                // The ID is concatenated without quotes, so the filter compares GroupID as a
                // number; no matching row means nothing is added.
                DataRow[] rows = ds.Tables[0].Select("GroupID=" + s_groupId);//新加   2011/08/03 新加          
                if (rows.Length > 0)
                {
                    // Because s_groupId is non-empty here, CreateTwoTreeNode appends each menu of
                    // a multi-menu group straight onto the root and returns a childless group
                    // node, which this check skips. For a single-menu group it returns the menu
                    // node itself, which is appended here.
                    ASTreeViewNode n = CreateTwoTreeNode(s_groupId, rows[0]["功能组"].ToString());//新加   2011/08/03 新加          
                    if (n.ChildNodes.Count > 0)
                    {
                        astvMyTree.RootNode.AppendChild(n);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 创建树形菜单链接节点
    /// </summary>
    /// <param name="funTitle">功能名称</param>
    /// <param name="funId">功能编号</param>
    /// <returns></returns>
    private ASTreeViewLinkNode CreateTreeViewLinkNode(string funTitle, string funId)
    {
        // The href is "#"; navigation goes through the onclick, which passes an empty first
        // argument, funId, and funTitle twice to parent.changeItem. funTitle also becomes the
        // tooltip.
        ASTreeViewLinkNode n = new ASTreeViewLinkNode(funTitle, "a")
        {
            NavigateUrl = "#",
            AdditionalAttributes =
                {
                    new KeyValuePair<string, string>("title", funTitle), 
                    new KeyValuePair<string, string>("onclick", "parent.changeItem('','" + funId + "','" + funTitle + "','" + funTitle + "');")
                }
        };
        return n;
    }

    /// <summary>
    /// 加载帮助功能
    /// </summary>
    private void AddHelpFun()
    {
        // The help leaves pass fixed text keys instead of numeric function IDs, and they are added
        // without any permission check.
        string strHelpTitle = clientlang.GetLanguageCaption(149);
        ASTreeViewNode helpNode = new ASTreeViewNode(strHelpTitle);
        helpNode.AppendChild(this.CreateTreeViewLinkNode(clientlang.GetLanguageCaption(220), "关于"));
        helpNode.AppendChild(this.CreateTreeViewLinkNode(clientlang.GetLanguageCaption(149), "帮助"));
        helpNode.AppendChild(this.CreateTreeViewLinkNode(clientlang.GetLanguageCaption(222), "Flash演示"));
        helpNode.AppendChild(this.CreateTreeViewLinkNode(clientlang.GetLanguageCaption(226), "邮编区号"));
        helpNode.AppendChild(this.CreateTreeViewLinkNode(clientlang.GetLanguageCaption(223), "在线员工"));
        helpNode.AppendChild(this.CreateTreeViewLinkNode(clientlang.GetLanguageCaption(225), "计算器"));
        helpNode.AppendChild(this.CreateTreeViewLinkNode(clientlang.GetLanguageCaption(227), "日历"));
        astvMyTree.RootNode.AppendChild(helpNode);
    }
    /// <summary>
    /// 加载管理员功能
    /// </summary>
    /// <returns></returns>
    private ASTreeViewNode AddAdminTreeNode()
    {
        // The admin branch has a fixed caption and one leaf per admin-module row, keyed by its
        // 功能编号 column. These leaves are not checked against the permission set.
        ASTreeViewNode Admin = new ASTreeViewNode("管理员配置");
        DataSet dsModule = groupbll.GetEMAdminModuleListDataSet();
        foreach (DataRow dr in dsModule.Tables[0].Rows)
        {
            string strTitle = dr["功能名称"].ToString();
            ASTreeViewLinkNode childNode = new ASTreeViewLinkNode(strTitle, "a");
            childNode.NavigateUrl = "#";
            childNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("title", strTitle));
            childNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','" + dr["功能编号"].ToString() + "','" + strTitle + "','" + strTitle + "');"));
            Admin.AppendChild(childNode);
        }
        // This extra leaf is added only when the current translate-version sign equals
        // VERCoopSign.
        if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerSign() == MinoLix.Translate.TranslateVer.EMTranslateVerSignControlls.VERCoopSign)
        {
            ASTreeViewLinkNode myApproveNode = new ASTreeViewLinkNode(clientlang.GetLanguageCaption(9810102), "a");
            string strMyApproveLang = clientlang.GetLanguageCaption(9810102);
            myApproveNode.NavigateUrl = "#";
            myApproveNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("title", strMyApproveLang));
            myApproveNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','维护电子签章','" + strMyApproveLang + "','" + strMyApproveLang + "');"));
            Admin.AppendChild(myApproveNode);
        }
        //工作流权限
        ASTreeViewLinkNode workflowPopNode = new ASTreeViewLinkNode("工作流辅助设置", "a");
        workflowPopNode.NavigateUrl = "#";
        workflowPopNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("title", "工作流权限"));
        workflowPopNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','工作流权限','工作流权限','工作流权限');"));
        Admin.AppendChild(workflowPopNode);

        ASTreeViewLinkNode refreshNode = new ASTreeViewLinkNode(clientlang.GetLanguageCaption(9810103), "a");
        refreshNode.NavigateUrl = "#";
        refreshNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("title", "刷新缓存"));
        refreshNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','刷新缓存','刷新缓存','刷新缓存');"));
        Admin.AppendChild(refreshNode);
        return Admin;
    }
    /// <summary>
    /// 加载常用功能
    /// </summary>
    private void AddShourtFun()
    {
        // The shortcut branch starts with two fixed leaves (shortcut setup and reminders). After
        // them come permitted shortcut functions, then "增加-" add entries.
        ASTreeViewNode shourt = new ASTreeViewNode("常用功能");
        string strShortcutCaptionLang = clientlang.GetLanguageCaption(200001);
        ASTreeViewLinkNode shortcut = new ASTreeViewLinkNode(strShortcutCaptionLang, "a");
        shortcut.NavigateUrl = "#";
        shortcut.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','配置常用功能','" + strShortcutCaptionLang + "','" + strShortcutCaptionLang + "');"));
        shourt.AppendChild(shortcut);

        string strRemindCaption = clientlang.GetLanguageCaption(224);
        ASTreeViewLinkNode remind = new ASTreeViewLinkNode(strRemindCaption, "a");
        remind.NavigateUrl = "#";
        remind.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','提醒信息','" + strRemindCaption + "','" + strRemindCaption + "');"));
        shourt.AppendChild(remind);

        EMShortcutFunConfigBiz shortBiz = new EMShortcutFunConfigBiz();
        // When the current user has no shortcut rows, the configuration stored under "Admin" is
        // used instead.
        DataSet shortDSetList = shortBiz.GetShortcutData(CurrentUserID);
        if (shortDSetList.IsEmptyRows())
        {
            shortDSetList = shortBiz.GetShortcutData("Admin");
        }
        EntitySet<MinoLix.EMData.PopedomOperate> entitySetOp = null;
        // The same cache key as in LoadTreeData, read into a local variable; this still relies on
        // LoadTreeData having set the cache container first.
        clientCache.LoadPersonalData<MinoLix.EMData.PopedomOperate>("Popedom" + EMSessionID, out entitySetOp);
        // Rows flagged IsShortcutFun=1 become plain open links.
        DataRow[] drShortcutFun = shortDSetList.Tables[0].Select("IsShortcutFun=1");
        foreach (DataRow dr in drShortcutFun)
        {
            // FunCode must be an integer string, because int.Parse throws on anything else and the
            // tree build stops.
            int funToFuncRightID = int.Parse(dr["FunCode"].ToString());
            if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerEvaluate() == MinoLix.Translate.TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate)
            {//KPI不显示   
                if (funToFuncRightID == 543 || funToFuncRightID == 544 || funToFuncRightID == 545 ||
                   funToFuncRightID == 548 || funToFuncRightID == 549 || funToFuncRightID == 539 ||
                   funToFuncRightID == 538 || funToFuncRightID == 542 || funToFuncRightID == 540 ||
                   funToFuncRightID == 541 || funToFuncRightID == 551)
                { continue; }
            }
            // A shortcut is kept only when a permission record exists for its function ID and
            // grants at least one of the seven operations.
            PopedomOperate po = entitySetOp.FindFirst("FunctionID", funToFuncRightID);
            if (po == null) { continue; }
            if (!(po.Add || po.Browse || po.Complement || po.Delete || po.Modify || po.Output || po.Sum)) { continue; }
            string strTitle = dr[CurrentLanguage].ToString();
            ASTreeViewLinkNode childNode = new ASTreeViewLinkNode(strTitle, "a");
            childNode.NavigateUrl = "#";
            childNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("title", strTitle));
            childNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','" + dr["FunCode"].ToString() + "','" + strTitle + "','" + strTitle + "');"));
            shourt.AppendChild(childNode);
        }
        // Rows flagged IsShortcutAdd=1 become add entries, and only the Add right counts for them.
        // Their onclick passes 'Add' as the third argument, and the title is prefixed, so a
        // caption X becomes "增加-X".
        DataRow[] drAdd = shortDSetList.Tables[0].Select("IsShortcutAdd=1");
        if (drAdd.Length > 0) 
        {
            foreach (DataRow dr in drAdd)
            {
                int funToFuncRightID = int.Parse(dr["FunCode"].ToString());
                if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerEvaluate() == MinoLix.Translate.TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate)
                {//KPI不显示
                    if (funToFuncRightID == 543 || funToFuncRightID == 544 || funToFuncRightID == 545 ||
                       funToFuncRightID == 548 || funToFuncRightID == 549 || funToFuncRightID == 539 ||
                       funToFuncRightID == 538 || funToFuncRightID == 542 || funToFuncRightID == 540 ||
                       funToFuncRightID == 541 || funToFuncRightID == 551)
                    { continue; }
                }
                PopedomOperate po = entitySetOp.FindFirst("FunctionID", funToFuncRightID);
                if (po == null) { continue; }
                if (!po.Add) { continue; }
                string strTitle = "增加-" + dr[CurrentLanguage].ToString();
                ASTreeViewLinkNode childNode = new ASTreeViewLinkNode(strTitle, "a");
                childNode.NavigateUrl = "#";
                childNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("title", strTitle));
                childNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','" + dr["FunCode"].ToString() + "','Add','" + strTitle + "');"));
                shourt.AppendChild(childNode);
            }
        }
        astvMyTree.RootNode.AppendChild(shourt);
        // Collapsing again after the append keeps the new shortcut branch closed.
        astvMyTree.CollapseAll();
    }

    /// <summary>
    /// Builds one group's branch from the distinct 菜单名称 values of its rows. With more than one
    /// menu, each menu with permitted leaves becomes a child, or goes to the root when a single
    /// group was requested. With exactly one menu, that menu node replaces the group node. With
    /// none, an empty group node is returned, which callers skip. For example, rows with menus A,
    /// A, B give the list [A, B] and two menu nodes.
    /// </summary>
    private ASTreeViewNode CreateTwoTreeNode(string GroupID, string s_nodeName)
    {
        ASTreeViewNode granddadNode = new ASTreeViewNode(s_nodeName, "", NodeImg);
        if (String.IsNullOrEmpty(s_groupId))
        {
            granddadNode.NodeText = s_nodeName;
        }
        // Here the GroupID is quoted, so it is compared as a string, unlike the numeric filter in
        // LoadTreeData.
        DataRow[] drList = DSModuleGroupanditemView.Tables[0].Select("GroupID='" + GroupID + "'");//获取同一功能组的菜单项   2011/08/03
        List<string> myList = drList.AsEnumerable().Select(dr => dr["菜单名称"].ToString()).Distinct().ToList(); //去除同一父类节点   2011/08/03
        if (myList.Count > 1)
        {
            foreach (string memberStr in myList)
            {
                string strNodeText = memberStr;
                DataRow[] drList2;
                if (!menuListds.IsEmptyRows())
                {
                    // The menu caption is taken from the CurrentLanguage column of the menu list.
                    // If that list is empty or has no matching row, the raw menu name is kept.
                    drList2 = menuListds.Tables[0].Select("菜单名称='" + memberStr + "'");
                    if (drList2.Length > 0)
                    {
                        strNodeText = drList2[0][CurrentLanguage].ToString();
                    }
                }
                DataRow[] drList3 = DSModuleGroupanditemView.Tables[0].Select("GroupID='" + GroupID + "' and 菜单名称='" + memberStr + "'");
                ASTreeViewNode childNode = CreateTreeNode(drList3, memberStr, strNodeText);//加入二级目录
                // A menu with no permitted leaves is dropped.
                if (childNode.ChildNodes.Count > 0)
                {
                    if (String.IsNullOrEmpty(s_groupId))
                    {
                        granddadNode.AppendChild(childNode);
                    }
                    else
                    {
                        astvMyTree.RootNode.AppendChild(childNode);
                    }
                }
            }
        }
        else if (myList.Count == 1)
        {
            string strNodeText = myList[0];
            DataRow[] drList2;
            if (!menuListds.IsEmptyRows())
            {
                drList2 = menuListds.Tables[0].Select("菜单名称='" + myList[0] + "'");
                if (drList2.Length > 0)
                {
                    strNodeText = drList2[0][CurrentLanguage].ToString();
                }
            }
            DataRow[] drList4 = DSModuleGroupanditemView.Tables[0].Select("GroupID='" + GroupID + "' and 菜单名称='" + myList[0] + "'");
            // The group level is skipped, so the returned node carries the menu's caption and
            // leaves rather than the group caption.
            granddadNode = CreateTreeNode(drList4, myList[0], strNodeText);//加入一级目录
        }
        return granddadNode;
    }

    /// <summary>
    /// Adds one link leaf per row that has a non-empty 功能编号 and passes four checks: the version
    /// filter, ShowInNav, the permission record and the management-level flag. It then adds the
    /// extra leaves of the menu named "系统".
    /// </summary>
    private ASTreeViewNode CreateTreeNode(DataRow[] dr_List, string s_nodeName, string nodeTitle)
    {
        ASTreeViewNode node = new ASTreeViewNode(s_nodeName);
        node.NodeText = nodeTitle;
        foreach (DataRow dr in dr_List)
        {
            if (!string.IsNullOrEmpty(dr["功能编号"].ToString()))
            {
                int FuncRightid = int.Parse(dr["功能编号"].ToString());
                if (MinoLix.Translate.TranslateVer.GetCurrentTranslateVerEvaluate() == MinoLix.Translate.TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate)
                {
                    //KPI不显示
                    if (FuncRightid == 543 || FuncRightid == 544 || FuncRightid == 545 ||
                       FuncRightid == 548 || FuncRightid == 549 || FuncRightid == 539 ||
                       FuncRightid == 538 || FuncRightid == 542 || FuncRightid == 540 ||
                       FuncRightid == 541 || FuncRightid == 551 
                        )
                    { continue; }
                }
                // A DBNull ShowInNav counts as shown. Any other value is parsed with bool.Parse,
                // so it must read "True" or "False" in any letter case.
                if (!(dr["ShowInNav"] == DBNull.Value || bool.Parse(dr["ShowInNav"].ToString()))) { continue; }
                PopedomOperate po = this.EntitySetOp.FindFirst("FunctionID", FuncRightid);
                if (po == null) { continue; }
                if (!(po.Add || po.Browse || po.Complement || po.Delete || po.Modify || po.Output || po.Sum)) { continue; }
                // The title column is chosen by language: "English" and "FanTi" have their own
                // columns, and any other language uses the Chinese column.
                string strTitle = dr["中文功能名称"].ToString();
                if (CurrentLanguage == "English")
                {
                    strTitle = dr["英文功能名称"].ToString();
                }
                else if (CurrentLanguage == "FanTi")
                {
                    strTitle = dr["繁体功能名称"].ToString();
                }
                // The module-list entry is read only for the three named levels, which check their
                // Allow flags.
                MinoLix.EMData.SysModuleList sysList = clientCache.SysModuleList.FindFirst("FunctionID", FuncRightid);
                //根据管理层进行显示过滤
                bool showAuth = false;
                String position = "";
                if (CurrentUserInfo != null)
                {
                    position = CurrentUserInfo.strManageLevel == null ? "" : CurrentUserInfo.strManageLevel;
                }
                // Each of the three named management levels maps to its own Allow flag. An empty
                // or unknown level, including a missing CurrentUserInfo, shows the leaf.
                switch (position)
                {
                    case "决策层":
                        showAuth = sysList.AllowDecisionUse;
                        break;
                    case "管理层":
                        showAuth = sysList.AllowFugleUse;
                        break;
                    case "执行层":
                        showAuth = sysList.AllowExecUse;
                        break;
                    default:
                        showAuth = true;
                        break;
                }
                if(showAuth==false)
                {
                    continue;
                }
                ASTreeViewLinkNode childNode = new ASTreeViewLinkNode(strTitle, "a");
                childNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("title", strTitle));
                childNode.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','" + FuncRightid + "','" + strTitle + "','" + strTitle + "');"));
                node.AppendChild(childNode);
            }
        }
        // The menu named "系统" gets three more leaves after its function leaves: password change
        // (left out for one company code), personal settings and automatic-approver setup. None of
        // them is permission-checked.
        if (s_nodeName == "系统")
        {
            string strChangePasswordLang = clientlang.GetLanguageCaption(406);
            if (EMCommonConst.UserCompanyCode != "SSTLFGS")//公司特殊,先屏蔽
            {
                ASTreeViewLinkNode modfiyPassBid = new ASTreeViewLinkNode(clientlang.GetLanguageCaption(406), "a");
                strChangePasswordLang = clientlang.GetLanguageCaption(406);
                modfiyPassBid.NavigateUrl = "#";
                modfiyPassBid.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','修改密码','" + strChangePasswordLang + "','" + strChangePasswordLang + "');"));
                node.AppendChild(modfiyPassBid);
            }
            ASTreeViewLinkNode mySetting = new ASTreeViewLinkNode(clientlang.GetLanguageCaption(405), "a");
            strChangePasswordLang = clientlang.GetLanguageCaption(405);
            mySetting.NavigateUrl = "#";
            mySetting.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','个性配置','" + strChangePasswordLang + "','" + strChangePasswordLang + "');"));
            node.AppendChild(mySetting);
            ASTreeViewLinkNode mySetting2 = new ASTreeViewLinkNode("配置自动审核人", "a");
            strChangePasswordLang = clientlang.GetLanguageCaption(405);
            mySetting2.NavigateUrl = "#";
            strChangePasswordLang = "配置自动审核";
            mySetting2.AdditionalAttributes.Add(new KeyValuePair<string, string>("onclick", "parent.changeItem('','配置自动审核','" + strChangePasswordLang + "','" + strChangePasswordLang + "');"));
            node.AppendChild(mySetting2);
        }
        return node;
    }
}
