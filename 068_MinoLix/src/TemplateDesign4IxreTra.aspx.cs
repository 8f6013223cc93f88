/*
 * Sets up a bookmark template design page that loads a saved document through the ReadDoc4IxreTra
 * page. Page_Load reads the GNID, SavedTempGUID and OpenType parameters and builds DocURL from
 * them and the session GUID. It also creates a fresh FileGUID, and the public fields keep these
 * values for the page. InitUI then fills the labels, the buttons and the sign-type and format
 * drop-downs with localized text. InitJsVar exposes the bookmark prompts and format names to
 * client script.
 */
#region

using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MinoLix;

#endregion

public partial class TemplateDesign4IxreTra : EMSessionPage
{
    /// <summary>
    /// Text about the document control failing to load; it is assigned in the constructor.
    /// </summary>
    public string strCantOpen;
    /// <summary>
    /// Parsed from the GNID parameter in Page_Load, and sent as the TableName value inside DocURL.
    /// </summary>
    public int GNID;
    public string FileGUID;
    public string validGUID;
    public string strSavedTempGUID;
    public string DocURL;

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

    /// <summary>
    /// Starts the string fields as empty strings rather than null. GNID keeps its default of 0
    /// until Page_Load parses it.
    /// </summary>
    public TemplateDesign4IxreTra()
    {
        strCantOpen = "不能装载文档控件。请在检查浏 览器的选项中检查浏览器的安全设置。";
        FileGUID = "";


        validGUID = "";
        strSavedTempGUID = "";
        DocURL = "";
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        validGUID = GUID;

        hidLanguage.Value = Language;

        // int.Parse throws if GNID is absent or not an integer, so every request must carry this
        // parameter.
        GNID = int.Parse(XmlParam.GetParamValue("GNID"));
        strSavedTempGUID = XmlParam.GetParamValue("SavedTempGUID");
        txtOpentype.Value = XmlParam.GetParamValue("OpenType");
        // Values are joined without URL encoding. Example: GUID abc, GNID 12 and SavedTempGUID xyz
        // give
        // ../IxreTra/ReadDoc4IxreTra.aspx?GUID=abc&FieldName=&TableName=12&FieldVal=&ImageField=&OpenType=&DocName=&DocDUID=xyz&CType=ixretra,
        // with the other parameters sent empty.
        DocURL = "../IxreTra/ReadDoc4IxreTra.aspx?GUID=" + validGUID + "&FieldName=&TableName=" + GNID + "&FieldVal=&ImageField=&OpenType=&DocName=&DocDUID=" + strSavedTempGUID + "&CType=ixretra";
        // A new value is made on every load, postbacks included, so FileGUID does not carry over
        // between requests.
        FileGUID = System.Guid.NewGuid().ToString();
        InitUI();
        InitJsVar();
    }

    public void InitUI()
    {
        string name="";
        string tooltips="";

        GetEMLanguage(9810083, out name,out tooltips);
        // Only the name from id 9810083 is used, as the page title.
        this.Title = name;

        GetEMLanguage(9810084, out name,out tooltips);
        lblDesign.Text = name;
        lblDesign.Attributes.Add("title",tooltips);

        GetEMLanguage(9810085, out name,out tooltips);
        btnEditMark.Value = name;
        btnEditMark.Attributes.Add("title",tooltips);
        // Id 101 serves both btnSaveMark and Button1, so the two show the same caption and
        // tooltip.
        GetEMLanguage(101, out name, out tooltips);
        btnSaveMark.Value = name;
        btnSaveMark.Attributes.Add("title", tooltips);
        Button1.Value = name;
        Button1.Attributes.Add("title", tooltips);
        GetEMLanguage(124, out name, out tooltips);
        btnClose.Value = name;
        btnClose.Attributes.Add("title", tooltips);

        GetEMLanguage(9810086, out name, out tooltips);
        // editTitle is a generic HTML element, so the text goes into InnerHtml and is written as
        // markup.
        editTitle.InnerHtml = name;
        editTitle.Attributes.Add("title", tooltips);


        GetEMLanguage(9810100, out name,out tooltips);
        spanSelSource.Attributes.Add("title",tooltips);
        lblselSource.Text = name;
        lblselSource.Attributes.Add("title",tooltips);

        GetEMLanguage(9810087, out name,out tooltips);
        lblType.Text = name;
        lblType.Attributes.Add("title",tooltips);

        GetEMLanguage(9810092, out name,out tooltips);
        lblBmName.Text = name;
        lblBmName.Attributes.Add("title",tooltips);

        GetEMLanguage(9810093, out name,out tooltips);
        lblFormat.Text = name;
        lblFormat.Attributes.Add("title",tooltips);

        GetEMLanguage(9810094, out name,out tooltips);
        btnAddBM.Value = name;
        btnAddBM.Attributes.Add("title",tooltips);

        GetEMLanguage(9810095, out name,out tooltips);
        btnUpdateBM.Value = name;
        btnUpdateBM.Attributes.Add("title",tooltips);

        GetEMLanguage(9810096, out name,out tooltips);
        btnCancel.Value = name;
        btnCancel.Attributes.Add("title",tooltips);

        GetEMLanguage(9810097, out name,out tooltips);
        lblBmList.Text = name;
        lblBmList.Attributes.Add("title",tooltips);

        GetEMLanguage(9810098, out name,out tooltips);
        Button2.Value = name;
        Button2.Attributes.Add("title",tooltips);

        GetEMLanguage(9810099, out name,out tooltips);
        Button6.Value = name;
        Button6.Attributes.Add("title",tooltips);

        // spanHideTree has no lookup of its own. It takes the tooltip left by the 9810099 lookup,
        // the same one Button6 uses.
        spanHideTree.Attributes.Add("title",tooltips);

        GetEMLanguage(417, out name, out tooltips);
        lblCountType.Text = name;
        lblCountType.Attributes.Add("title", tooltips);


        // lblBmList is set again from id 9810097, the id already used above, so its text and title
        // stay the same.
        GetEMLanguage(9810097, out name, out tooltips);
        lblBmList.Text = name;
        lblBmList.Attributes.Add("title", tooltips);
        GetEMLanguage(9810097, out name, out tooltips);
        lblBmList.Text = name;
        lblBmList.Attributes.Add("title", tooltips);


        // selSignType gets six options in this order, with values 0, 1, 2, 4, 5 and 6. The chosen
        // option is identified by its value, not its position, so the fourth option carries value
        // 4.
        GetEMLanguage(9810080, out name, out tooltips);
        System.Web.UI.WebControls.ListItem drplist = new System.Web.UI.WebControls.ListItem();
        drplist.Value = "0";
        drplist.Text = name;
        selSignType.Items.Add(drplist);

        GetEMLanguage(9810150, out name, out tooltips);
        System.Web.UI.WebControls.ListItem drplist2 = new System.Web.UI.WebControls.ListItem();
        drplist2.Value = "1";
        drplist2.Text = name;
        selSignType.Items.Add(drplist2);

        GetEMLanguage(9810151, out name, out tooltips);
        System.Web.UI.WebControls.ListItem drplist3 = new System.Web.UI.WebControls.ListItem();
        drplist3.Value = "2";
        drplist3.Text = name;
        selSignType.Items.Add(drplist3);

        GetEMLanguage(9810153, out name, out tooltips);
        System.Web.UI.WebControls.ListItem drplist42 = new System.Web.UI.WebControls.ListItem();
        drplist42.Value = "4";
        drplist42.Text = name;
        selSignType.Items.Add(drplist42);

        GetEMLanguage(9810160, out name, out tooltips);
        System.Web.UI.WebControls.ListItem drplist7 = new System.Web.UI.WebControls.ListItem();
        drplist7.Value = "5";
        drplist7.Text = name;
        selSignType.Items.Add(drplist7);


        GetEMLanguage(9810170, out name, out tooltips);
        System.Web.UI.WebControls.ListItem drplist72 = new System.Web.UI.WebControls.ListItem();
        drplist72.Value = "6";
        drplist72.Text = name;
        selSignType.Items.Add(drplist72);




        // selFormatType starts with a single option, value "0", labeled from id 1013.
        GetEMLanguage(1013, out name, out tooltips);
        System.Web.UI.WebControls.ListItem drplist5 = new System.Web.UI.WebControls.ListItem();
        drplist5.Value = "0";
        drplist5.Text = name;
        selFormatType.Items.Add(drplist5);
    }

    public void InitJsVar()
    {
        MinoLix.Language.LanguageBase lb = new MinoLix.Language.LanguageBase();
        lb.Add(104, "修改");
        lb.Add(9810086, "增加书签");
        lb.Add(9810144, "已存在该书签名称,请稍作修改");
        lb.Add(9810145, "请填写书签名称");
        lb.Add(9810146, "请选择数据字段");
        lb.Add(106005, "您确认删除选中的书签么");
        //默认
        lb.Add(1013, "默认");
        // Ids 9810147 to 9810149 hold sample outputs of date and number formats, given as literal
        // examples such as 2011-11-11.
        lb.Add(9810147, "2011-11-11");
        lb.Add(9810148, "2011年11月11日");
        lb.Add(9810149, "大写数字");
        RegisterLanguageVariableOperator rl_op = new RegisterLanguageVariableOperator(lb, UILanguageEntity, Language);
        // As in the other pages, a fresh GUID key avoids clashing with other blocks registered
        // under typeof(string).
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rl_op.GetJsVarList());
    }
}
