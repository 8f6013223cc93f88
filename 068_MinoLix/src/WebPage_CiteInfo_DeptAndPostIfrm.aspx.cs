/*
 * Builds a selection tree of departments or positions inside an iframe, chosen by the SearchWay
 * parameter ("dept" or "post"). CreatTreeByTerm fetches the rows from CiteData_Ser as XML,
 * converts them and passes them with their column names to TreeBindData. Departments are nested by
 * parent number through the recursive funCreatTree, while positions form a flat list. Each node's
 * link calls a function on the parent window with the node value, and an empty result replaces the
 * tree with the no-data text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.Javascript;
using MinoLix.Language;

public partial class WebPage_CiteInfo_DeptAndPostIfrm : EMSessionPage
{
    /// <summary>
    /// 是否有部门
    /// </summary>
    public string BollDeptTree = "true";

    /// <summary>
    /// 是否有角色
    /// </summary>
    public string BollRoleTree = "true";

    /// <summary>
    /// 是否有岗位
    /// </summary>
    public string BollPostTree = "true";

    /// <summary>
    /// 没可选择值显示的内容
    /// </summary>
    public string StrSearchG = "没有数据返回";
    /// <summary>
    /// 框架高度
    /// </summary>
    public int IFrmHeigth;
    //标题
    public string ShowTitle = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);


        // StrSearchG is passed by ref holding its default text, so the call can replace it with
        // the localized text for 936.
        this.GetEMLanguageRef(936, ref StrSearchG, ref StrSearchG);

        string SearchWay = XmlParam.GetParamValue("SearchWay");
        // Convert.ToInt32 gives 0 when IFrmHeigth is missing and throws on non-numeric text; the
        // value sets the height of the tree container.
        IFrmHeigth = Convert.ToInt32(XmlParam.GetParamValue("IFrmHeigth"));
        this.TreeDiv.Style["height"] = IFrmHeigth.ToString() + "px";
        this.SearchTree.Font.Size = 10;
        this.CreatTreeByTerm(SearchWay);
    }
    
    /// <summary>
    /// 查询结果
    /// </summary>
    /// <param name="Term">部门岗位等</param>
    public void CreatTreeByTerm(String Term)
    {
        JavaScriptAdapter jsTo = JavaScriptAdapter.UniqueInstance;
        jsTo.Initiator = Response;
        string funUrl = "";
        CiteData_Ser citedata_Ser = new CiteData_Ser();
        // Column names: [0] is the node value, [1] the node text, [2] the parent number, which is
        // used only for multi-level trees.
        string[] TextAndValue = new string[3];
        // Only "dept" and "post" build a tree; any other term leaves it empty.
        switch (Term)
        {
            case "dept":
                // bool.Parse throws when isCodedDep is missing or is not a true/false text.
                bool isCodedDep = bool.Parse(XmlParam.GetParamValue("isCodedDep"));
                bool ismultilevel = true;
                TextAndValue[0] = "部门编号";
                TextAndValue[1] = "部门名称";
                TextAndValue[2] = "上级部门编号";
                // Clicking a node runs NodeFocusingHandle in the parent window with the department
                // number as a quoted string argument.
                funUrl = "javascript:window.parent.NodeFocusingHandle('";
                DataSet deptds = new DataSet();
                string strResultDep = "", strErrInfoDep = "";

                if (citedata_Ser.GetDeptData(isCodedDep, out strResultDep, out strErrInfoDep))
                {
                    deptds = DSXmlConvertor.GetDSFromXml(strResultDep);
                    TreeBindData(deptds, ismultilevel, funUrl, TextAndValue);
                    //假如返回0条记录
                    if (this.SearchTree.Nodes.Count == 0)
                        this.TreeDiv.InnerHtml = this.StrSearchG;
                }
                else
                {
                    // When the service call fails, its error text is sent as an alert and the tree
                    // stays empty.
                    jsTo.Alert (strErrInfoDep);
                }
                break;
            case "post":
                bool isOpenPosition = bool.Parse(XmlParam.GetParamValue("isOpenPostion"));
                bool ismultilevel1 = false;
                TextAndValue[0] = "岗位编号";
                TextAndValue[1] = "岗位名称";
                TextAndValue[2] = "";
                // Position nodes call SelPosion in the parent window instead.
                funUrl = "javascript:window.parent.SelPosion('";
                DataSet postds = new DataSet();
                string strResultPost = "", strErrInfoPost = "";

                if (citedata_Ser.GetPositionData(isOpenPosition, out strResultPost, out strErrInfoPost))
                {
                    postds = DSXmlConvertor.GetDSFromXml(strResultPost);
                    TreeBindData(postds, ismultilevel1, funUrl, TextAndValue);
                    //假如返回0条记录
                    if (this.SearchTree.Nodes.Count == 0)
                        this.TreeDiv.InnerHtml = this.StrSearchG;
                }
                else
                {
                    jsTo.Alert (strErrInfoPost);
                   
                }
                break;
        }

        // Leaf nodes get the file icon in both modes.
        this.SearchTree.LeafNodeStyle.ImageUrl = "../images/file12.png";
    }

    /// <summary>
    /// 绑定到导航树
    /// </summary>
    /// <param name="ds">数源</param>
    /// <param name="ismultilevel">是否多层</param>
    /// <param name="funUrl">URL</param>
    /// <param name="TextAndValue">导航树属性</param>
    public void TreeBindData(DataSet ds, bool ismultilevel, string funUrl,string[] TextAndValue)
    {
        // An empty table returns without adding nodes, which makes the caller show StrSearchG.
        DataTable dt = ds.Tables[0];
        int j=0;
        if (dt.Rows.Count < 1)
            return;
        DataRow[] drs = new DataRow[dt.Rows.Count];
        if (ismultilevel)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A row is a root when its parent number is empty or "-1". Every other row is
                // queued in drs, and j counts how many are queued.
                if (string.IsNullOrEmpty(dt.Rows[i][TextAndValue[2]].ToString()) || dt.Rows[i][TextAndValue[2]].ToString() == "-1")
                {
                    TreeNode node = new TreeNode();
                    node.Value = dt.Rows[i][TextAndValue[0]].ToString();
                    node.Text = dt.Rows[i][TextAndValue[1]].ToString();
                    node.NavigateUrl = funUrl + dt.Rows[i][TextAndValue[0]].ToString() + "')";
                    this.SearchTree.Nodes.Add(node);
                }
                else
                {
                    drs[j] = dt.Rows[i];
                    j++;
                }
            }

            // Attaches the queued rows beneath the roots, one level per recursive call.
            funCreatTree(drs, j, this.SearchTree.Nodes, funUrl, TextAndValue);
        }
        else
        {
            for (int k = 0; k < dt.Rows.Count; k++)
            {
                TreeNode node = new TreeNode();
                node.Value = dt.Rows[k][TextAndValue[0]].ToString();
                node.Text = dt.Rows[k][TextAndValue[1]].ToString();
                node.NavigateUrl = funUrl + dt.Rows[k][TextAndValue[0]].ToString() + "')";
                this.SearchTree.Nodes.Add(node);
            }
            // Opens only the top level of the flat list.
            this.SearchTree.ExpandDepth = 1;
        }
    }

    /// <summary>
    /// 递规产生多层次树
    /// </summary>
    /// <param name="drs">数行</param>
    /// <param name="j">层次</param>
    /// <param name="nodet">导航树节点</param>
    /// <param name="funUrl">URL</param>
    /// <param name="TextAndValue">导航树属性</param>
    public void funCreatTree(DataRow[] drs, int j, TreeNodeCollection nodet, string funUrl, string[] TextAndValue)
    {
        // Each call scans the first j queued rows and puts every row whose parent number equals a
        // node's value under that node. It then compacts the rest into drn and recurses into each
        // node's children with j reduced by the number attached. Example: root A, queued B (parent
        // A) and C (parent B), j = 2. B goes under A, drn holds C and j becomes 1; the call on A's
        // children puts C under B and j becomes 0; the call on C's empty children returns.
        if (j < 0) return;
        // Recursion stops at a level with no nodes. Rows whose parent number never matches a node
        // value are never added.
        if (nodet.Count == 0) return;
        DataRow[] drn = new DataRow[j + 1];
        int n = 0;
        for (int i = 0; i < nodet.Count; i++)
        {
            for (int k = 0; k < j; k++)
            {
                if (drs[k] != null)
                {
                    if (drs[k][TextAndValue[2]].ToString() == nodet[i].Value)
                    {
                        TreeNode node = new TreeNode();
                        node.Value = drs[k][TextAndValue[0]].ToString();
                        node.Text = drs[k][TextAndValue[1]].ToString();
                        node.NavigateUrl = funUrl + drs[k][TextAndValue[0]].ToString() + "')";
                        nodet[i].ChildNodes.Add(node);
                        // Nulling the row keeps it from being matched again and from being passed
                        // to deeper calls.
                        drs[k] = null;
                        n++;
                    }
                }
            }
        }
        // Compacts the leftover rows to the front of drn, so the next level scans only its first j
        // entries.
        int m = 0;
        for (int k = 0; k < drs.Length; k++)
        {
            if (drs[k] != null)
            {
                drn[m] = drs[k];
                m++;
            }
        }
        j = j - n;
        for (int i = 0; i < nodet.Count; i++)
        {
            funCreatTree(drn, j, nodet[i].ChildNodes, funUrl, TextAndValue);
        }
    }
}
