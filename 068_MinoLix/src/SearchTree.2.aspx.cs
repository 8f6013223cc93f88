/*
 * Builds a department or post picker tree in a TreeView for a parent frame. Page_Load takes the
 * mode from the Type query value on first load and keeps it in HidSelectMode for postbacks. On
 * every request it loads the matching data set from the workflow adapter and binds it. Departments
 * with a parent column are nested by parent code through TreeBindData and the recursive
 * funCreatTree, while posts and departments without that column form a flat list. Each node links
 * to parent.TreeNodeFocusing with its code, and any error is shown as a script alert.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Web.Security;


public partial class WebPage_WorkFlow_SearchTree : System.Web.UI.Page
{
    /// <summary>
    /// Shown in place of the tree whenever binding adds no nodes, including for a mode that matches
    /// no case.
    /// </summary>
    public string ShowNodata = "没有数据输出";
    protected void Page_Load(object sender, EventArgs e)
    {

        try
        {
            if (!this.Page.IsPostBack)
            {
                HidSelectMode.Value = Request.QueryString["Type"];
            }
            InitDSForTL();
            CreatTreeByTerm(HidSelectMode.Value);
        }
        catch (Exception ex)
        {
            // JavaScriptStringEncode with true adds the surrounding quotes, so the message reaches
            // alert as one string literal.
            this.Response.Write("<script type='text/javascript'>alert(" + HttpUtility.JavaScriptStringEncode(ex.Message, true) + ");</script>");
        }
    }

    public void CreatTreeByTerm(string Term)
    {
        string url = "";
        // Index 0 is the node value column, 1 the display text column and 2 the parent code
        // column, which only multilevel binding reads.
        string[] TextAndValue = new string[3];
        bool ismulti = false;
        switch (Term)
        {
            case "department":
                ismulti = true;
                TextAndValue[0] = "部门编号";
                TextAndValue[1] = "部门名称";
                TextAndValue[2] = "上级部门编号";
                url = "javascript:parent.TreeNodeFocusing('";
                // Data without a parent column falls back to a flat list instead of failing on the
                // missing column.
                if (DSForTL.Tables[0].Columns.Contains("上级部门编号"))
                    TreeBindData(DSForTL, ismulti, url, TextAndValue);
                else
                    TreeBindData(DSForTL, false, url, TextAndValue);
                break;
            case "post":
                ismulti = false;
                TextAndValue[0] = "岗位编号";
                TextAndValue[1] = "岗位名称";
                TextAndValue[2] = "";
                url = "javascript:parent.TreeNodeFocusing('";
                TreeBindData(DSForTL, ismulti, url, TextAndValue);
                break;
        }
        if (SearchTree.Nodes.Count == 0)
        {
            TreeDiv.InnerHtml = ShowNodata;
        }
        else
        {
            // Runs after TreeBindData, so whenever nodes exist it overrides the depth of 1 that
            // flat binding sets.
            SearchTree.ExpandDepth = 0;
        }
    }

    /// <summary>
    /// A new DataSet is created for each request, so the empty-tables check in InitDSForTL only
    /// prevents a second load within the same request.
    /// </summary>
    private DataSet DSForTL = new DataSet();
    /// <summary>
    /// 绑定数据
    /// </summary>
    public void TreeBindData(DataSet ds, bool ismultilevel, string funUrl, string[] TextAndValue)
    {

        DataTable dt = ds.Tables[0];
        int l = 0;
        // An empty table adds no nodes, and CreatTreeByTerm then shows ShowNodata.
        if (dt.Rows.Count < 1)
        {
            return;
        }
        DataRow[] drs = new DataRow[dt.Rows.Count];
        if (ismultilevel)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows whose parent code is empty or "-1" become roots; the others are packed into
                // the front of drs, and l counts the filled entries.
                if (string.IsNullOrEmpty(dt.Rows[i][TextAndValue[2]].ToString()) || dt.Rows[i][TextAndValue[2]].ToString() == "-1")
                {
                    TreeNode t = new TreeNode();
                    t.Value = dt.Rows[i][TextAndValue[0]].ToString();
                    t.Text = dt.Rows[i][TextAndValue[1]].ToString();
                    t.NavigateUrl = funUrl + dt.Rows[i][TextAndValue[0]].ToString() + "')";
                    SearchTree.Nodes.Add(t);
                }
                else
                {
                    drs[l] = dt.Rows[i];
                    l++;
                }
            }
            funCreatTree(drs, l, SearchTree.Nodes, funUrl, TextAndValue);
        }
        else
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                TreeNode t = new TreeNode();
                t.Value = dt.Rows[i][TextAndValue[0]].ToString();
                t.Text = dt.Rows[i][TextAndValue[1]].ToString();
                t.NavigateUrl = funUrl + dt.Rows[i][TextAndValue[0]].ToString() + "')";
                SearchTree.Nodes.Add(t);
            }
            SearchTree.ExpandDepth = 1;
        }
    }

    /// <summary>
    /// j is the number of filled leading entries in drs. For each node at this level, every pending
    /// row whose parent code equals the node value is attached and its entry nulled. The remaining
    /// rows are copied into drs2, and each node's children are then processed with j minus the
    /// number matched. Example: root A, pending B with parent A and C with parent B, j 2: B goes
    /// under A, drs2 holds C, and the call on A's children with j 1 puts C under B. Rows whose
    /// parent never appears are dropped.
    /// </summary>
    public void funCreatTree(DataRow[] drs, int j, TreeNodeCollection nodet, string funUrl, string[] TextAndValue)
    {
        if (j < 0)
        {
            return;
        }
        if (nodet.Count == 0)
        {
            return;
        }
        int i;
        int k;
        // Sibling calls share drs2, so a row attached under one sibling is already null when the
        // next sibling scans.
        DataRow[] drs2 = new DataRow[j + 1];
        int l2 = 0;
        for (i = 0; i < nodet.Count; i++)
        {
            for (k = 0; k < j; k++)
            {
                if (drs[k] != null && drs[k][TextAndValue[2]].ToString() == nodet[i].Value)
                {
                    TreeNode t2 = new TreeNode();
                    t2.Value = drs[k][TextAndValue[0]].ToString();
                    t2.Text = drs[k][TextAndValue[1]].ToString();
                    t2.NavigateUrl = funUrl + drs[k][TextAndValue[0]].ToString() + "')";
                    nodet[i].ChildNodes.Add(t2);
                    drs[k] = null;
                    l2++;
                }
            }
        }
        int p = 0;
        // Scans the whole array rather than the first j entries, because nulled matches leave gaps
        // anywhere in it.
        for (int g = 0; g < drs.Length; g++)
        {
            if (drs[g] != null)
            {
                drs2[p] = drs[g];
                p++;
            }
        }
        l2 = j - l2;
        for (int g = 0; g < nodet.Count; g++)
        {
            funCreatTree(drs2, l2, nodet[g].ChildNodes, funUrl, TextAndValue);
        }
    }

    private void InitDSForTL()
    {
        if (DSForTL.Tables.Count != 0)
        {
            return;
        }
        WorkFlowClientAdapter p = new WorkFlowClientAdapter();
        string str = string.Empty;
        string errMsg = string.Empty;
        // Any mode other than department loads posts, including one that matches no case.
        if (HidSelectMode.Value == "department")
        {
            new WorkFlowClientAdapter().GetCommonModel().GetDSFromDepartment(out str, out errMsg);
        }
        else
        {
            p.GetAllUseAblePostInfo(out str, out errMsg);
        }

        // A non-empty error message is thrown so that Page_Load shows it as an alert.
        if ((!string.IsNullOrEmpty(errMsg)))
        {
            throw new Exception(errMsg);
        }
        // The adapter's XML output becomes the data set that TreeBindData reads.
        DSForTL = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(str);
    }


    protected HtmlInputHidden HidSelectMode;
    protected TreeView SearchTree;
    protected HtmlGenericControl TreeDiv;
    protected HtmlForm form1;

    protected new DefaultProfile Profile {
        get {
        return ((DefaultProfile) (Context.Profile));
    }
}

    protected new HttpApplication ApplicationInstance {
        get {
        return this.Context.ApplicationInstance;
    }
}
}
