/*
 * Shows and saves the current user's auto-share list for the current module. On the first request,
 * Page_Load copies the page GUID, module code and user id into hidden fields. It then fills
 * TextBox1 and TextBox2 from an EMAutoShareBll built for that user and module. When Button1 is
 * clicked, a fresh EMAutoShareBll for the same user and module stores TextBox1's text, and the
 * response gets a script that closes the window.
 */
using System;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;

public partial class WebPage_DVindicator_AutoShareConfig : EMSessionPage, IRequiresSessionState
{
    protected DefaultProfile Profile { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return ((DefaultProfile)(this.Context.Profile)); } }
    protected HttpApplication ApplicationInstance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return this.Context.ApplicationInstance; } }
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtFunCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden txtUserID;

    protected global::System.Web.UI.WebControls.TextBox TextBox1;

    protected global::System.Web.UI.WebControls.TextBox TextBox2;

    protected global::System.Web.UI.WebControls.Button Button1;

    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // Filling only on the first load matters because Page_Load runs before Button1_Click;
        // refilling on the postback would overwrite the user's edits with the stored list before
        // they could be saved.
        if (!IsPostBack)
        {
            txtGUID.Value = this.GUID;
            txtFunCode.Value = Convert.ToString(this.EMModuleInfo.FunCode);
            txtUserID.Value = this.EMSessionBaseInfo.CurrentUserID;

            EMAutoShareBll sharBll = new EMAutoShareBll(EMSessionBaseInfo.CurrentUserID, EMModuleInfo.FunCode);

            // Both list properties are read from this same instance after this call, so the call
            // has to come first.
            sharBll.GetShareUserList();

            TextBox1.Text = sharBll.ShareUserList;
            TextBox2.Text = sharBll.ShareUserNameList;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void Button1_Click(object sender, EventArgs e)
    {
        EMAutoShareBll sharBll = new EMAutoShareBll(EMSessionBaseInfo.CurrentUserID, EMModuleInfo.FunCode);

        // Only TextBox1 is passed in; TextBox2's text plays no part in the save.
        sharBll.SetShareUserList(this.TextBox1.Text);

        // The script is written straight into the response instead of being registered through
        // ClientScript, so the window closes as soon as the save returns.
        this.Response.Write("<script>close();</script>");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WebPage_DVindicator_AutoShareConfig()
    {
    }
}
