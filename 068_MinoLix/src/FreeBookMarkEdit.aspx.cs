/*
 * Prepares the free-bookmark editing page. After the base load, Page_Load copies the page GUID,
 * the current user ID and several query values into hidden fields for client script. It builds the
 * handler URL that loads or reads a template. InitJsVar then registers localized message strings
 * for client-side use. InitUI separately sets the save button and title label captions and
 * tooltips from language entries.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Javascript;
 
using MinoLix.Util.Xml;
using MinoLix.Language;
 

public class BookmarkOfficePage4IxreTra : EMSessionNotCheckUserPage
{
    //当前url
    public string URL = "";
    /// <summary>
    /// Both this field and the next are filled from the query string in Page_Load.
    /// </summary>
    public int Height;
    public string ReadOnly = "";

    protected HtmlInputHidden hidGNID;
    protected HtmlInputHidden HidGUID;
    protected HtmlInputHidden HidImgFieldName;
    protected HtmlInputHidden HidKeyVal;
    protected HtmlInputHidden hidOpenMode;
    protected HtmlInputHidden hidTemplateId;
    protected HtmlInputHidden hidSourceId;
    protected HtmlInputHidden hidHeight;
    protected HtmlInputHidden txtUserID;
    protected Label lblFillFreeTitle;
    protected HtmlGenericControl Div2;
    protected HtmlGenericControl Div1;
    protected HtmlInputButton btnFreeBMSubmit;
    protected HtmlGenericControl div_freeBM;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.HidGUID.Value = this.GUID;

        this.txtUserID.Value = EMSessionBaseInfo.CurrentUserID;

        //载入文档
        if (Request["ExecMode"] != null && Request["ExecMode"] == "loadTemp")
        {
            // ExecMode=loadTemp takes precedence and passes SourceID, GNID and TemplateID as
            // received. With only TemplateID the URL reads the template instead. With neither, URL
            // stays empty.
            URL = "EMBizHandler.ashx?biztype=BookmarkHandler&ExecMode=LoadTemplate&SourceID=" + Request["SourceID"] + "&GNID=" + Request["GNID"] + "&TemplateID=" + Request["TemplateID"];
        }
        else if (Request["TemplateID"] != null)
        {
            URL = "EMBizHandler.ashx?biztype=BookmarkHandler&ExecMode=ReadTemplate&TemplateID=" + Request["TemplateID"].ToString();
        }

        if (Request["OpenType"] != null)
        {
            this.hidOpenMode.Value = Request["OpenType"];
        }

        HidImgFieldName.Value = Request["ImgFieldName"];
        this.hidGNID.Value = Request["GNID"];
        this.hidTemplateId.Value = Request["TemplateID"];
        this.hidSourceId.Value = Request["SourceID"];
        // TryParse leaves Height at 0 when the value is missing or not numeric, so hidHeight then
        // holds "0".
        int.TryParse(Request["Height"], out Height);
        this.hidHeight.Value = Height.ToString();
        // Becomes an empty string when the ReadOnly parameter is absent.
        ReadOnly = Request["ReadOnly"] == null ? "" : Request["ReadOnly"].ToString();

        InitJsVar();

    }

    public void InitUI()
    {
        string strLanguage="";
        string strTitle = "";
       
        // Each call overwrites both out variables. The caption and tooltip must be applied before
        // the next call.
        GetEMLanguage(524, out strLanguage, out strTitle);
        //保存
        btnFreeBMSubmit.Value = strLanguage;
        btnFreeBMSubmit.Attributes["title"] = strTitle;
        GetEMLanguage(9810071, out strLanguage, out strTitle);
        //自由填写的书签
        lblFillFreeTitle.Text = strLanguage;
        lblFillFreeTitle.Attributes["title"] = strTitle;

    }

    public void InitJsVar()
    {
        // Each entry pairs a language ID with its default text. The operator combines these with
        // UILanguageEntity and Language into the script block.
        MinoLix.Language.LanguageBase jsVar = new MinoLix.Language.LanguageBase();
        jsVar.Add(211, "保存成功！");
        jsVar.Add(9810068, "没有自由书签(1秒钟后关闭)");
        jsVar.Add(608, "添加成功！");

        RegisterLanguageVariableOperator registerJsVar = new RegisterLanguageVariableOperator(jsVar, this.UILanguageEntity,Language);

        // A new Guid key is used for each registration, so ClientScript never treats two
        // registrations as duplicates.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), registerJsVar.GetJsVarList());
    }


}
