/*
 * Builds the function tree in astvMyTree by giving an EMASTreeViewCreator the current user's
 * context and then calling LoadTreeData, which comes last so that every property is already set.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DevExpress.Web;
using MinoLix.Util.DS;
using MinoLix.NavGroup;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using Geekees.Common.Controls;
using MinoLix.Web;

public partial class WebPage_Main_FunList_ASTree : EMSessionPage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        EMASTreeViewCreator astv = new EMASTreeViewCreator(astvMyTree);
        // The user summary is read from application state under the user ID plus "Entity"; a
        // missing entry gives null.
        LoginUserSummaryInfoEntity loginUserInfoEntity = (LoginUserSummaryInfoEntity)Application[this.UserID + "Entity"];
        astv.CurrentUserInfo =loginUserInfoEntity ;
        astv.clientApplication = this.Application;
        astv.CurrentLanguage = this.Language;
        astv.CurrentUserID = this.UserID;
        astv.EMSessionID = this.EMSessionID;
        astv.FunGroupID = "";
        astv.LoadTreeData();
        
    }

}
