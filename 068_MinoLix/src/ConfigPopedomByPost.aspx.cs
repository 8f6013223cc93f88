/*
 * Code-behind for a page that assigns function rights to a post. Page_Load reads the page size
 * from XmlParam, stores GUID in a hidden field, resolves label text, builds the post drop-down
 * markup and then builds SysModeListTree. The tree is built in two passes: TreeBindData adds one
 * flat top-level node per menu row, then funCreatTree hangs function rows from the cached
 * SysModuleList beneath the node whose value equals the row's menu name, recursing into the new
 * children. Only function rows whose 执行模式 column equals 录入数据 are attached, and BindData picks the
 * first such row as the initially shown function.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using System.Xml.Linq;
using MinoLix.MainPage;
using System.Data.SqlClient;
using Mirono.DEO;
using MinoLix.LoginLogic;
using MinoLix.Javascript;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.OperateDataSet;
using EMDataCache;
using MinoLix.EMData;


public partial class WebPage_UserAndRoleManager_ConfigPopedomByPost : EMSessionPage
{
    /// <summary>
    /// Filled with raw option markup for the page to emit; stays empty when the lookup fails or
    /// returns no rows.
    /// </summary>
    public string strPostNameSel = "";
    public string StrSearchG = "没有数据返回";
    public string postName = "岗位名称";
    public string FunName = "功能名称";
    public int CurrentPageWidth = 0;
    public int CurrentPageHeight = 0;
    /// <summary>
    /// PostID and ShowPostName start as placeholder text and are replaced by the first post row
    /// when posts load, giving the page an initial selection.
    /// </summary>
    public string PostID = "岗位编号";
    /// <summary>
    /// FunID and ShowFunName are replaced by BindData with the first data-entry function, if any.
    /// </summary>
    public string FunID = "功能编号";
    public string ShowPostName = "岗位名称";
    public string ShowFunName = "功能名称";
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // PageHeight and PageWidth must be whole numbers; a non-numeric value throws before any
        // content is built.
        CurrentPageHeight = int.Parse(XmlParam.GetParamValue("PageHeight"));
        CurrentPageWidth = int.Parse(XmlParam.GetParamValue("PageWidth"));
        HidGUID.Value = GUID;
        initializeLanguage();
        initializePostNameSel();
        CreatSysModeListTree();
    }

    public void initializeLanguage()
    {
        GetEMLanguageRef(936, ref StrSearchG, ref StrSearchG);
        GetEMLanguageRef(440, ref postName, ref postName);
        GetEMLanguageRef(266, ref FunName, ref FunName);
    }

    public void initializePostNameSel()
    {
        JavaScriptAdapter ja = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;
        ja.Initiator = Response;
        StringBuilder outsb = new StringBuilder();
        CiteData_Ser serCiteData = new CiteData_Ser();
        DataSet tmpDS = new DataSet();
        string OutDsXml;
        string strMsg;
        if (serCiteData.GetPositionData(true, out OutDsXml, out strMsg))
        {
            tmpDS = DSXmlConvertor.GetDSFromXml(OutDsXml);
            if (DataSetUtil.IsNullOrEmpty(tmpDS))
            {
                // An empty result writes the no-data text straight into the response and leaves
                // strPostNameSel empty.
                Response.Write(StrSearchG);
                return;
            }
            else
            {
                PostID = tmpDS.Tables[0].Rows[0]["岗位编号"].ToString();
                ShowPostName = tmpDS.Tables[0].Rows[0]["岗位名称"].ToString();
                foreach (DataRow tmpROw in tmpDS.Tables[0].Rows)
                {
                    // Value and text are encoded separately, attribute encoding for the value and
                    // HTML encoding for the label, so quotes or angle brackets in post data do not
                    // change the option markup.
                    outsb.Append("<option value=\"" + HttpUtility.HtmlAttributeEncode(tmpROw["岗位编号"].ToString()) + "\">" + HttpUtility.HtmlEncode(tmpROw["岗位名称"].ToString()) + "</option>");
                }
                strPostNameSel = outsb.ToString();
            }

        }
        else
        {
            ja.Alert(strMsg);
            return;
        }
    }

    public void CreatSysModeListTree()
    {
        EMDataCache.EMClientDataCache cache = new EMDataCache.EMClientDataCache();
        cache.DataCacheContainer = Application;

        EMMainPageService ser = new EMMainPageService();
        string _outMenuXml;
        string Msg;
        ser.GetMenuList(out _outMenuXml, out Msg);
        DataSet menuds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(_outMenuXml);
        DataSet funds = cache.SysModuleList.ToDataSet();

        // First pass: top-level nodes link to TreeTopClick with the menu name. TextAndValue holds
        // the value column, the text column (named by Language, so the label follows the session
        // language) and the parent column.
        String funUrl = "javascript:TreeTopClick('";
        string[] TextAndValue = new string[3];  //用于构建TreeView的树，值为对应的列名称,分别为Value，Text，ParentField
        // Always false here, so TreeBindData takes its flat branch and the empty parent column in
        // TextAndValue[2] is never read in this pass.
        bool ismultilevel = false;
        TextAndValue[0] = "菜单名称";
        TextAndValue[1] = Language;
        TextAndValue[2] = "";
        if (DataSetUtil.IsNullOrEmpty(menuds))
        {
            Response.Write(StrSearchG);
        }
        else
        {
            TreeBindData(menuds, ismultilevel, funUrl, TextAndValue);
        }
        // Second pass: value is the function number and parent is 菜单名称, so a function row joins
        // the top node whose value equals its menu name.
        funUrl = "javascript:TreeClick('";
        TextAndValue[0] = "功能编号";
        TextAndValue[1] = Language;
        TextAndValue[2] = "菜单名称";
        funUrl = "javascript:TreeClick('";
        if (DataSetUtil.IsNullOrEmpty(funds))
        {
            Response.Write(StrSearchG);
        }
        else
        {
            // Select with an always-true filter returns every row as an array, which funCreatTree
            // nulls out as rows are placed.
            DataRow[] drs = funds.Tables[0].Select("1=1");
            BindData(funds);
            // Starts from the top-level nodes of the first pass; with no menus that collection is
            // empty and funCreatTree returns at once.
            funCreatTree(drs, drs.Length, SysModeListTree.Nodes, funUrl, TextAndValue);
        }
    }
    public void TreeBindData(DataSet ds, bool ismultilevel, string funUrl, string[] TextAndValue)
    {
        DataTable tab = ds.Tables[0];
        int i = 0;
        if (tab.Rows.Count < 1)
        {
            return;
        }
        DataRow[] drs = new DataRow[tab.Rows.Count];
        if (ismultilevel)
        {
            for (int j = 0; j < tab.Rows.Count; j++)
            {
                // Rows with an empty or -1 parent become roots; the rest are packed into drs from
                // index 0, and i counts them so funCreatTree scans only that prefix.
                if (string.IsNullOrEmpty(tab.Rows[j][TextAndValue[2]].ToString()) || tab.Rows[j][TextAndValue[2]].ToString() == "-1")
                {
                    TreeNode tnt = new TreeNode();
                    tnt.Value = tab.Rows[j][TextAndValue[0]].ToString();
                    tnt.Text = tab.Rows[j][TextAndValue[1]].ToString();
                    tnt.NavigateUrl = funUrl + tab.Rows[j][TextAndValue[0]].ToString() + "')";
                    SysModeListTree.Nodes.Add(tnt);
                }
                else
                {
                    drs[i] = tab.Rows[j];
                    i++;
                }
            }
            funCreatTree(drs, i, SysModeListTree.Nodes, funUrl, TextAndValue);
        }
        else
        {
            for (int j = 0; j < tab.Rows.Count; j++)
            {
                TreeNode tnt = new TreeNode();
                tnt.Value = tab.Rows[j][TextAndValue[0]].ToString();
                tnt.Text = tab.Rows[j][TextAndValue[1]].ToString();
                tnt.NavigateUrl = funUrl + tab.Rows[j][TextAndValue[0]].ToString() + "')";
                SysModeListTree.Nodes.Add(tnt);
            }
            // Nodes at the first level start expanded, so their children are visible while deeper
            // levels start collapsed.
            SysModeListTree.ExpandDepth = 1;
        }

    }
    public void BindData(DataSet ds)
    {
        DataTable dt = ds.Tables[0];
        int j = 0;
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // The j == 0 guard keeps only the first matching row: if rows A and B both have mode
            // 录入数据, A is chosen. The loop still visits every row.
            if (dt.Rows[i]["执行模式"].ToString() == "录入数据" && j == 0)
            {
                FunID = dt.Rows[i]["功能编号"].ToString();
                ShowFunName = dt.Rows[i]["功能名称"].ToString();
                j++;
            }
        }
    }
    /// <summary>
    /// Recursive placement where j is how many leading entries of drs this level considers. Each
    /// matching row becomes a child of its parent node and is nulled in drs so it cannot be placed
    /// twice; survivors are compacted into drsel in their original order, and the count is reduced
    /// before recursing into every child collection.
    /// </summary>
    public void funCreatTree(DataRow[] drs, int j, TreeNodeCollection nodet, string funUrl, string[] TextAndValue)
    {
        if (j < 0)
        {
            return;
        }
        // A zero count still recurses but places nothing; this empty-collection check is what ends
        // each branch at the leaves.
        if (nodet.Count == 0)
        {
            return;
        }
        DataRow[] drsel = new DataRow[j + 1];

        int Create = 0;
        for (int i = 0; i < nodet.Count; i++)
        {
            for (int k = 0; k < j; k++)
            {
                if (drs[k] != null && drs[k][TextAndValue[2]].ToString() == nodet[i].Value && drs[k]["执行模式"].ToString() == "录入数据")
                {
                    TreeNode tnt = new TreeNode();
                    tnt.Value = drs[k][TextAndValue[0]].ToString();
                    tnt.Text = drs[k][TextAndValue[1]].ToString();
                    // Child links pass both value and display text: value 12 with text Sales
                    // produces TreeClick('12','Sales').
                    tnt.NavigateUrl = funUrl + drs[k][TextAndValue[0]].ToString() + "','" + drs[k][TextAndValue[1]].ToString() + "')";
                    nodet[i].ChildNodes.Add(tnt);
                    drs[k] = null;
                    Create++;
                }
            }
        }
        int x = 0;
        for (int i = 0; i < drs.Length; i++)
        {
            if (drs[i] != null)
            {
                drsel[x] = drs[i];
                x++;
            }
        }
        // With 10 rows considered and 3 placed at this level, each child collection is searched
        // with j = 7.
        j = j - Create;
        for (int i = 0; i < nodet.Count; i++)
        {
            funCreatTree(drsel, j, nodet[i].ChildNodes, funUrl, TextAndValue);
        }
    }
}
