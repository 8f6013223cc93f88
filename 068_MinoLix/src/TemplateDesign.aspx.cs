/*
 * Server side of the template bookmark designer page. Page_Load reads GNID, the saved template
 * GUID and the open type from XmlParam and creates a fresh GUID. It then calls InitUI, which
 * localizes captions and tooltips and fills the sign-type and format dropdowns. Next it calls
 * InitJsVar, which registers client-side messages. Both run on every request, postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Xsl;
using MinoLix.Util.Xml;
using DevExpress.Web;
using System.Security.Principal;
using MinoLix.Javascript;
using MinoLix.Language;

 

public partial class WebPage_FormatBookmark_TemplateDesign : EMSessionPage
{
    protected HtmlInputHidden txtTemplateID;
    protected HtmlInputHidden txtOpentype;
    protected HtmlInputHidden hidLanguage;
    protected Label lblDesign;
    protected HtmlInputButton btnEditMark;
    protected HtmlInputButton btnSaveMark;
    protected HtmlInputButton btnClose;
    protected HtmlGenericControl editTitle;
    protected Label lblType;
    protected HtmlSelect selSignType;
    protected HtmlGenericControl spanSelSource;
    protected Label lblCountType;
    protected HtmlSelect selCountType;
    protected Label lblRowIndex;
    protected Label lblBmName;
    protected Label lblFormat;
    protected HtmlSelect selFormatType;
    protected HtmlInputButton btnAddBM;
    protected HtmlInputButton btnUpdateBM;
    protected HtmlInputButton btnCancel;
    protected Label lblBmList;
    protected HtmlInputButton Button3;
    protected HtmlInputButton Button2;
    protected HtmlInputButton Button6;
    protected HtmlInputButton Button1;
    protected Label lblselSource;
    protected HtmlGenericControl spanHideTree;
    protected HtmlForm myForm;

    public string strCantOpen = "不能装载文档控件。请在检查浏 览器的选项中检查浏览器的安全设置。";
    /// <summary>
    /// GNID starts at 0, but Page_Load sets it with int.Parse. A missing or non-numeric GNID
    /// parameter throws rather than leaving 0.
    /// </summary>
    public int GNID = 0;
    public string strGUID = "";
    public string validGUID = "";
    public string strSavedTempGUID = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // validGUID keeps the base page GUID, while strGUID below gets a new value on each
        // request.
        validGUID = GUID;
        hidLanguage.Value = Language;

        GNID = int.Parse(XmlParam.GetParamValue("GNID"));
        strSavedTempGUID = XmlParam.GetParamValue("SavedTempGUID");
        txtOpentype.Value = XmlParam.GetParamValue("OpenType");
        strGUID = Guid.NewGuid().ToString();

        InitUI();
        InitJsVar();
    }

    public void InitUI()
    {
        string strLangue = "";
        string strTitle = "";
        // Each GetEMLanguage call overwrites strLangue and strTitle, and the next lines apply
        // them. Moving an assignment past the following call would pick up another entry's text.
        GetEMLanguage(9810083, out strLangue, out strTitle);
        Title = strLangue;
        GetEMLanguage(9810084, out strLangue, out strTitle);
        lblDesign.Text = strLangue;
        lblDesign.Attributes.Add("title", strTitle);
         GetEMLanguage(9810085, out strLangue, out strTitle);
        btnEditMark.Value = strLangue;
        btnEditMark.Attributes.Add("title", strTitle);
        
        // Entry 101 supplies both btnSaveMark and Button1.
        GetEMLanguage(101, out strLangue, out strTitle);
        btnSaveMark.Value = strLangue;
        btnSaveMark.Attributes.Add("title", strTitle);
        Button1.Value = strLangue;
        Button1.Attributes.Add("title", strTitle);
        GetEMLanguage(124, out strLangue, out strTitle);
        btnClose.Value = strLangue;
        btnClose.Attributes.Add("title", strTitle);
        GetEMLanguage(9810086, out strLangue, out strTitle);
        this.editTitle.InnerHtml = strLangue;
        this.editTitle.Attributes.Add("title", strTitle);
        // The span only receives the tooltip, while the label below gets both text and tooltip.
        GetEMLanguage(9810100, out strLangue, out strTitle);
        this.spanSelSource.Attributes.Add("title", strTitle);
        lblselSource.Text = strLangue;
        lblselSource.Attributes.Add("title", strTitle);

        GetEMLanguage(9810087, out strLangue, out strTitle);
        lblType.Text = strLangue;
        lblType.Attributes.Add("title", strTitle);
        GetEMLanguage(9810092, out strLangue, out strTitle);
        lblBmName.Text = strLangue;
        lblBmName.Attributes.Add("title", strTitle);
        GetEMLanguage(9810093, out strLangue, out strTitle);
        lblFormat.Text = strLangue;
        lblFormat.Attributes.Add("title", strTitle);
        GetEMLanguage(9810094, out strLangue, out strTitle);
        btnAddBM.Value = strLangue;
        btnAddBM.Attributes.Add("title", strTitle);
        GetEMLanguage(9810095, out strLangue, out strTitle);
        btnUpdateBM.Value = strLangue;
        btnUpdateBM.Attributes.Add("title", strTitle);
        GetEMLanguage(9810096, out strLangue, out strTitle);
        btnCancel.Value = strLangue;
        btnCancel.Attributes.Add("title", strTitle);
        GetEMLanguage(9810097, out strLangue, out strTitle);
        lblBmList.Text = strLangue;
        lblBmList.Attributes.Add("title", strTitle);
        GetEMLanguage(9810098, out strLangue, out strTitle);
        Button2.Value = strLangue;
        Button2.Attributes.Add("title", strTitle);
        // Button6 and spanHideTree share the 9810099 tooltip.
        GetEMLanguage(9810099, out strLangue, out strTitle);
        Button6.Value = strLangue;
        Button6.Attributes.Add("title", strTitle);
        this.spanHideTree.Attributes.Add("title", strTitle);
        GetEMLanguage(417, out strLangue, out strTitle);
        lblCountType.Text = strLangue;
        lblCountType.Attributes.Add("title", strTitle);
        GetEMLanguage(9810097, out strLangue, out strTitle);
        lblBmList.Text = strLangue;
        lblBmList.Attributes.Add("title", strTitle);
        GetEMLanguage(9810097, out strLangue, out strTitle);
        lblBmList.Text = strLangue;
        lblBmList.Attributes.Add("title", strTitle);

        GetEMLanguage(9810080, out strLangue, out strTitle);
       

        // Options are listed in Add order with values 0, 1, 2, 4, 5 and 6. Value 3 is not added,
        // so client code must not assume consecutive values.
        ListItem li= new ListItem();
        li.Value="0";
        li.Text = strLangue;
        selSignType.Items.Add(li);
        GetEMLanguage(9810150, out strLangue, out strTitle);
        ListItem li1 = new ListItem();
        li1.Value = "1";
        li1.Text = strLangue;
        selSignType.Items.Add(li1);
        GetEMLanguage(9810151, out strLangue, out strTitle);
        ListItem li2 = new ListItem();
        li2.Value = "2";
        li2.Text = strLangue;
        selSignType.Items.Add(li2);
        GetEMLanguage(9810153, out strLangue, out strTitle);
        ListItem li3 = new ListItem();
        li3.Value = "4";
        li3.Text = strLangue;
        selSignType.Items.Add(li3);
        GetEMLanguage(9810160, out strLangue, out strTitle);
        ListItem li4 = new ListItem();
        li4.Value = "5";
        li4.Text = strLangue;
        selSignType.Items.Add(li4);
        GetEMLanguage(9810170, out strLangue, out strTitle);
        ListItem li5 = new ListItem();
        li5.Value = "6";
        li5.Text = strLangue;
        selSignType.Items.Add(li5);

        // The format dropdown gets a single option with value 0, labelled by entry 1013. InitJsVar
        // also registers entry 1013 for the client.
        GetEMLanguage(1013, out strLangue, out strTitle);
        ListItem li6 = new ListItem();
        li6.Value = "0";
        li6.Text = strLangue;
        selFormatType.Items.Add(li6);


    }

    public void InitJsVar()
    {
        // Defaults registered here serve client script: edit and add labels, duplicate-name and
        // missing-field warnings, a delete confirmation and format option texts.
        MinoLix.Language.LanguageBase jsVar = new MinoLix.Language.LanguageBase();
        jsVar.Add(104, "修改");
        jsVar.Add(9810086, "增加书签");
        jsVar.Add(9810144, "已存在该书签名称,请稍作修改");
        jsVar.Add(9810145, "请填写书签名称");
        jsVar.Add(9810146, "请选择数据字段");
        jsVar.Add(106005, "您确认删除选中的书签么");
        jsVar.Add(1013, "默认");
        jsVar.Add(9810147, "2011-11-11");
        jsVar.Add(9810148, "2011年11月11日");
        jsVar.Add(9810149, "大写数字");

        RegisterLanguageVariableOperator registerJsVar = new RegisterLanguageVariableOperator(jsVar, this.UILanguageEntity,Language);

        // A new Guid key is used for each registration, so repeated calls add separate script
        // blocks.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), registerJsVar.GetJsVarList());
    }


}
