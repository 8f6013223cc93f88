/*
 * Builds the title and target address for a page that compares a saved version with the document.
 * Page_Load forwards the whole query string to the comparison reader, and it adds the save time
 * and the saving user to the title when they are present.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using MinoLix.Util.Str;
using MinoLix.Language;
using MinoLix.Util;

public partial class WebPage_Office_OfficeWordcComPares : System.Web.UI.Page
{
    #region Method types
    public string strHistory = "与文档对比";
    public string strSaveTime = "版本保存时间";
    public string strSaveUser = "版本保存人";
    public string strCantOpen = "不能装载文档控件。请在检查浏览器的选项中检查浏览器的安全设置。";
    public string URL = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        Title = strHistory;
        // Request.Url.Query keeps its leading "?", so the reader page receives the same parameters
        // unchanged.
        URL = "../DocComPares/ReadComparesDoc.aspx" + Request.Url.Query;
        if (Request["sj"] != null)
        {
            Title = Title + "--" + strSaveTime + "：" + HttpUtility.HtmlEncode(Request["sj"].ToString());
        }
        if (Request["user"] != null)
        {
            // The user value arrives Base64-encoded, so it is decoded before HTML-encoding.
            Title = Title + "--" + strSaveUser + "：" + HttpUtility.HtmlEncode(Encryptor.Base64deCode(Request["user"]));
        }
    }
    #endregion
}
