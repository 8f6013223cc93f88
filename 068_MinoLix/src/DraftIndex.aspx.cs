/*
 * Prepares the draft index page for one draft. Page_Load copies the draft id, the GNID value and
 * three Base64-encoded save settings from the query string into hidden inputs. It then asks the
 * category service for the draft's template variable packet. The first returned row decides which
 * buttons stay usable: with no linked format template only the choose button stays enabled, and
 * with a template only the choose button is disabled.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using MinoLix.UrlUtil;
using MelsaNia;
using MinoLix.Util.Xml;
using MinoLix.FormatDraft;

public partial class WebPage_FormatHTDraft_DraftIndex : EMFormatDraft, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlInputHidden draftID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidGNID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidSaveNameFile;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidSaveNameRule;
    protected System.Web.UI.HtmlControls.HtmlInputHidden HidSaveFiled;
    protected System.Web.UI.HtmlControls.HtmlButton btnChoose;
    protected System.Web.UI.HtmlControls.HtmlButton btDelete;
    protected System.Web.UI.HtmlControls.HtmlButton btnBrowser;
    protected System.Web.UI.HtmlControls.HtmlButton btnEdit;
    protected System.Web.UI.HtmlControls.HtmlButton btnBrowseWord;
    protected System.Web.UI.HtmlControls.HtmlButton btnBrowsePDF;
    protected System.Web.UI.HtmlControls.HtmlButton btn_SaveDoc;
    protected System.Web.UI.HtmlControls.HtmlButton btn_SavePDF;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected new System.Web.HttpApplication ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        DataSet dataSet = new DataSet();
        AccessROServer link = new AccessROServer();
        IContractCategoryService access1 = link.GetCategoryServer();
        // The did parameter must be present, because calling ToString on a missing value throws
        // before any hidden field is filled.
        string id = Request.QueryString["did"].ToString();
        this.draftID.Value = id;
        //这里功能节点ID要使用
        string GNID = Request.QueryString["GNID"];
        // A plus sign in a query value arrives as a space, so spaces are turned back into '+'
        // before Base64 decoding; for example 'ab c=' becomes 'ab+c='. SaveFile, SaveNameFile and
        // SaveNameRule must all be present.
        string saveFile = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["SaveFile"].Replace(" ", "+"));
        HidSaveFiled.Value = saveFile;

        string saveNameFile = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["SaveNameFile"].Replace(" ", "+"));
        HidSaveNameFile.Value = saveNameFile;

        string saveNameRule = MinoLix.Util.Str.Encryptor.Base64deCode(Request.QueryString["SaveNameRule"].Replace(" ", "+"));
        HidSaveNameRule.Value = saveNameRule;

        this.HidGNID.Value = GNID;

        if (!string.IsNullOrEmpty(id))
        {
            string sXmlCon;
            string str2;
            // GNID is parsed only here, so a non-numeric GNID fails only when a draft id is given.
            // The first out value (str2), not sXmlCon, is the one turned into the DataSet.
            bool flag = access1.GetEMFromatTemplateVariablePacket(id, int.Parse(GNID), out str2, out sXmlCon);
            // If the call fails, nothing is disabled and every button keeps its markup state.
            if (flag)
            {
                dataSet = DSXmlConvertor.GetDSFromXml(str2);
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    // A DBNull FormatTemplateID means no template is attached yet, so every action
                    // that needs a template is switched off and only choosing remains.
                    if (dataSet.Tables[0].Rows[0]["FormatTemplateID"] == DBNull.Value)
                    {
                        this.btnBrowser.Disabled = true;
                        this.btnEdit.Disabled = true;
                        this.btDelete.Disabled = true;
                        this.btnBrowseWord.Disabled = true;
                        this.btnBrowsePDF.Disabled = true;
                        this.btn_SaveDoc.Disabled = true;
                        this.btn_SavePDF.Disabled = true;

                    }
                    else
                    {
                        this.btnChoose.Disabled = true;
                    }
                }
                else
                {
                    // An empty result is handled the same way as a missing template.
                    this.btnBrowser.Disabled = true;
                    this.btnEdit.Disabled = true;
                    this.btDelete.Disabled = true;
                    this.btnBrowseWord.Disabled = true;
                    this.btnBrowsePDF.Disabled = true;
                    this.btn_SaveDoc.Disabled = true;
                    this.btn_SavePDF.Disabled = true;
                }
            }
        }
    }

}
