/*
 * Viewer page for one saved historical version of an Office document. Page_Load sets the title and
 * builds the ReadHistoryDoc.aspx URL from the URL-encoded FileId. It appends the save time and the
 * Base64-decoded saving user to the title, HTML-encoded. Translate replaces the four default
 * strings with language lookups by numeric key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Str;

public partial class WebPage_Office_OfficeHistoryVer : EMSessionPage
{
    public string strHistory = "文档历史版本";
    public string strSaveTime = "版本保存时间";
    public string strSaveUser = "版本保存人";
    public string strCantOpen = "不能装载文档控件。请在检查浏览器的选项中检查浏览器的安全设置。";
    /// <summary>
    /// Stays null when no FileId is given.
    /// </summary>
    public string URL;
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = strHistory;

        if (Request["FileId"] != null)
        {
            // URL-encoding keeps FileId as a single query value even when it contains '&' or '='.
            URL = "ReadHistoryDoc.aspx?FileId=" + HttpUtility.UrlEncode(Request["FileId"].ToString());
        }
        if (Request["sj"] != null)
        {
            // HTML-encoded because the request value becomes part of the page title.
            Title = Title + "--" + strSaveTime + "：" + HttpUtility.HtmlEncode(Request["sj"].ToString());
        }
        if (Request["user"] != null)
        {
            // The user arrives Base64-encoded, so it is decoded first and then HTML-encoded for
            // the title.
            Title = Title + "--" + strSaveUser + "：" + HttpUtility.HtmlEncode(Encryptor.Base64deCode(Request["user"]));
        }
    }
    private void Translate()
    {

        base.GetEMLanguageRef(722, ref strHistory, ref strHistory);
        base.GetEMLanguageRef(187010, ref strSaveTime, ref strSaveTime);
        base.GetEMLanguageRef(602, ref strSaveUser, ref strSaveUser);
        base.GetEMLanguageRef(187008, ref strCantOpen, ref strCantOpen);
    }
}
