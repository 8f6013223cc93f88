/*
 * Fills the User, UserName and Guid fields with the current user ID, that user's login name and
 * the session GUID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// 用户密码
/// </summary>
public partial class WebPage_UserPassword_UserPassword : EMSessionPage
{

    private BusinessPrimitive.UserPassword PopedomEntity = new BusinessPrimitive.UserPassword();
    /// <summary>
    /// UniqueInstance is a shared object, so Page_Load sets its Initiator to this request's
    /// Response on every load.
    /// </summary>
    private MinoLix.Javascript.JavaScriptAdapter javaScriptManager = MinoLix.Javascript.JavaScriptAdapter.UniqueInstance;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        javaScriptManager.Initiator = Response;
        User.Value = UserID;
        PopedomEntity.UserID = UserID;
        // UserID has to be set before GetLoginName runs, because that call fills the LogName value
        // read on the next line.
        PopedomEntity.GetLoginName();
        UserName.Value = PopedomEntity.LogName;
        Guid.Value = GUID;
    }
    
}
