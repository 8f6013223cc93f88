/*
 * Accepts a .gif upload and stores it under a fresh GUID name in Images/FlowNavFunction, the
 * folder that AddFunList lists for function entries. cmdSaveClick_ServerClick validates the file
 * through Checked, saves it and then calls the parent window's HideYM. Checked alerts and stops
 * when no file is chosen or the extension is not GIF.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Javascript;

public partial class WebPage_FlowNavConfig_UpLoadFunImg : System.Web.UI.Page
{
    JavaScriptAdapter js;

    protected void Page_Load(object sender, EventArgs e)
    {
        js = JavaScriptAdapter.UniqueInstance;
        js.Initiator = this.Response;
    }

    protected void cmdSaveClick_ServerClick(object sender, EventArgs e)
    {
        System.Web.HttpPostedFile postedFile = this.File1.PostedFile;
        if (!this.Checked(postedFile))
        {
            return;
        }

        string ext = "." + postedFile.FileName.Substring(postedFile.FileName.LastIndexOf('.') + 1);

        Guid uid = Guid.NewGuid();
        string sign = uid.ToString();

        string path = Server.MapPath("../Images/FlowNavFunction/" + sign + ext);
        postedFile.SaveAs(path);

        Response.Write("<script>window.parent.HideYM();</script>");
    }

    private bool Checked(System.Web.HttpPostedFile UpFile)
    {
        if (string.IsNullOrEmpty(this.File1.Value))
        {
            js.Alert("请选择要上传的文件！");
            return false;
        }
        // Compared in upper case, so .gif, .GIF and .Gif all pass, and a name without a dot is
        // compared whole.
        string type = UpFile.FileName.Substring(UpFile.FileName.LastIndexOf('.') + 1).ToUpper();
        if (type != "GIF")
        {
            js.Alert("只能上传 GIF 格式！");
            return false;
        }
        return true;
    }
}
