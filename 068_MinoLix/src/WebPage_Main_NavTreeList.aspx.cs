/*
 * Builds the navigation tree FunTree from menu configuration, the user's shortcut settings and a
 * permission set cached in application state. Page_Load calls LoadTreeData, which first loads the
 * permissions and the language helper because the builder methods read both. It then chooses what
 * to build from the GroupID query value: all sections, only shortcuts and admin, only help, or a
 * single function group. Function nodes carry a value of the form code|name|description. Functions
 * from menu and shortcut data are listed only when the user holds a matching right and the code is
 * not hidden for the VERCoopNoEvaluate version.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using System.Linq;
using Mirono.DEO;
using Mirono.DEO.Typed;
using System.Collections.Generic;
using MinoLix.Util.DS;
using MinoLix.Translate;
using System.Web.Profile;
using MinoLix.Util.Xml;
using MinoLix.EMData;

    /// <summary>
    /// WebPage_Main_NavTreeList 的摘要说明。
    /// </summary>
    public partial class WebPage_Main_NavTreeList : EMSessionPage
	{
        /// <summary>
        /// Permission entries for this session, loaded in LoadTreeData and searched by FunctionID
        /// in CreateTreeNode.
        /// </summary>
        private EntitySet<PopedomOperate> EntitySetOp;
        /// <summary>
        /// Created in the constructor; LoadTreeData points it at application state before any
        /// lookup.
        /// </summary>
        private EMDataCache.EMClientDataCache clientCache;
        /// <summary>
        /// Resolves numbered captions in the session language; it is null until LoadTreeData sets
        /// it, so the builder methods must run after that point.
        /// </summary>
        private EMLanguageManage clientlang;
        private string NodeImg;
        /// <summary>
        /// The GroupID query value; CreateTwoTreeNode and AddHelpFun read this field, not a
        /// parameter, to choose their layout.
        /// </summary>
        private string s_groupId;

        #region 网页设计器生成的代码　 不可修改

        /// <summary>
        /// Page 构造函数
        /// </summary>
        public WebPage_Main_NavTreeList()
        {
            clientCache = new EMDataCache.EMClientDataCache();
            // Icon shared by every function node except the quick-add entries.
            NodeImg = "../Images/NavListIcon.gif";
        }

        #endregion

        protected void Page_Load(object sender, EventArgs e)
		{
            base.Page_Load(sender, e);
            LoadTreeData();            
        }
        /// <summary>
        /// 加载导航树
        /// </summary>
        private void LoadTreeData()
        {
            // This must be set before LoadPersonalData, which reads through this container.
            clientCache.DataCacheContainer = Application;
            clientCache.LoadPersonalData<PopedomOperate>("Popedom" + EMSessionBaseInfo.SessionID, out EntitySetOp);

            clientlang = new EMLanguageManage(this.EMSessionBaseInfo.Language, clientCache.EMUILanguage);

            MinoLix.NavGroup.NavGroupBll groupbll = new MinoLix.NavGroup.NavGroupBll();
            DataSet dsmenu = groupbll.GetNavGroupDataSet();
            
            s_groupId = Request.QueryString["GroupID"];
            // With no group given, every section is built, and shortcuts must come first because
            // AddShourtFun addresses its roots as Nodes[0] and Nodes[1].
            if (string.IsNullOrEmpty(s_groupId))//没指定菜单组
            {
                //快速配置
                this.AddShourtFun();
                // The admin section appears only for the user ID admin, compared after
                // lowercasing.
                if (this.EMSessionBaseInfo.CurrentUserID.ToLower() == "admin")
                {
                    this.FunTree.Nodes.Add(this.AddAdminTreeNode());
                }

                // Builds one node per configured group, titled from the column named after the
                // session language; groups with no visible functions are dropped.
                foreach (DataRow dr in dsmenu.Tables[0].Rows)
                {
                    //生成三级树
                    TreeViewNode tn = this.CreateTwoTreeNode(
                        dr["GroupID"].ToString(), dr[this.EMSessionBaseInfo.Language].ToString());

                    //非空则添加到主树中
                    if (tn.Nodes.Count > 0)
                    {
                        this.FunTree.Nodes.Add(tn);
                    }
                }
                //添加其他功能
                AddHelpFun();
            }
            else
            {
                //快速配置
                if (s_groupId == "-1")
                {
                    // A GroupID of -1 shows only the shortcuts and, for admin, the admin section.
                    this.AddShourtFun();
                    if (this.EMSessionBaseInfo.CurrentUserID.ToLower() == "admin")
                    {
                        this.FunTree.Nodes.Add(this.AddAdminTreeNode());
                    }
                    return;
                }
                else if (s_groupId == "Help")
                {
                    //添加其他功能
                    AddHelpFun();
                    return;
                }
                // Any other value is matched against the GroupID column; when nothing matches, the
                // tree stays empty.
                DataRow[] dr = dsmenu.Tables[0].AsEnumerable()
                    .Where(row => row["GroupID"].ToString() == s_groupId)
                    .ToArray();
                // Here the title comes from the 功能组 column rather than the language column; with a
                // group set, CreateTwoTreeNode may add menu nodes directly to FunTree and return
                // an empty node, which the check below then skips.
                if (dr.Length > 0)
                {
                    //生成三级树
                    TreeViewNode tn = this.CreateTwoTreeNode(s_groupId, dr[0]["功能组"].ToString());

                    //非空则添加到主树中
                    if (tn.Nodes.Count > 0)
                    {
                        this.FunTree.Nodes.Add(tn);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a fixed help section of seven entries whose values repeat the entry name as code,
        /// name and description; it is expanded only when GroupID is Help, the only non-empty value
        /// that reaches this method.
        /// </summary>
        private void AddHelpFun()
        {
            string s_help = clientlang.GetLanguageCaption(149);

            TreeViewNode tn = new TreeViewNode();

            tn.Text = s_help;
            tn.Nodes.Add(clientlang.GetLanguageCaption(220), "关于|关于|关于", this.NodeImg);
            tn.Nodes.Add(clientlang.GetLanguageCaption(149), "帮助|帮助|帮助", this.NodeImg);
            tn.Nodes.Add(clientlang.GetLanguageCaption(222), "Flash演示|Flash演示|Flash演示", this.NodeImg);
            tn.Nodes.Add(clientlang.GetLanguageCaption(226), "邮编区号|邮编区号|邮编区号", this.NodeImg);
            tn.Nodes.Add(clientlang.GetLanguageCaption(223), "在线员工|在线员工|在线员工", this.NodeImg);
            tn.Nodes.Add(clientlang.GetLanguageCaption(225), "计算器|计算器|计算器", this.NodeImg);
			tn.Nodes.Add(clientlang.GetLanguageCaption(227), "日历|日历|日历", this.NodeImg);
            this.FunTree.Nodes.Add(tn);

            if (!string.IsNullOrEmpty(s_groupId))
            {
                tn.Expanded = true;
            }
        }

		/// <summary>
		/// Lists admin modules from the service XML. It adds workflow settings unless the
		/// configured company code equals one excluded value, and electronic signature maintenance
		/// under that same condition plus the VERCoopSign version. The cache refresh entry is
		/// always added.
		/// </summary>
		private TreeViewNode AddAdminTreeNode()
		{
			TreeViewNode AdminNode;
			AdminNode = new TreeViewNode();
			AdminNode.Text = "管理员配置";

			MinoLix.MainPage.EMMainPageService MainService = new MinoLix.MainPage.EMMainPageService();
			string s_xml, s_error;
			MainService.GetAdminModuleList(out s_xml, out s_error);
			
			foreach (DataRow dr in DSXmlConvertor.GetDSFromXml(s_xml).Tables[0].Rows)
			{
				string name = dr["功能名称"].ToString(); 
				AdminNode.Nodes.Add(name, string.Format("{0}|{1}|{2}",dr["功能编号"].ToString(), name, name), this.NodeImg); //功能编号|功能名称|说明
			}
			if (ConfigurationManager.AppSettings["UserCompanyCode"] != "ALNELIO")
			{
				if (TranslateVer.GetCurrentTranslateVerSign() == TranslateVer.EMTranslateVerSignControlls.VERCoopSign)
				{
					AdminNode.Nodes.Add(
					clientlang.GetLanguageCaption(9810102),
					"维护电子签章|维护电子签章|维护电子签章",
					NodeImg);
				}
				AdminNode.Nodes.Add(
					"工作流辅助设置",
					"工作流权限|工作流权限|工作流权限",
					NodeImg);
			}
			AdminNode.Nodes.Add(
				clientlang.GetLanguageCaption(9810103),
				"刷新缓存|刷新缓存|刷新缓存",
				NodeImg);
			return AdminNode;
		}

        /// <summary>
        /// 加载菜单到树
        /// </summary>
        private void AddShourtFun()
        {            
            //根目录
            this.FunTree.Nodes.Add("常用功能");
            // AddShourtFun must run before any other root is added, because this root is taken to
            // be Nodes[0] and the quick-add root Nodes[1].
            this.FunTree.Nodes[0].Expanded = true;

            //配置常用功能
            string strLang = clientlang.GetLanguageCaption(200001);
            // The two fixed entries have empty name and description parts in their values.
            this.FunTree.Nodes[0].Nodes.Add(strLang, "配置常用功能||", this.NodeImg);

            strLang = clientlang.GetLanguageCaption(224);
            this.FunTree.Nodes[0].Nodes.Add(strLang, "提醒信息||", this.NodeImg);
            
            //获得快捷功能配置数据
            EMShortcutFunConfigBiz configbiz = new EMShortcutFunConfigBiz();
            DataSet dsFunCodes = configbiz.GetShortcutData(this.EMSessionBaseInfo.CurrentUserID);

            // A local set, loaded under the EMSessionID key, hides the field of the same name
            // inside this method.
            EntitySet<PopedomOperate> EntitySetOp = null;
            clientCache.LoadPersonalData<PopedomOperate>("Popedom" + this.EMSessionID
                , out EntitySetOp);
                
            //数据填充
            DataRow[] drone = dsFunCodes.Tables[0].Select("IsShortcutFun=1");	//快捷功能
            // Each shortcut row passes the hidden-code filter and then needs any one of seven
            // operation rights.
            foreach (DataRow dr in drone)
            {
                //“招聘管理 - 招聘模拟”暂不上线
                //543转职模拟
                //544岗位胜任
                //545职业注入
                int funCode=int.Parse(dr["FunCode"].ToString());
                // Codes are hidden only in the VERCoopNoEvaluate version; e.g. code 543 is dropped
                // there but is listed in other versions if permitted.
                if (TranslateVer.GetCurrentTranslateVerEvaluate() == TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate
                    && (funCode == 543 || funCode == 544 || funCode == 545 || funCode == 548 || funCode == 549
                        //专家模式-树节点-笔记模式-薪酬管理-绩效管理暂时不上线
                        || funCode == 539 || funCode == 538 || funCode == 542 || funCode == 540 || funCode == 541 || funCode == 551
                        ))
                { 
                    continue;
                }
                //判定用户组有无权限
                MinoLix.EMData.PopedomOperate op = EntitySetOp.FindFirst("FunctionID", funCode);
                // A code with no permission entry is not shown.
                if (op != null)
                {
                    if (op.Add || op.Browse || op.Complement || op.Delete || op.Modify || op.Output || op.Sum)
                    {
                        //配置多语言
                        string funName = dr[this.EMSessionBaseInfo.Language].ToString();
                        string url = dr["FunCode"].ToString() + "|" + funName + "|" + funName;
                        this.FunTree.Nodes[0].Nodes.Add(funName, url, this.NodeImg);

                    }
                }
                
            }

            //快速增加
            DataRow[] drsAdd = dsFunCodes.Tables[0].Select("IsShortcutAdd=1");
            // The quick-add root is created only when some row is flagged, although filtering may
            // still leave it with no children.
            if (drsAdd.Length > 0)
            {
                FunTree.Nodes.Add("快速增加");
                foreach (DataRow dr in drsAdd)
                {
                    //“招聘管理 - 招聘模拟”暂不上线
                    //543转职模拟
                    //544岗位胜任
                    //545职业注入
                    int funCode = int.Parse(dr["FunCode"].ToString());
                    if (TranslateVer.GetCurrentTranslateVerEvaluate() == TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate
                    && (funCode == 543 || funCode == 544 || funCode == 545 || funCode == 548 || funCode == 549
                        //专家模式-树节点-笔记模式-薪酬管理-绩效管理暂时不上线
                        || funCode == 539 || funCode == 538 || funCode == 542 || funCode == 540 || funCode == 541 || funCode == 551
                        ))
                    {
                        continue;
                    }
                    MinoLix.EMData.PopedomOperate op = EntitySetOp.FindFirst("FunctionID", funCode);
                    if (op != null)
                    {
                        // Quick add needs the Add right specifically, unlike the shortcut list
                        // above.
                        if (op.Add)
                        {                            
                            string imgurl = "../Images/add.gif";
                            // The middle part is the literal Add instead of a name; e.g. code 12
                            // gives 12|Add|name, and the node uses the add icon.
                            string url = dr["FunCode"].ToString() + "|Add|" + dr[this.EMSessionBaseInfo.Language].ToString();
                            string funName = dr[this.EMSessionBaseInfo.Language].ToString();
                            this.FunTree.Nodes[1].Nodes.Add(funName, url, imgurl);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// 根据菜单配置表动态生成三级树
		/// </summary>
		/// <returns>TreeViewNode 菜单树</returns>
		private TreeViewNode CreateTwoTreeNode(string GroupID, string s_nodeName)
		{
            // Returns a node for one group. With no GroupID in the query, the node is titled and
            // holds one child per menu name. With a GroupID set, several menus go directly onto
            // FunTree and the untitled node comes back empty.
            TreeViewNode tn = new TreeViewNode();
            
            if (string.IsNullOrEmpty(s_groupId))
            {
                tn.Text = s_nodeName;
            }

			MinoLix.NavGroup.NavGroupBll groupbll = new MinoLix.NavGroup.NavGroupBll();
			DataSet dsmenu = groupbll.GetCurrentGroupDataSet(GroupID);
			// Menu names are deduplicated below. More than one name gives group, menu and function
			// levels; exactly one returns the menu node itself; none returns an empty node, which
			// the caller skips.
			DataSet dsMenuName = new MinoLix.NavGroup.NavGroupBll().GetCurrentMenuListDataSet();
            //菜单名称去重
            List<string> lstMenuName = dsmenu.Tables[0].AsEnumerable().Select(dr => dr["菜单名称"].ToString()).Distinct().ToList();
            //如果功能组下有多个菜单名称，则三级树，否则为二级树
            if (lstMenuName.Count > 1)
            {
                //一级树
                foreach (string s in lstMenuName)
                {
                    string s_nodeTitle = s;

                    // The menu title is looked up in the menu list by name and read from the
                    // session language column; if no row matches, the raw menu name is used.
                    if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsMenuName))
                    {
                        DataRow[] drTmp = dsMenuName.Tables[0].Select("菜单名称='" + s + "'");
                        if (drTmp.Length > 0)
                        {
                            s_nodeTitle = drTmp[0][this.EMSessionBaseInfo.Language].ToString();
                        }
                    }

                    DataRow[] dr_List = dsmenu.Tables[0].Select("菜单名称='" + s + "'");
                    // s is also passed as the node name so that CreateTreeNode can recognise the
                    // 系统 menu.
                    TreeViewNode twotreenode = CreateTreeNode(dr_List, s, s_nodeTitle);

                    //生成功能树
                    if (twotreenode.Nodes.Count > 0)					//子树非空则添加到根树的下
                    {
                        if (string.IsNullOrEmpty(s_groupId))
                        {
                            tn.Nodes.Add(twotreenode);
                        }
                        else
                        {
                            // In this branch the menu node bypasses tn, so tn keeps no children.
                            FunTree.Nodes.Add(twotreenode);
                        }
                    }
                }
            }
            else if (lstMenuName.Count == 1)
            {
                string s_nodeTitle = lstMenuName[0];

                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsMenuName))
                {
                    DataRow[] drTmp = dsMenuName.Tables[0].Select("菜单名称='" + lstMenuName[0] + "'");
                    if (drTmp.Length > 0)
                    {
                        s_nodeTitle = drTmp[0][this.EMSessionBaseInfo.Language].ToString();
                    }
                }

                DataRow[] dr_List = dsmenu.Tables[0].Select("菜单名称='" + lstMenuName[0] + "'");
                // tn is replaced, so in the all-groups tree a single-menu group shows the menu
                // title instead of the group name.
                tn = CreateTreeNode(dr_List, lstMenuName[0], s_nodeTitle);

                if (!string.IsNullOrEmpty(s_groupId))
                {
                    tn.Expanded = true;
                }
            }
            return tn;
        }

        /// <summary>
        /// Builds one menu node from its function rows. The 系统 menu also always gets password and
        /// personal settings entries, so it is never empty.
        /// </summary>
        private TreeViewNode CreateTreeNode(DataRow[] dr_List, string s_nodeName, string nodeTitle)
        {
            TreeViewNode tn1 = new TreeViewNode();    //外面产生一个新节点               

            tn1.Text = nodeTitle;

            //一级目录下的多个功能向，每一项消息添加到消息树下

            foreach (DataRow dr in dr_List)
            {
                // Rows without a function code are skipped; int.Parse throws on a code that is not
                // numeric.
                if (!string.IsNullOrEmpty(dr["功能编号"].ToString()))
                {
                    //“招聘管理 - 招聘模拟”暂不上线
                    //543转职模拟
                    //544岗位胜任
                    //545职业注入
                    int funCode = int.Parse(dr["功能编号"].ToString());
                    if (TranslateVer.GetCurrentTranslateVerEvaluate() == TranslateVer.EMTranslateVerEvaluateControlls.VERCoopNoEvaluate
                    && (funCode == 543 || funCode == 544 || funCode == 545 || funCode == 548 || funCode == 549
                        //专家模式-树节点-笔记模式-薪酬管理-绩效管理暂时不上线
                        || funCode == 539 || funCode == 538 || funCode == 542 || funCode == 540 || funCode == 541 || funCode == 551
                        ))
                    {
                        continue;
                    }
                    

                    PopedomOperate op = EntitySetOp.FindFirst("FunctionID", funCode);
                    if (op != null)
                    {
                        // Any one of the seven rights is enough to list the function.
                        if (op.Add || op.Browse || op.Complement || op.Delete || op.Modify || op.Output || op.Sum)
                        {
                            string s_langName = dr["中文功能名称"].ToString();
                            // English and FanTi use their own name columns; every other language
                            // uses the Chinese name.
                            if (this.EMSessionBaseInfo.Language == "English")
                            {
                                s_langName = dr["英文功能名称"].ToString();
                            }
                            else if (this.EMSessionBaseInfo.Language == "FanTi")
                            {
                                s_langName = dr["繁体功能名称"].ToString();
                            }

                            tn1.Nodes.Add(s_langName, funCode + "|" + s_langName + "|" + s_langName, this.NodeImg); //功能编号|功能名称|说明
                        }
                    }
                }
            }

            if (s_nodeName == "系统")
            {
                tn1.Nodes.Add(clientlang.GetLanguageCaption(406), "修改密码|修改密码|修改密码", this.NodeImg);
                tn1.Nodes.Add(clientlang.GetLanguageCaption(405), "个性配置|个性配置|个性配置", this.NodeImg);
            }
            return tn1;
        }
    }
