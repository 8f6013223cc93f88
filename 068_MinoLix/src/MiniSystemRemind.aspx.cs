/*
 * Page that exposes the session GUID and current user ID to its markup through two protected
 * strings. The constructor sets both to empty, and Page_Load fills them on every request,
 * postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.EMData;

public partial class WebPage_Remind_MiniSystemRemind : EMSessionPage
{
    public WebPage_Remind_MiniSystemRemind()
    {
        hideTxtGUID = "";
        hideTxtUserCode = "";
    }
    protected string hideTxtGUID;
    protected string hideTxtUserCode;
    //页面初始化
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.hideTxtGUID = GUID;
        this.hideTxtUserCode = UserID;
    }
}
