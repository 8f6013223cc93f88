/*
 * Prepares a session page for choosing, clearing and browsing a bookmark template for one record.
 * Page_Load calls the base Page_Load and then copies these values into hidden inputs that client
 * script can read: the session GUID, the KeyFieldVal, FieldName and OpenType parameters, the
 * current user id and the module's function code. It then calls InitUI to fill the button labels
 * and tooltips. Last, InitJsVar emits localized messages as script variables. All of this runs on
 * every request, postbacks included.
 */
#region

using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix;
using DevExpress.Web;
using MinoLix.ZenroRelBargain;
using MinoLix.Language;

#endregion

public class WebPage_FormatBookmark_Default : EMSessionPage
{
    protected HtmlInputHidden draftID;
    protected HtmlInputHidden txtImgFieldName;
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden txtSourceID;
    protected HtmlInputHidden txtOpenType;
    protected HtmlInputHidden txtFunId;
    protected HtmlInputHidden UserID;



    protected System.Web.UI.WebControls.Label lblChooseT;
    protected HtmlButton btnChoose;
    protected System.Web.UI.WebControls.Label lblClearT;
    protected HtmlButton btDelete;
    protected System.Web.UI.WebControls.Label lblBrowseT;
    protected HtmlButton btnBrowser;
    protected System.Web.UI.WebControls.Label lblBrowseD;
    protected HtmlButton btnBrowseWord;
    protected System.Web.UI.WebControls.Label lblCreate;
    protected HtmlButton cmd_Save;
    protected System.Web.UI.WebControls.Label lblClose;
    protected HtmlForm form1;


    /// <summary>
    /// 预加载处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        txtGUID.Value = GUID;
        txtSourceID.Value = XmlParam.GetParamValue("KeyFieldVal");
        string fieldName = XmlParam.GetParamValue("FieldName");
        txtOpenType.Value = XmlParam.GetParamValue("OpenType");
        UserID.Value = EMSessionBaseInfo.CurrentUserID;
        txtImgFieldName.Value = fieldName;
        // FunCode is stored in its text form, because hidden inputs only hold strings.
        txtFunId.Value = EMModuleInfo.FunCode.ToString();
        InitUI();
        InitJsVar();
    }

    public void InitUI()
    {
        string name = "";
        string tooltips = "";

        // Each GetEMLanguage call fills name and tooltips for one numeric text id. The same two
        // locals are reused for every lookup, so each label must be assigned before the next call
        // overwrites them.
        GetEMLanguage(1592, out name, out tooltips);
        lblChooseT.Text = name;
        lblChooseT.Attributes["title"] = tooltips;


        GetEMLanguage(9810072, out name, out tooltips);
        lblClearT.Text = name;
        lblClearT.Attributes["title"] = tooltips;

        GetEMLanguage(9810073, out name, out tooltips);
        lblBrowseT.Text = name;
        lblBrowseT.Attributes["title"] = tooltips;

        GetEMLanguage(9810074, out name, out tooltips);
        lblBrowseD.Text = name;
        lblBrowseD.Attributes["title"] = tooltips;

        GetEMLanguage(9810075, out name, out tooltips);
        lblCreate.Text = name;
        lblCreate.Attributes["title"] = tooltips;

        GetEMLanguage(124, out name, out tooltips);
        lblClose.Text = name;
        lblClose.Attributes["title"] = tooltips;

    }

    public void InitJsVar()
    {
        MinoLix.Language.LanguageBase lb = new MinoLix.Language.LanguageBase();
        // Each entry pairs a text id with Chinese text. These cover the clear confirmation, the
        // system error, the clear success and the missing source number messages.
        lb.Add(9810064, "您确定要清除模板吗？");
        lb.Add(9810065, "系统错误请与管理员联系！");
        lb.Add(9810066, "清除成功！");
        lb.Add(9810067, "请输入来源编号！");
        RegisterLanguageVariableOperator rl_op = new RegisterLanguageVariableOperator(lb, UILanguageEntity, Language);
        // A fresh GUID key keeps this block distinct from any other block registered under
        // typeof(string). Script blocks are only rendered for the request that registers them, so
        // this runs on every load.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rl_op.GetJsVarList());
    }
}
