/*
 * Web page that lets a request through only when its DraftGUID query value passes a remote
 * validation check. It then emits a script giving the browser the application's virtual path and
 * helpers for building format-draft URLs. Page_Load reads the GUID and calls CheckUser. A false
 * result or any exception redirects to WebPage/ErrorMsg.aspx under the virtual root.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.FormatDraft;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using System.Data;
using NLog;

public class EMFormatDraft : System.Web.UI.Page
{
    private string _GUID;
    public string GUID { get { return _GUID; } set { _GUID = value; } }
    /// <summary>
    /// A logger is fetched through LogManager on every access; nothing is kept in a field.
    /// </summary>
    public Logger Logger
    {
        get
        {
            return LogManager.GetCurrentClassLogger();
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        _GUID = Request.QueryString["DraftGUID"];
        string virtualPath = HttpRuntime.AppDomainAppVirtualPath;
        string failUrl =virtualPath+ "/WebPage/ErrorMsg.aspx";
        try
        {
            if (CheckUser(GUID))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("var pubdata=");
                sb.Append("{");
                // The virtual root is written into the script as pubdata.Path, which GetUrl puts
                // before paths under /WebPage/FormatHTDraft/.
                sb.Append("    Path\t: \"" + virtualPath + "\"");
                sb.Append("};");
                sb.Append("function GetUrl(FilePath)");
                sb.Append("{");
                sb.Append("    return location.protocol + \"//\"+location.host+pubdata.Path+\"/WebPage/FormatHTDraft/\"+FilePath;");
                sb.Append("};");
                sb.Append("function GetFormatDraftUrl(url)");
                sb.Append("{");
                sb.Append(" var url = GetUrl(url);");
                sb.Append(" var sGuid = '';");
                // Each generated URL gets a DraftGUID value returned by the contract-draft
                // handler's RecodeContractDraftUrl call.
                sb.Append("  sGuid = AjaxInvk(getContractDraftHandler()+\"&MainName=RecodeContractDraftUrl\",null, null, false);");
                sb.Append("var textData = url.indexOf('?');");
                // indexOf gives -1 when there is no '?', and loose == makes -1 equal "-1". So
                // "a.aspx" becomes "a.aspx?DraftGUID=x", while "a.aspx?k=1" becomes
                // "a.aspx?k=1&DraftGUID=x".
                sb.Append("if(textData==\"-1\")");
                sb.Append("{");
                sb.Append("url=url+\"?DraftGUID=\"+sGuid;");
                sb.Append("}");
                sb.Append("else");
                sb.Append("{");
                sb.Append("url=url+\"&DraftGUID=\"+sGuid;");
                sb.Append("}");
                sb.Append("return url;");
                sb.Append("};");
                this.ClientScriptBlockRegister("FunPathscript", "<script type=\"text/javascript\" language=\"javascript\">" + sb.ToString() + "</script>");
            }
            else
            {
                Logger.Debug("非法用户");
                Response.Redirect(failUrl);
            }
        }
        catch (Exception ex)
        {
            // Errors are logged and the request is sent to the failure page.
            Logger.Debug(ex.ToString());
            // Response.Redirect ends the response by throwing ThreadAbortException, so the
            // redirect in the else branch also lands here. That exception is logged but not
            // redirected a second time.
            if (!(ex is System.Threading.ThreadAbortException))
            {
                Response.Redirect(failUrl);
            }
        }
    }
    /// <summary>
    /// 把Js脚本 注册到前台页面
    /// </summary>
    public void ClientScriptBlockRegister(string Key, string ContentScript)
    {
        if (!ClientScript.IsClientScriptBlockRegistered(Key))
        {
            // The script is registered with addScriptTags false, so ContentScript must already
            // carry its own script tags, as Page_Load's does.
            ClientScript.RegisterStartupScript(typeof(string), Key, ContentScript, false);
        }
    }

    public bool CheckUser(string sGuid)
    {
        bool result = true;
        AccessROServer server = new AccessROServer();
        MinoLix.FormatDraft.IDraftUrlCheckService srv  = server.GetContraftDraftUrl();
        // An empty or missing GUID fails at once, before any service method is called.
        if(string.IsNullOrEmpty(sGuid))
        {
            result = false;
        }
        else
        {
            string sxml, errMsg;
            // A false return from the validation call is raised as an exception rather than
            // counted as a failed check. Page_Load's catch then redirects to the failure page.
            if(srv.GetContractDraftUrlValidateInfo(sGuid,out sxml, out errMsg))
            {
                DataSet ds = DSXmlConvertor.GetDSFromXml(sxml);
                // The check passes only when the returned XML converts to a DataSet that has rows.
                if (DataSetUtil.IsEmptyRows(ds))
                {
                    result = false;
                }
                else
                {
                    result =  true;
                    // After a passing check the draft sign for this GUID is logged out through the
                    // service. A failure there throws even though the check itself passed.
                    if(!srv.LogoutContractDraftSign(sGuid,out errMsg))
                    {
                        throw new Exception(errMsg.ToString());
                    }
                }
            }
            else
            {
                throw new Exception(errMsg.ToString());
            }
        }
        return result;
    }
}
