/*
 * Builds a page where the current user picks, adds, edits or deletes saved phrases for one module
 * and sponsor field. Page_Load fills the localized labels and button tips and registers the client
 * message strings. It then copies the user, module code, mode, sponsor field and GUID into hidden
 * inputs for client script. Last, it asks the sentence service for the user's phrases as XML,
 * turns them into a DataSet and renders them in an EMGrid. Any failure along this path is logged
 * and reported with one generic alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Language;
using DevExpress.Web;
using MilaVan;
using MinoLix.Util.Xml;
using MinoLix.Javascript;

public partial class ImportCommonLanguagePage : EMSessionPage
{
    /// <summary>
    /// Filled in Page_Load from the CiteMode and EMSponsorFieldName parameters and passed to the
    /// browser through hidden inputs.
    /// </summary>
    string strImportMode = "";
    string SponsorFieldName = "";
    /// <summary>
    /// Copied from PageHeight in Page_Load. BindGridData uses it for both the hidden height value
    /// and the grid's own height.
    /// </summary>
    int height;
    string strCiteCommonLangTitle;
    string strCiteTitle;
    string strAddTitle;
    string strEditTitle;
    string strDelTitle;
    string strCloseTitle;
    string strCommonLangEdit;
    string strSaveTitle;
    public string strDescriptTion;
    public string strRemark;
    public string strPublicSign;

    /// <summary>
    /// Created in Page_Load just before BindGridData runs. GetCommonLanguage calls it, so that call
    /// must come after the assignment.
    /// </summary>
    ComUseSentence_Ser comUseSentenceWarp;

    protected HtmlInputHidden txtuserid;
    protected HtmlInputHidden txtfuncode;
    protected HtmlInputHidden txtSponsorFieldName;
    protected HtmlInputHidden txtHeight;
    protected HtmlInputHidden txtDescriptionTitle;
    protected HtmlInputHidden txtRemarkTitle;
    protected HtmlInputHidden txtSponsorField;
    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden importModeHidd;
    protected HtmlGenericControl spFunName;
    protected HtmlTableCell tdCite;
    protected HtmlButton importCmd;
    protected HtmlTableCell tdAdd;
    protected HtmlButton btnAdd;
    protected HtmlTableCell tdModify;
    protected HtmlButton btnEdit;
    protected HtmlTableCell tdDelete;
    protected HtmlButton btnDel;
    protected HtmlTableCell tdClose;
    protected HtmlButton btnClose;
    protected HtmlTableCell tdEMGrid;
    protected HtmlTableCell tdCommonLanModify;
    protected HtmlTableCell tdDesc;
    protected HtmlTableCell tdPubSign;
    protected HtmlTableCell tdRemark;
    protected HtmlTableCell tdSave;
    protected HtmlButton btnSave;
    protected HtmlTableCell tdSClose;
    protected HtmlButton btnCloseModify;
    protected HtmlForm form1;

    /// <summary>
    /// Each call passes the same field as both out arguments, so the field keeps whichever value
    /// GetEMLanguage assigns last. The description and remark fields set here are later read by
    /// BindGridData for column captions.
    /// </summary>
    void InitRemindTitle()
    {
        //引用常用语
        GetEMLanguage(140012, out strCiteCommonLangTitle, out strCiteCommonLangTitle);
        //引用
        GetEMLanguage(407, out strCiteTitle, out strCiteTitle);
        //新增
        GetEMLanguage(102, out strAddTitle, out strAddTitle);
        //编辑
        GetEMLanguage(104, out strEditTitle, out strEditTitle);
        //删除
        GetEMLanguage(106, out strDelTitle, out strDelTitle);
        //编辑常用语
        GetEMLanguage(140013, out strCommonLangEdit, out strCommonLangEdit);
        //保存
        GetEMLanguage(101, out strSaveTitle, out strSaveTitle);
        //关闭
        GetEMLanguage(124, out strCloseTitle, out strCloseTitle);
        //删除
        GetEMLanguage(106, out strDelTitle, out strDelTitle);

        //说明
        GetEMLanguage(537, out strDescriptTion, out strDescriptTion);
        //备注
        GetEMLanguage(626, out strRemark, out strRemark);
        //公开标志
        GetEMLanguage(382, out strPublicSign, out strPublicSign);

        // The form labels get a trailing colon. InnerText HTML-encodes the localized text.
        tdDesc.InnerText = strDescriptTion + ":";
        tdPubSign.InnerText = strPublicSign + ":";
        tdRemark.InnerText = strRemark + ":";

        spFunName.InnerText = strCiteCommonLangTitle;
        tdCite.InnerText = strCiteTitle;
        importCmd.Attributes["title"] = strCiteTitle;

        btnAdd.Attributes["title"] = strAddTitle;
        tdAdd.InnerText = strAddTitle;

        tdModify.InnerText = strEditTitle;
        btnEdit.Attributes["title"] = strEditTitle;

        btnDel.Attributes["title"] = strDelTitle;
        tdDelete.InnerText = strDelTitle;

        btnClose.Attributes["title"] = strCloseTitle;
        tdClose.InnerText = strCloseTitle;

        // InnerHtml is used so the four &nbsp; entities render as an indent. Because of that, the
        // localized text that follows is inserted without encoding.
        tdCommonLanModify.InnerHtml = "&nbsp;&nbsp;&nbsp;&nbsp;" + strCommonLangEdit;
        tdSave.InnerHtml = strSaveTitle;
        tdSClose.InnerHtml = strCloseTitle;
    }

    public void InitalJsVar()
    {
        // Each entry pairs a numeric message key with a default Chinese text.
        // RegisterLanguageVariableOperator turns the list into client variables, using the page's
        // UI language entity and Language.
        LanguageBase langbase = new LanguageBase();
        //保存
        langbase.Add(211, "保存成功!");
        //删除
        langbase.Add(213, "删除成功!");
        //请选择要引用的数据！
        langbase.Add(139005, "请选择要引用的数据！");
        //请选择要修改的数据！
        langbase.Add(140014, "请选择要修改的数据！");
        //请选择要删除的数据！
        langbase.Add(140015, "请选择要删除的数据！");
        //说明不能为空，请填写！
        langbase.Add(140016, "说明不能为空，请填写！");
        //该输入内容无法保存已经查超出最大长度!
        langbase.Add(140027, "该输入内容无法保存已经查超出最大长度!");
        //您还可以输入
        langbase.Add(140028, "您还可以输入");
        //字!
        langbase.Add(140029, "字!");
        //说明不能超过100字！
        langbase.Add(140030, "说明不能超过100字！");
        //您确认要删除该记录么?
        langbase.Add(600, "您确认要删除该记录么?");
        RegisterLanguageVariableOperator rlo = new RegisterLanguageVariableOperator(langbase, UILanguageEntity, Language);
        // A fresh GUID is used as the script key so this block never replaces another one. Unlike
        // the grid script in BindGridData, no addScriptTags flag is passed here.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rlo.GetJsVarList());
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            base.Page_Load(sender, e);

            InitRemindTitle();

            InitalJsVar();

            InitRemindTitle();

            comUseSentenceWarp = new ComUseSentence_Ser();

            string strUserID = this.UserID;
            int ifuncode = this.EMModuleInfo.FunCode;
            strImportMode = XmlParam.GetParamValue("CiteMode");
            SponsorFieldName = XmlParam.GetParamValue("EMSponsorFieldName");
            height = this.PageHeight;
            txtfuncode.Value = ifuncode.ToString();
            txtSponsorField.Value = SponsorFieldName;
            txtuserid.Value = strUserID;
            importModeHidd.Value = strImportMode;
            txtGUID.Value = this.GUID;
            // Must run after InitRemindTitle, because BindGridData copies strDescriptTion and
            // strRemark into hidden inputs and column captions.
            BindGridData(strUserID, ifuncode, SponsorFieldName);
        }
        catch (Exception ex)
        {
            // Catches both a service failure thrown by GetCommonLanguage and any grid-building
            // error. The user only sees the generic alert, and no grid is added to the page.
            Logger.Debug(ex);
            JavaScriptAdapter jsa = JavaScriptAdapter.UniqueInstance;
            jsa.Initiator = Response;
            jsa.Alert("系统出现异常,请联系系统管理员!");
        }
    }

    /// <summary>
    /// Sizes the grid from the page size. For example, with PageHeight 600 and PageWidth 1000,
    /// txtHeight holds 605 and the grid is built at 495 by 990.
    /// </summary>
    private void BindGridData(string strUserID, int ifuncode, string SponsorFieldName)
    {
        txtSponsorFieldName.Value = SponsorFieldName;
        int gridHeigth = height + 5;
        txtHeight.Value = gridHeigth.ToString();

        txtDescriptionTitle.Value = strDescriptTion;
        txtRemarkTitle.Value = strRemark;
        txtfuncode.Value = ifuncode.ToString();

        DataSet responseDs = GetCommonLanguage(ifuncode, strUserID, SponsorFieldName);
        DataSet ds = responseDs;
        // Assumes the first table has at least three columns. Columns 1 and 2 get the localized
        // description and remark captions. A narrower table throws here and ends up in the catch
        // in Page_Load.
        ds.Tables[0].Columns[1].Caption= strDescriptTion;
        ds.Tables[0].Columns[2].Caption = strRemark;

        CiteCommonLanguageEMGridOp citeCommonLanguageEMGridOp = new CiteCommonLanguageEMGridOp();
        // "EMGuid" is passed as the key column for the grid.
        EMGrid emGrid = citeCommonLanguageEMGridOp.GetEMGridIns(this.ClientScript, ds, "EMGuid", height - 105, PageWidth - 10);
        // Passing true wraps the grid script in script tags. RegScrollJs and adding FatherDiv to
        // the cell then place the grid on the page.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
        emGrid.RegScrollJs();
        tdEMGrid.Controls.Add(emGrid.FatherDiv);
    }

    //取得常用业语数据[EMGNID = EMGNID]，[用户编码=EMUserID]
    private DataSet GetCommonLanguage(int EMGNID, string EMUserID, string EMSponsor)
    {
        // Returns the phrases for a module, user and sponsor field. The service reports success as
        // a bool and returns the data as XML, which DSXmlConvertor turns into a DataSet.
        DataSet ds = new DataSet();
        string strResultDs = "";
        string strErrInfo = "";
        if (comUseSentenceWarp.GetCurrentUserSentence(EMGNID, EMUserID, EMSponsor, out strResultDs, out strErrInfo))
        {
            ds = DSXmlConvertor.GetDSFromXml(strResultDs);
            return ds;
        }
        else
        {
            // On failure, the service's error text becomes the exception message, so Page_Load
            // logs it instead of binding an empty grid.
            throw new Exception(strErrInfo);
        }
    }
    
}
