/*
 * Shows and edits the company record held in row 0 of the first table returned by the remote
 * company-information service. Page_Load sizes the input boxes from the frame size passed in the
 * query string. On the first request only, it loads the record twice: getCopmanyInf copies row 0
 * into public string fields, and BindData copies it into the input controls.
 * InitializationLanguage replaces the Chinese default labels with localized texts and pushes five
 * prompt texts to the client as script variables. SaveCompanyInfo packs the input values into an
 * XML element, sends it back through the same service and reports the result with browser alert
 * scripts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

public partial class AlviNo_OtherModule_CompanyInformation_CompanyInformationOperator : EMSessionPage
{
    /// <summary>
    /// Chinese defaults for the page title, buttons and labels; InitializationLanguage passes each
    /// one by ref so the localized text can replace it.
    /// </summary>
    public string titleText = "公司信息";
    public string updateSucess = "更新成功";
    public string updateFail = "更新失败";
    public string editButtonText = "编辑";
    public string editButtonTitle = "编辑";
    public string iconButtonText = "图表";
    public string iconButtonTitle = "图表";
    public string saveButtonText = "保存";
    public string saveButtonTitle = "保存";
    public string closeButtonText = "关闭";
    public string closeButtonTitle = "关闭";
    public string companyName="公司名称";
    public string companyShorteningName="公司简名";
    public string companyEnglishName = "公司英文名称";
    public string companyEnglishShorteningName="公司英文简名";
    public string companyPhone="公司电话";
    public string companyFaxes="公司传真";
    public string companyWebState="公司网址";
    public string companyEmail="公司E-mail";
    public string companyPrincipal="公司责任人";
    public string companyAddress="公司地址";
    public string companyPostalcode="公司邮编";
    public string companyCountry="公司国家";
    public string companyProvince="公司省份";
    public string companyCity="公司城市";
    public string companyUsedBlank="公司开户银行";
    public string companyBlankID="公司账户";
    public string companyTaxID="公司税号";
    /// <summary>
    /// Success and failure alerts shown by SaveCompanyInfo; they are also among the five texts sent
    /// to the client script.
    /// </summary>
    public string prompt1="更新成功";
    public string prompt2="修改失败";
    public string PhoneError="电话号码输入错误";
    public string EMailError ="输入的Email格式不正确";
    public string CompanyLogo = "公司Logo";
    /// <summary>
    /// Filled by getCopmanyInf from row 0 of the loaded record; they stay null on postbacks until
    /// SaveCompanyInfo reloads them, and when loading fails or throws.
    /// </summary>
    public string PhoneNum;
    public string FaxNum;
    public string WebStateUrl;
    public string EmailAddr;
    public string PrincipalPer;
    public string Addr;
    public string Postalcode;
    public string Country;
    public string Province;
    public string City;
    public string UsedBlank;
    public string BlankID;
    public string TaxID;
    public string ChName;
    public string EnName;
    /// <summary>
    /// Layout sizes in pixels, derived in Page_Load from the frame size in the query string.
    /// </summary>
    public int WinHeigth;
    public int WinWidth;
    public int TdTitleWidth;
    public int TdInputWidth;
    public int InputWidth;
    public int leftWidth;
    public int trHeigth;
    /// <summary>
    /// Out targets shared by every Load and Save call on the service; each call overwrites them.
    /// </summary>
    public string dataSetXml;
    public string errorInfo;
    /// <summary>
    /// Each method here gets the company-information interface from this object through
    /// GetCompanyInfo before calling Load or Save.
    /// </summary>
    public AccessROServer link = new AccessROServer();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The base page's load runs first, before GUID and the language helpers are used.
        base.Page_Load(sender, e);
        txtGUID.Value = GUID;
        InitializationLanguage();
        // int.Parse throws if ifrobjH or ifrobjW is missing or not a number, so the page needs
        // both. Example: ifrobjW=795 gives WinWidth 800, leftWidth 360, TdTitleWidth 144,
        // TdInputWidth 216 and InputWidth 212 (211.68 rounded).
        WinHeigth = (int.Parse(Request.QueryString["ifrobjH"])) - 30;
        WinWidth = (int.Parse(Request.QueryString["ifrobjW"])) + 5;
        leftWidth = Convert.ToInt32(WinWidth * 0.45);
        TdTitleWidth = Convert.ToInt32(leftWidth * 0.4);
        TdInputWidth = Convert.ToInt32(leftWidth * 0.6);
        InputWidth = Convert.ToInt32(TdInputWidth * 0.98);
        // WinHeigth / 19 is integer division, so the result is truncated before the conversion:
        // ifrobjH=400 gives WinHeigth 370 and trHeigth 19.
        trHeigth = Convert.ToInt32(WinHeigth / 19);
        // Widths are set on every request, postbacks included, so every input box gets the same
        // computed width each time.
        txtID.Style["width"] = this.InputWidth.ToString() + "px";
        txtCName.Style["width"] = this.InputWidth.ToString() + "px";
        txtShortCName.Style["width"] = this.InputWidth.ToString() + "px";
        txtECName.Style["width"] = this.InputWidth.ToString() + "px";
        txtEShortCName.Style["width"] = this.InputWidth.ToString() + "px";
        txtPhone.Style["width"] = this.InputWidth.ToString() + "px";
        txtFax.Style["width"] = this.InputWidth.ToString() + "px";
        txtWebState.Style["width"] = this.InputWidth.ToString() + "px";
        txtEmail.Style["width"] = this.InputWidth.ToString() + "px";
        txtCPrincipal.Style["width"] = this.InputWidth.ToString() + "px";
        txtAddress.Style["width"] = this.InputWidth.ToString() + "px";
        txtPostalcode.Style["width"] = this.InputWidth.ToString() + "px";
        txtCountry.Style["width"] = this.InputWidth.ToString() + "px";
        txtProvince.Style["width"] = this.InputWidth.ToString() + "px";
        txtCity.Style["width"] = this.InputWidth.ToString() + "px";
        txtUsedBlank.Style["width"] = this.InputWidth.ToString() + "px";
        txtBlankID.Style["width"] = this.InputWidth.ToString() + "px";
        txtTaxID.Style["width"] = this.InputWidth.ToString() + "px";
        // Loading only on the first request keeps posted edits. Page_Load runs before the save
        // event, so binding here on a postback would overwrite the user's values with the stored
        // ones before SaveCompanyInfo reads them.
        if (!IsPostBack)
        {
            getCopmanyInf();
            BindData();
        }
    }
    /// <summary>
    /// Loads the company record and copies row 0 of table 0 into the public string fields. A failed
    /// Load shows errorInfo in an alert. An exception, including one from a missing table or row,
    /// is caught and its message is alerted instead.
    /// </summary>
    protected void getCopmanyInf()
    {
        DataSet dsAll = new DataSet();
        try
        {
            if (link.GetCompanyInfo().Load(out dataSetXml, out errorInfo))
            {
                dsAll = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataSetXml);

                // Column names must match the dataset exactly; the e-mail and principal values
                // come from the 公司电子邮件 and 公司负责人 columns, not from the label texts.
                ChName = dsAll.Tables[0].Rows[0]["公司名称"].ToString();
                EnName = dsAll.Tables[0].Rows[0]["公司英文名称"].ToString();
                PhoneNum = dsAll.Tables[0].Rows[0]["公司电话"].ToString();
                FaxNum = dsAll.Tables[0].Rows[0]["公司传真"].ToString();
                WebStateUrl = dsAll.Tables[0].Rows[0]["公司网址"].ToString();
                EmailAddr = dsAll.Tables[0].Rows[0]["公司电子邮件"].ToString();
                PrincipalPer = dsAll.Tables[0].Rows[0]["公司负责人"].ToString();
                Addr = dsAll.Tables[0].Rows[0]["公司地址"].ToString();
                Postalcode = dsAll.Tables[0].Rows[0]["公司邮编"].ToString();
                Country = dsAll.Tables[0].Rows[0]["公司国家"].ToString();
                Province = dsAll.Tables[0].Rows[0]["公司省份"].ToString();
                City = dsAll.Tables[0].Rows[0]["公司城市"].ToString();
                UsedBlank = dsAll.Tables[0].Rows[0]["公司开户银行"].ToString();
                BlankID = dsAll.Tables[0].Rows[0]["公司账户"].ToString();
                TaxID = dsAll.Tables[0].Rows[0]["公司税号"].ToString();
            }
            else
            {
                // JavaScriptStringEncode escapes quotes and backslashes so the text stays inside
                // the single-quoted JavaScript literal; Response.Write puts the script ahead of
                // the rendered page.
                this.Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(errorInfo) + "');</script>");
            }
        }
        catch (System.Exception ex)
        {
            Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>");
        }
    }

    #region 初始化多语言
    /// <summary>
    /// Each GetEMLanguageRef call takes a numeric text id plus the current text and tooltip by ref;
    /// where the same field is passed twice, one string serves as both.
    /// </summary>
    protected void InitializationLanguage()
    {
        this.GetEMLanguageRef(399, ref titleText, ref titleText);
        this.Page.Title = titleText;
        //代码输出的按纽
        this.GetEMLanguageRef(161, ref editButtonText, ref editButtonTitle);
        this.GetEMLanguageRef(694, ref iconButtonText, ref iconButtonTitle);
        //处理Web页面输出的按纽
        this.GetEMLanguageRef(101, ref saveButtonText, ref saveButtonTitle);
        // Only the save button's tooltip is applied to a control here; the edit, icon and close
        // texts are just stored in the public fields.
        this.save.Attributes["title"] = saveButtonTitle;
        this.GetEMLanguageRef(124, ref closeButtonText, ref closeButtonTitle);
        this.GetEMLanguageRef(677, ref companyName, ref companyName);
        this.GetEMLanguageRef(678, ref companyShorteningName, ref companyShorteningName);
        this.GetEMLanguageRef(679, ref companyEnglishName, ref companyEnglishName);
        this.GetEMLanguageRef(680, ref companyEnglishShorteningName, ref companyEnglishShorteningName);
        this.GetEMLanguageRef(681, ref companyPhone, ref companyPhone);
        this.GetEMLanguageRef(682, ref companyFaxes, ref companyFaxes);
        this.GetEMLanguageRef(683, ref companyWebState, ref companyWebState);
        this.GetEMLanguageRef(684, ref companyEmail, ref companyEmail);
        this.GetEMLanguageRef(685, ref companyPrincipal, ref companyPrincipal);
        this.GetEMLanguageRef(686, ref companyAddress, ref companyAddress);
        this.GetEMLanguageRef(687, ref companyPostalcode, ref companyPostalcode);
        this.GetEMLanguageRef(688, ref companyCountry, ref companyCountry);
        this.GetEMLanguageRef(689, ref companyProvince, ref companyProvince);
        this.GetEMLanguageRef(690, ref companyCity, ref companyCity);
        this.GetEMLanguageRef(691, ref companyUsedBlank, ref companyUsedBlank);
        this.GetEMLanguageRef(692, ref companyBlankID, ref companyBlankID);
        this.GetEMLanguageRef(693, ref companyTaxID, ref companyTaxID);
        this.GetEMLanguageRef(466, ref prompt1, ref prompt1);
        this.GetEMLanguageRef(759, ref prompt2, ref prompt2);
        this.GetEMLanguageRef(216, ref PhoneError, ref PhoneError);
        this.GetEMLanguageRef(150002, ref EMailError, ref EMailError);
        this.GetEMLanguageRef(150001, ref CompanyLogo, ref CompanyLogo);

        // Collects five texts under the same ids they were localized with and registers them as a
        // client script block; the fresh GUID key keeps this block from colliding with any other
        // registered key.
        MinoLix.Language.LanguageBase language = new MinoLix.Language.LanguageBase();
        language.Add(466, prompt1);
        language.Add(759, prompt2);
        language.Add(216, PhoneError);
        language.Add(150002, EMailError);
        language.Add(150001, CompanyLogo);
        RegisterLanguageVariableOperator rlvo = new RegisterLanguageVariableOperator(language, this.UILanguageEntity, Language);
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rlvo.GetJsVarList());
    }
    #endregion
    #region 绑定数据
    /// <summary>
    /// Reloads the record through its own Load call and fills the input controls, including txtID
    /// from the id column; errors are handled the same way as in getCopmanyInf.
    /// </summary>
    protected void BindData()
    {
        DataSet dsAll = new DataSet();
        try
        {
            if (link.GetCompanyInfo().Load(out dataSetXml, out errorInfo))
            {
                dsAll = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataSetXml);

                txtID.Value = dsAll.Tables[0].Rows[0]["id"].ToString();
                txtCName.Value = dsAll.Tables[0].Rows[0]["公司名称"].ToString();
                txtShortCName.Value = dsAll.Tables[0].Rows[0]["公司简名"].ToString();
                txtECName.Value = dsAll.Tables[0].Rows[0]["公司英文名称"].ToString();
                txtEShortCName.Value = dsAll.Tables[0].Rows[0]["公司英文简名"].ToString();
                txtPhone.Value = dsAll.Tables[0].Rows[0]["公司电话"].ToString();
                txtFax.Value = dsAll.Tables[0].Rows[0]["公司传真"].ToString();
                txtWebState.Value = dsAll.Tables[0].Rows[0]["公司网址"].ToString();
                txtEmail.Value = dsAll.Tables[0].Rows[0]["公司电子邮件"].ToString();
                txtCPrincipal.Value = dsAll.Tables[0].Rows[0]["公司负责人"].ToString();
                txtAddress.Value = dsAll.Tables[0].Rows[0]["公司地址"].ToString();
                txtPostalcode.Value = dsAll.Tables[0].Rows[0]["公司邮编"].ToString();
                txtCountry.Value = dsAll.Tables[0].Rows[0]["公司国家"].ToString();
                txtProvince.Value = dsAll.Tables[0].Rows[0]["公司省份"].ToString();
                txtCity.Value = dsAll.Tables[0].Rows[0]["公司城市"].ToString();
                txtUsedBlank.Value = dsAll.Tables[0].Rows[0]["公司开户银行"].ToString();
                txtBlankID.Value = dsAll.Tables[0].Rows[0]["公司账户"].ToString();
                txtTaxID.Value = dsAll.Tables[0].Rows[0]["公司税号"].ToString();
            }
            else
            {
                this.Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(errorInfo) + "');</script>");
            }
        }
        catch (System.Exception ex)
        {
            Response.Write("<script>window.alert('"+HttpUtility.JavaScriptStringEncode(ex.Message)+"');</script>");
        }
    }
    #endregion
    #region 编辑
    /// <summary>
    /// Builds an XML document whose elements are named after the dataset columns and hold the
    /// current input values, then sends it with Save. After Save, on success or failure,
    /// getCopmanyInf reloads the public fields, while the input controls keep the posted values.
    /// </summary>
    protected void SaveCompanyInfo(object sender, EventArgs e)
    {
        RemObjects.SDK.Types.Binary errorNote = new RemObjects.SDK.Types.Binary();
         XmlDocument objDoc = new XmlDocument();
         // AddXmlElement is called with objDoc.DocumentElement as the parent, so the declaration
         // helper must leave a root element in place.
         MinoLix.Util.Xml.XmlOperator.CreateUtf8XmlDeclaration(objDoc);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司名称", txtCName.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司简名", txtShortCName.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司英文名称", txtECName.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司英文简名", txtEShortCName.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司电话", txtPhone.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司传真", txtFax.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司网址", txtWebState.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司电子邮件", txtEmail.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司负责人", txtCPrincipal.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司地址", txtAddress.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司邮编", txtPostalcode.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司国家", txtCountry.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司省份", txtProvince.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司城市", txtCity.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司开户银行", txtUsedBlank.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司账户",txtBlankID.Value);
         MinoLix.Util.Xml.XmlOperator.AddXmlElement(objDoc, objDoc.DocumentElement, "公司税号",txtTaxID.Value);

         // Only the root element's markup is sent, so the XML declaration is left out of the saved
         // string.
         string XmlString = objDoc.SelectSingleNode("//root").OuterXml;

        try
        {
            if (link.GetCompanyInfo().Save(XmlString, out errorInfo))
            {
                Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(prompt1) + "');</script>");
                getCopmanyInf();
            }
            else
            {
                // On failure the generic prompt2 alert is shown first, then the service's
                // errorInfo as a second alert when it is not empty.
                Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(prompt2) + "');</script>");
                if (errorInfo != "")
                {
                    Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(errorInfo) + "');</script>");
                }
                getCopmanyInf();
            }
        }
        catch (System.Exception ex)
        {
            // Only the Save step is inside try; when it throws, the reload is skipped.
            Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>");
        }
        
        
    }
    #endregion


}
