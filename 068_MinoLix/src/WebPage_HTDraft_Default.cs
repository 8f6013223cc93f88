/*
 * Shows a contract category tree beside a grid of contract draft templates. Page_Load sizes the
 * panels from the width and height query values. It then picks choose mode, which needs GNID and
 * hides the editing buttons, or design mode, which hides the auditing button. All categories are
 * then loaded: rows with no parent or parent "-1" become root nodes, and funCreatTree attaches the
 * rest level by level. The grid shows the first category row's templates, or uses the id "1=2"
 * when there are no categories, and UseEMGrid renders it into div_FatherControl. GetTemplate reads
 * GNID, so GNID has to be set before the grid is built.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Text;
using MilaVan;
using MinoLix.Util.Xml;
using MinoLix.FormatDraft;

public partial class WebPage_HTDraft_Default : EMFormatDraft, IRequiresSessionState
{
    protected DefaultProfile Profile { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return ((DefaultProfile)(this.Context.Profile)); } }
    protected HttpApplication ApplicationInstance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.Context.ApplicationInstance; } }
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtCategoryId;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidGNID;

    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;

    protected global::System.Web.UI.HtmlControls.HtmlButton submitCmd;

    protected global::System.Web.UI.HtmlControls.HtmlButton AuditingCmd;

    protected global::System.Web.UI.HtmlControls.HtmlButton closeCmd;

    protected global::System.Web.UI.HtmlControls.HtmlButton btnEdit;

    protected global::System.Web.UI.HtmlControls.HtmlButton btnDelete;

    protected global::System.Web.UI.HtmlControls.HtmlButton deleteCmd;

    protected global::System.Web.UI.HtmlControls.HtmlButton btnValidStyle;

    protected global::System.Web.UI.HtmlControls.HtmlButton Button9;

    /// <summary>
    /// divSearchPanle 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divSearchPanle;

    /// <summary>
    /// div_FatherControl 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;

    /// <summary>
    /// contractCategory 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected System.Web.UI.WebControls.TreeView contractCategory;

    /// <summary>
    /// divTreeView 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl divTreeView;

    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    public string DraftString;
    public string ContrantDrtID;
    public int c;
    public int Width;
    public string ContractID;
    public string Type;
    /// <summary>
    /// PageWidth and PageHeight hold the sizes as strings; IntPageWidth and IntContentHeight are
    /// those sizes minus 44 and minus 40.
    /// </summary>
    public string PageWidth;
    public string PageHeight;
    public string pagetitle;
    public string IntPageWidth;
    public string IntContentHeight;
    /// <summary>
    /// GNID stays -100 unless choose mode supplies one; it is copied to HidGNID and passed to every
    /// template lookup.
    /// </summary>
    public int GNID = -100;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        StringBuilder sb = new StringBuilder();
        AccessROServer aROServer = new AccessROServer();

        // A missing width becomes 0 here but makes int.Parse below throw, so width must be
        // supplied. With width=1000 the grid is 960 wide and IntPageWidth is "956".
        int gridWidth = Convert.ToInt32(Request.QueryString["width"]) - 40;
        int gridHeight = Convert.ToInt32(Request.QueryString["height"]);
        this.PageWidth = Request.QueryString["width"];
        // With height=600, PageHeight is "600" and IntContentHeight is "560"; a missing height
        // gives "0".
        this.PageHeight = gridHeight.ToString();
        this.IntPageWidth = (int.Parse(PageWidth) - 44).ToString();
        this.IntContentHeight = (int.Parse(PageHeight) - 40).ToString();

        this.Type = Request.QueryString["type"];
        string guid = Request.QueryString["GUID"];
        this.txtGUID.Value = guid;

        String userID = Request.QueryString["userID"];

        // The comparison is exact, so any other value, including null, selects design mode.
        if (Type == "choose")
        {
            // In choose mode GNID must parse as an int, or int.Parse throws.
            this.GNID = int.Parse(Request.QueryString["GNID"]);
            this.pagetitle = "格式化合同草案模板";
            this.btnDelete.Visible = false;
            this.btnEdit.Visible = false;
            this.closeCmd.Visible = false;
            this.deleteCmd.Visible = false;
            this.btnValidStyle.Visible = false;

            ContractID = Request.QueryString["caid"];

            // Choose mode takes 20 more pixels off the height used for the panels and the grid.
            gridHeight = gridHeight - 20;
        }
        else
        {
            this.pagetitle = "合同模板设计工具";
            this.AuditingCmd.Visible = false;
        }
        HidGNID.Value = GNID.ToString();

        // For example, height=600 gives 567px panels in design mode and 547px in choose mode.
        this.divTreeView.Style.Add("height", (gridHeight - 33).ToString() + "px");
        this.divSearchPanle.Style.Add("height", (gridHeight - 33).ToString() + "px");

        IContractCategoryService singleCategoryServer = aROServer.GetCategoryServer();

        string message;
        string messageType;

        contractCategory.ExpandDepth = 0;

        if (singleCategoryServer.GetContractCategory(out message, out messageType))
        {
            DataSet ds;
            // The category XML is read from messageType, not message, and GetTemplate reads it the
            // same way.
            ds = DSXmlConvertor.GetDSFromXml(messageType);
            DataTable dt = ds.Tables[0];

            int drlength = 0;
            // tempDrs collects only non-root rows, packed at the front. drlength counts them, and
            // the slots after them stay null.
            DataRow[] tempDrs = new DataRow[dt.Rows.Count];

            DataRow dr;
            for (int iRowIndex = 0; iRowIndex < dt.Rows.Count; iRowIndex++)
            {
                dr = dt.Rows[iRowIndex];
                // A parent of empty or "-1" marks a root, and roots are added in row order.
                if (String.IsNullOrEmpty(dr["上级分类编号"].ToString()) || "-1" == dr["上级分类编号"].ToString())
                {
                    TreeNode treeNode = new TreeNode();
                    treeNode.Value = dr["分类编号"].ToString();
                    treeNode.Text = dr["分类名称"].ToString();
                    // Clicking a node runs the client DraftChange function with the category's id
                    // and name.
                    treeNode.NavigateUrl = String.Format("javascript:DraftChange('{0}','{1}')", dr["分类编号"].ToString(), dr["分类名称"].ToString());
                    this.contractCategory.Nodes.Add(treeNode);

                    // Root-Of-TreeView
                }
                else
                {
                    tempDrs[drlength] = dr;
                    drlength++;
                }
            }

            // The lower levels are built under the roots added above.
            funCreatTree(tempDrs, drlength, this.contractCategory.Nodes);
            this.CreatSearchTemlateGUID(guid);
            if (0 < dt.Rows.Count)
            {
                // The first row of the result need not be a root; its id is also stored in
                // txtCategoryId.
                string strvalue = dt.Rows[0]["分类编号"].ToString();
                string strtext = dt.Rows[0]["分类名称"].ToString();
                // 195 pixels are kept for the rest of the layout, so height=600 in design mode
                // leaves a 405-pixel grid.
                UseEMGrid(GetTemplate(strvalue), gridWidth, gridHeight - 195);
                txtCategoryId.Value = strvalue;
            }
            else
            {
                // With no categories, the string "1=2" is passed as the category id.
                string sql = "1=2";
                UseEMGrid(GetTemplate(sql), gridWidth, gridHeight - 195);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CreatSearchTemlateGUID(string GUID)
    {

    }

    /// <summary>
    /// Renders a template DataSet: ContractDraftTempletGridCreatOr builds the grid, the page's
    /// ClientScript is wired in, the scroll and grid scripts are registered, and the grid's outer
    /// div is added to div_FatherControl.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UseEMGrid(System.Data.DataSet ds, int width, int height)
    {
        ContractDraftTempletGridCreatOr creator = new ContractDraftTempletGridCreatOr();
        EMGrid grid = creator.GetContractEMGrid(ds, width, height);

        grid.ClientScript = this.ClientScript;
        grid.RegScrollJs();
        this.ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);
        this.div_FatherControl.Controls.Add(grid.FatherDiv);
    }

    /// <summary>
    /// Returns the templates of one category for the current GNID. When the service reports
    /// failure, the result is a DataSet with no tables.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataSet GetTemplate(string ID)
    {
        StringBuilder sb;
        sb = new StringBuilder();
        DataSet ds = new DataSet();
        AccessROServer aROServer = new AccessROServer();
        IContractTemplateService templetServer = aROServer.GetTemplateServer();
        String message;
        String messageType;

        if (templetServer.GetTemplateByCategory(ID, GNID, out message, out messageType))
        {
            ds = DSXmlConvertor.GetDSFromXml(messageType);
        }
        return ds;
    }

    /// <summary>
    /// Attaches child categories level by level. The first j slots of drs hold rows not yet placed.
    /// Each row whose parent id equals a node's value becomes that node's child and is removed; the
    /// rows left are packed and passed down to every node's child collection. For example, with
    /// root A and rows B (parent A) and C (parent B), j=2: B goes under A, then the call for A's
    /// children places C under B. A row whose parent id matches no node is never added.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void funCreatTree(DataRow[] drs, int j, System.Web.UI.WebControls.TreeNodeCollection nodet)
    {
        // Recursion stops on a negative count or, below, on an empty node collection; a count of 0
        // only reaches nodes that have no children yet.
        if (j < 0)
        {
            return;
        }

        if (nodet.Count == 0)
        {
            return;
        }

        // At most j rows can remain, so j + 1 slots always hold them.
        DataRow[] childRows = new DataRow[j + 1];
        int childRowsLength = 0;

        int i;
        for (i = 0; i < nodet.Count; i++)
        {
            int m;
            for (m = 0; m < j; m++)
            {
                if (drs[m] != null && drs[m]["上级分类编号"].ToString() == nodet[i].Value)
                {
                    TreeNode myTreeNode = new TreeNode();
                    myTreeNode.Value = drs[m]["分类编号"].ToString();
                    myTreeNode.Text = drs[m]["分类名称"].ToString();
                    myTreeNode.NavigateUrl = String.Format("javascript:DraftChange('{0}','{1}')", drs[m]["分类编号"].ToString(), drs[m]["分类名称"].ToString());

                    nodet[i].ChildNodes.Add(myTreeNode);

                    // Nulling the slot stops later nodes at this level from matching the row and
                    // drops it from childRows.
                    drs[m] = null;
                    childRowsLength++;
                }
            }
        }

        int k = 0;
        // This loop scans all of drs, but the slots past j are null, so only unplaced rows are
        // packed.
        for (i = 0; i < drs.Length; i++)
        {
            if (drs[i] != null)
            {
                childRows[k] = drs[i];
                k++;
            }
        }

        // Placed rows are subtracted from j, so the new count matches the non-null rows packed
        // into childRows.
        int newLength = j - childRowsLength;

        for (i = 0; i < nodet.Count; i++)
        {
            funCreatTree(childRows, newLength, nodet[i].ChildNodes);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WebPage_HTDraft_Default()
    {
        ContractID = "";
        Type = "";
        pagetitle = "";
    }
}
