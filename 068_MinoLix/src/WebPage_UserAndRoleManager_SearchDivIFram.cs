/*
 * Builds the tree in a search frame from the "SearchWay" parameter: departments as a hierarchy, or
 * posts or roles as a flat list. Each node links to window.parent.RefershGrid with the tree type
 * and the node's value, so clicking a node refreshes the parent page's grid. CreatTreeByTerm
 * fetches the data as XML and passes it to TreeBindData. For departments, TreeBindData places the
 * root nodes and calls funCreatTree, which attaches the remaining rows level by level through
 * recursion. When the tree ends up empty, the div shows the no-data text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Javascript;
using MinoLix.Util.Xml;


public partial class WebPage_UserAndRoleManager_SearchDivIFram : EMSessionPage, IRequiresSessionState
{


    /// <summary>
    /// No-data text shown when the tree is empty. IFrmHeigth and ShowTitle are filled in during
    /// Page_Load.
    /// </summary>
    public string StrSearchG = "没有数据返回";
    public int IFrmHeigth = 0;
    public string ShowTitle = "";
    #region 初始化

    /// <summary>
    /// SessionProfile。
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    /// <summary>
    /// 应用程序实例化
    /// </summary>
    protected HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }
    #endregion
    protected System.Web.UI.WebControls.TreeView SearchTree;
    protected System.Web.UI.HtmlControls.HtmlGenericControl TreeDiv;
    protected System.Web.UI.HtmlControls.HtmlForm form1;


    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        this.GetEMLanguageRef(936, ref StrSearchG, ref StrSearchG);

        string strSearchWay = XmlParam.GetParamValue("SearchWay");

        // Adds 5 pixels to the given frame height; 300 gives a 305px div. Non-numeric text makes
        // Convert.ToInt32 throw.
        IFrmHeigth = Convert.ToInt32(XmlParam.GetParamValue("IFrmHeigth")) + 5;
        TreeDiv.Style["height"] = IFrmHeigth.ToString() + "px";

        // Any SearchWay other than "dept", "post" or "role" builds no tree and sets no title.
        this.CreatTreeByTerm(strSearchWay);
    }

    /// <summary>
    /// 决定数目该如何生成
    /// </summary>
    /// <param name="Term">选择部门：'dept','role','post'有效,或者是专用职责的Key值'TR_'打头</param>
    public void CreatTreeByTerm(string Term)
    {

        JavaScriptAdapter em_JavaScriptAdapter = JavaScriptAdapter.UniqueInstance;
        em_JavaScriptAdapter.Initiator = Response;//这行代码的作用是将CoreClass和页面联系到了一个 javascriptMonitor对象上

        string strJavaCall = "";
        CiteData_Ser em_CiteData_Ser = new CiteData_Ser();


        //树节点属性排序与相关函数提取值所需的属性数组
        string[] NodeText_Value_Parent = new string[3]; ;

        //非空此DataSet应当是dept,post,role,三者之一，否则则说明一树节点为链接类型
        if (Term == "dept")
        {
            //该树状数显示内容
            string strShow = "部门名称";
            this.GetEMLanguageRef(432, ref strShow, ref strShow);
            ShowTitle = strShow;
            //该树是否是多重树
            bool booIsMullLever = true;
            //该树状的值名属性数组
            NodeText_Value_Parent[0] = "部门编号";
            NodeText_Value_Parent[1] = "部门名称";
            NodeText_Value_Parent[2] = "上级部门编号";
            //点击后的URL(Get)传参部分函数引用名
            strJavaCall = "javascript:window.parent.RefershGrid('dept','";


            string strTreeXml, errorInfo;
            {
                DataSet deptDS = new DataSet();
                if (em_CiteData_Ser.GetDeptData(true, out strTreeXml, out errorInfo))
                {
                    deptDS = DSXmlConvertor.GetDSFromXml(strTreeXml);
                    TreeBindData(deptDS, booIsMullLever, strJavaCall, NodeText_Value_Parent);
                }
                else
                    em_JavaScriptAdapter.Alert(errorInfo);
            }

            if (SearchTree.Nodes.Count == 0)
            {
                TreeDiv.InnerHtml = StrSearchG;
            }

        }
        else if (Term == "post")
        {
            //该树状数显示内容
            string strShow = "岗位名称";
            this.GetEMLanguageRef(440, ref strShow, ref strShow);
            ShowTitle = strShow;
            //该树是否是多重树
            bool booIsMullLever = false;
            //该树状的值名属性数组            
            NodeText_Value_Parent[0] = "岗位编号";
            NodeText_Value_Parent[1] = "岗位名称";
            // The empty parent column is never read, because the post tree is built flat.
            NodeText_Value_Parent[2] = "";//没有上级节点
            //点击后的URL(Get)传参部分函数引用名
            strJavaCall = "javascript:window.parent.RefershGrid('post','";

            string strTreeXml, errorInfo;
            {
                DataSet postDS = new DataSet();
                if (em_CiteData_Ser.GetPositionData(true, out strTreeXml, out errorInfo))
                {
                    postDS = DSXmlConvertor.GetDSFromXml(strTreeXml);
                    TreeBindData(postDS, booIsMullLever, strJavaCall, NodeText_Value_Parent);
                }
                else
                    em_JavaScriptAdapter.Alert(errorInfo);
            }

            if (SearchTree.Nodes.Count == 0)
            {
                TreeDiv.InnerHtml = StrSearchG;
            }

        }
        else if (Term == "role")
        {
            //该树状数显示内容
            string strShow = "角色名称";
            this.GetEMLanguageRef(978, ref strShow, ref strShow);
            ShowTitle = strShow;
            //该树是否是多重树
            bool booIsMullLever = false;
            //该树状的值名属性数组            
            NodeText_Value_Parent[0] = "userId";
            NodeText_Value_Parent[1] = "userId";
            NodeText_Value_Parent[2] = "";//没有上级节点
            //点击后的URL(Get)传参部分函数引用名
            strJavaCall = "javascript:window.parent.RefershGrid('role','";
            AccessROServer em_AccessROServer2 = new AccessROServer();

            string strTreeXml, errorInfo;
            {
                DataSet roleDS = new DataSet();
                if (em_AccessROServer2.GetUserAndRoleManager().GetRoleList(out strTreeXml, out errorInfo))
                {
                    roleDS = DSXmlConvertor.GetDSFromXml(strTreeXml);
                    TreeBindData(roleDS, booIsMullLever, strJavaCall, NodeText_Value_Parent);
                }
                else
                    em_JavaScriptAdapter.Alert(errorInfo);
            }

            if (SearchTree.Nodes.Count == 0)
            {
                TreeDiv.InnerHtml = StrSearchG;
            }

        }

    }
    //DataSet ds,该数据集合中第一个表必须包含：TextAndValue所定义的3个列
    //bool ismultilevel, 是该树的默认问题，为true的语句，此属性则可忽略;false的语句，此属性后面的参数也可忽略
    //string funUrl,作为链接形式存在(把它看成Protrait那样就可以了)传入该函数的还有必须函数值以Get的形式传入相应页面(Post以后可补充)
    //string NodeText,该节点的值,
    //string NodeValue,该节点间存在主从关系时的区分
    //string NodeParent,该节点的要获取值的属性
    public void TreeBindData(DataSet ds, bool ismultilevel, string funUrl, string[] TextAndValue)
    {
        DataTable dt = ds.Tables[0];
        int g = 0;
        // An empty first table adds no nodes, so the caller then shows the no-data text.
        if (dt.Rows.Count < 1)
        {
            return;
        }
        // Rows holds only the child rows, packed from index 0; g counts how many there are.
        DataRow[] Rows = new DataRow[dt.Rows.Count];
        if (ismultilevel)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A row is a root when its parent value is empty or "-1". Roots become top-level
                // nodes at once, and every other row waits in Rows for funCreatTree.
                if (string.IsNullOrEmpty(dt.Rows[i][TextAndValue[2]].ToString()) || dt.Rows[i][TextAndValue[2]].ToString() == "-1")
                {
                    TreeNode tn = new TreeNode();
                    tn.Value = dt.Rows[i][TextAndValue[0]].ToString();
                    tn.Text = dt.Rows[i][TextAndValue[1]].ToString();
                    tn.NavigateUrl = funUrl + dt.Rows[i][TextAndValue[0]].ToString() + "')";
                    SearchTree.Nodes.Add(tn);

                }
                else
                {
                    Rows[g] = dt.Rows[i];
                    g++;
                }
            }
            funCreatTree(Rows, g, SearchTree.Nodes, funUrl, TextAndValue);
        }
        else
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                TreeNode tn = new TreeNode();
                tn.Value = dt.Rows[i][TextAndValue[0]].ToString();
                tn.Text = dt.Rows[i][TextAndValue[1]].ToString();
                tn.NavigateUrl = funUrl + dt.Rows[i][TextAndValue[0]].ToString() + "')";
                SearchTree.Nodes.Add(tn);
            }
            // Flat trees show their single level expanded.
            SearchTree.ExpandDepth = 1;
        }
    }

    /// <summary>
    /// Attaches rows to the nodes in nodet whose value equals a row's parent column. It then
    /// recurses into each of those nodes' children with the rows still left. j is the count of live
    /// entries at the front of drs. Example: roots A; rows B (parent A) and C (parent B). The first
    /// call puts B under A and leaves [C] with j=1. The next call puts C under B and leaves j=0.
    /// C's empty child list then ends the recursion. Rows whose parent never appears in the tree
    /// are never attached.
    /// </summary>
    public void funCreatTree(DataRow[] drs, int j, TreeNodeCollection nodet, string funUrl, string[] TextAndValue)
    {
        if (j < 0)
            return;
        if (nodet.Count == 0)
            return;
        DataRow[] drst = new DataRow[j + 1];
        int g = 0;
        for (int k = 0; k < nodet.Count; k++)
        {
            for (int i = 0; i < j; i++)
            {
                if (drs[i] != null)
                {
                    if (drs[i][TextAndValue[2]].ToString() == nodet[k].Value)
                    {
                        TreeNode tn = new TreeNode();
                        tn.Value = drs[i][TextAndValue[0]].ToString();
                        tn.Text = drs[i][TextAndValue[1]].ToString();
                        tn.NavigateUrl = funUrl + drs[i][TextAndValue[0]].ToString() + "')";
                        nodet[k].ChildNodes.Add(tn);
                        // Nulling the row marks it as placed, so no later node at this level can
                        // take it.
                        drs[i] = null;
                        g++;
                    }
                }
            }
        }
        int m = 0;
        // Packs the rows still unplaced into drst from index 0. drst has j+1 slots, which is
        // enough because at most j rows remain.
        for (int k = 0; k < drs.Length; k++)
        {
            if (drs[k] != null)
            {
                drst[m] = drs[k];
                m++;
            }
        }

        // j now counts only the unplaced rows passed to the next level.
        j = j - g;

        for (int i = 0; i < nodet.Count; i++)
        {
            funCreatTree(drst, j, nodet[i].ChildNodes, funUrl, TextAndValue);
        }

    }




}
