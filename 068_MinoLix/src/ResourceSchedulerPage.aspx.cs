/*
 * Code-behind for the resource scheduler page. Each load runs the base session page load, then
 * copies the page GUID into SearchGUID and the module's function code into FunCode, both public
 * fields of the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MinoLix.EMData;

public partial class WebPage_ResourceScheduler_ResourceSchedulerPage : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// 查询条件此网页专用唯一标识
    /// </summary>
    public string SearchGUID;

    /// <summary>
    /// 功能编码
    /// </summary>
    public int FunCode;

    /// <summary>
    /// Casts Context.Profile to DefaultProfile; the cast throws InvalidCastException if the profile
    /// has another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    protected new void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // GUID and EMModuleInfo are read only after base.Page_Load has run.
        this.SearchGUID = this.GUID;

        //当前功能编码
        this.FunCode = this.EMModuleInfo.FunCode;
    }
}
