/*
 * Builds a grid of global selection item styles for one module and places it in
 * div_GlobalModuleStyle. Page_Load reads ModuleId, Width and Height from the query string and
 * keeps the module id in a hidden field for client script. It asks
 * ContractDraftStyleModelGridCreatOr for the grid, registers the grid's script block and scroll
 * script, and adds the grid's outer div to the page. All of this runs on every request, postbacks
 * included.
 */
using System;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using MilaVan;
using MinoLix.FormatDraft;

public partial class WebPage_FormatHTDraft_GlobalModuleItemStyleManage : EMFormatDraft, IRequiresSessionState
{
    protected DefaultProfile Profile { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return ((DefaultProfile)(this.Context.Profile)); } }
    protected HttpApplication ApplicationInstance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.Context.ApplicationInstance; } }
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidModuleId;

    protected global::System.Web.UI.HtmlControls.HtmlButton btnValidStyle;

    protected global::System.Web.UI.HtmlControls.HtmlButton btnPreBrowse;

    protected global::System.Web.UI.HtmlControls.HtmlButton Button2;

    protected global::System.Web.UI.HtmlControls.HtmlButton btnClose;

    protected global::System.Web.UI.HtmlControls.HtmlGenericControl div_GlobalModuleStyle;

    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    private string moduleId;
    /// <summary>
    /// width and height are public and hold the raw query-string text, or null when a parameter is
    /// absent; they are passed to the grid creator unparsed.
    /// </summary>
    public string width;
    public string height;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        ContractDraftStyleModelGridCreatOr gridCreator = new ContractDraftStyleModelGridCreatOr();
        // Any null query value overwrites the empty moduleId set by the constructor.
        this.moduleId = this.Request.QueryString["ModuleId"];
        this.width = this.Request.QueryString["Width"];
        this.height = this.Request.QueryString["Height"];
        this.hidModuleId.Value = this.moduleId;

        EMGrid grid = gridCreator.GetGlobalSelectionItemStyleGrid(moduleId, width, height);
        // The grid gets the page's ClientScript before RegScrollJs is called on it.
        grid.ClientScript = this.ClientScript;
        // Using a new GUID as the key means this block never shares a type-and-key pair with
        // another block, so ClientScript never drops it as a duplicate.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);
        grid.RegScrollJs();
        // Adding FatherDiv is what puts the grid into the rendered page; the script blocks alone
        // add no markup.
        this.div_GlobalModuleStyle.Controls.Add(grid.FatherDiv);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WebPage_FormatHTDraft_GlobalModuleItemStyleManage()
    {
        moduleId = "";
    }
}
