/*
 * On each load, after the base session page load, copies the session GUID, module function code,
 * key field, language and current user ID into the page's value controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class WebPage_SL_EMDataControl : EMSessionPage
{
    public string PageMode = "";
    public string mutilchoose = "";
    public string DeptCodeList = "";
    public string searchGUID = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        // The session GUID is kept both in the public searchGUID field and in txtGUID.
        searchGUID = GUID;
        txtGUID.Value = searchGUID;
        txtFunCode.Value = EMModuleInfo.FunCode.ToString();
        txtKeyField.Value = EMModuleInfo.KeyField;
        txtLanguage.Value = EMSessionBaseInfo.Language;
        txtUserCode.Value = EMSessionBaseInfo.CurrentUserID;

    }
}
