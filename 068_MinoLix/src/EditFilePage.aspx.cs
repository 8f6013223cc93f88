/*
 * Edit form for one attachment's metadata, driven by the editType and code passed in through
 * XmlParam. All setup happens on the first request only. The sequence is: fill the category list,
 * register client messages, load existing values for browse or modify, set the button states for
 * the edit type, translate the captions, then assign the button tooltips. Create and Open are made
 * visible only when the browser reports itself as IE. Postbacks run none of this code, not even
 * the base page load.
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
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.EMAppendFile;
using MinoLix.Javascript;
using MinoLix.Language;

public partial class AlviNo_OtherModule_AppendFile_EditFilePage : EMSessionPage
{
    #region 声明控件

    protected System.Web.UI.HtmlControls.HtmlButton btnCreate;
    protected System.Web.UI.HtmlControls.HtmlButton btnImport;
    protected System.Web.UI.HtmlControls.HtmlButton btnExport;
    protected System.Web.UI.HtmlControls.HtmlButton btnOpen;
    protected System.Web.UI.HtmlControls.HtmlInputText txtCode;
    protected System.Web.UI.HtmlControls.HtmlInputText txtFileName;
    protected System.Web.UI.HtmlControls.HtmlSelect selFileCategory;
    protected System.Web.UI.HtmlControls.HtmlTextArea taSubject;
    protected System.Web.UI.HtmlControls.HtmlInputText txtAuthor;
    protected System.Web.UI.HtmlControls.HtmlTextArea taComment;
    protected System.Web.UI.HtmlControls.HtmlButton btnSave;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtGUID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtsourceID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidOpenType;
    /// <summary>
    /// This one service supplies both the category list and the stored file record looked up by
    /// code.
    /// </summary>
    private MinoLix.EMAppendFile.EMAppenFileServer AppenFileSer = new MinoLix.EMAppendFile.EMAppenFileServer();
    public string sourceID;
    public string code;
    public string fileName;
    public string fileCategory;
    public string fileSubject;
    public string author;
    public string comment;
    /// <summary>
    /// Translate writes the title output of each call that has no title of its own into this field.
    /// It ends up holding whatever the last such call wrote.
    /// </summary>
    public string commomTitle;
    public string pageTitle;
    public string appendFile;
    public string create;
    public string createTitle;
    public string import;
    public string importTitle;
    public string export;
    public string exportTitle;
    public string open;
    public string openTitle;
    public string save;
    public string saveTitle;
    public string close;
    public string closeTitle;
    public string codeCaption;
    public string fileNameCaption;
    public string fileCategoryCaption;
    public string fileSubjectCaption;
    public string authorCaption;
    public string commentCaption;
    public string editFile;
    public string saveSuccess;
    public string inputFile;
    #endregion

    #region Page_Load

    protected void Page_Load(object sender, EventArgs e)
    {
        // Everything below runs only on the first request. On a postback Page_Load does nothing,
        // including base.Page_Load.
        if (!IsPostBack)
        {
            base.Page_Load(sender, e);
            sourceID = XmlParam.GetParamValue("sourceID");
            string editType = XmlParam.GetParamValue("editType");
            code = XmlParam.GetParamValue("code");
            // For "add" the code box starts empty. Any other editType shows the code that was
            // passed in.
            if (editType == "add")
            {
                this.txtCode.Value = "";
            }
            else
            {
                this.txtCode.Value = code;
            }
            // The edit type is kept in a hidden input so the client side can read it after
            // rendering.
            this.hidOpenType.Value = editType;
            GUID = GUID;
            this.txtGUID.Value = GUID;

            string lang = this.EMSessionBaseInfo.Language;
            string sourceFilePath = string.Empty;
            this.txtsourceID.Value = sourceID;
            // BindSelectData must run before InitPage. That way the category InitPage assigns can
            // match an option that is already bound.
            BindSelectData();
            LoadRemindInfo();
            this.InitPage(editType);
            this.SetButtonState(editType);
            this.Translate(lang);
            // The tooltips are set after Translate because Translate fills these strings. Save,
            // create and open use title outputs, while export and import use caption outputs.
            this.btnSave.Attributes.Add("title", saveTitle);
            this.btnCreate.Attributes.Add("title", createTitle);
            this.btnExport.Attributes.Add("title", this.export);
            this.btnImport.Attributes.Add("title", this.import);
            this.btnOpen.Attributes.Add("title", this.openTitle);
            // Only an exact browser name of "IE" turns these two buttons on. Other browsers keep
            // the visibility from the markup.
            if (this.Page.Request.Browser.Browser == "IE")
            {
                this.btnCreate.Visible = true;
                this.btnOpen.Visible = true;
            }
        }
    }
    #endregion

    #region InitPage
    /// <summary>
    /// Only "browse" and "modify" load stored values into the form. Any other editType leaves the
    /// fields as rendered.
    /// </summary>
    private void InitPage(string editType)
    {
        if (editType.Equals("browse") || editType.Equals("modify"))
        {
            // The record is fetched by its code and parsed as XML. Empty or malformed text makes
            // LoadXml throw, and nothing in this method catches it.
            string xmlContent = this.AppenFileSer.ObtainFileAccordID(this.code);
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(xmlContent);
            this.fileName = XmlOperator.GetInnerText(xml, "文件名称");
            this.txtFileName.Value = this.fileName;
            this.fileCategory = XmlOperator.GetInnerText(xml, "文件类别");
            this.selFileCategory.Value = this.fileCategory;
            this.fileSubject = XmlOperator.GetInnerText(xml, "文件主题");
            this.taSubject.Value = this.fileSubject;
            this.author = XmlOperator.GetInnerText(xml, "文件作者");
            this.txtAuthor.Value = this.author;
            this.comment = XmlOperator.GetInnerText(xml, "备注");
            this.taComment.Value = this.comment;
        }
    }
    #endregion

    #region BindSelectData
    /// <summary>
    /// Each row of the category data adds one option whose text and value are both the 文件类别 value.
    /// A category that appears twice is listed twice.
    /// </summary>
    private void BindSelectData()
    {
        string strData = this.AppenFileSer.ObtainFileCategory();
        DataSet data = OperateDataSet.ToDataSet(strData);
        System.Web.UI.WebControls.ListItem item = new ListItem();
        item.Text = "";
        item.Value = "";
        for (int i = 0; i < data.Tables[0].Rows.Count; i++)
        {
            System.Web.UI.WebControls.ListItem itemNext = new ListItem();
            itemNext.Text = data.Tables[0].Rows[i]["文件类别"].ToString();
            itemNext.Value = data.Tables[0].Rows[i]["文件类别"].ToString();
            this.selFileCategory.Items.Add(itemNext);
        }

    }
    #endregion

    #region SetButtonState
    /// <summary>
    /// "add" disables export and open. "browse" hides create and import and disables save. "edit"
    /// and "modify" both hide create, disable export and enable save. An unknown editType leaves
    /// every button as it was.
    /// </summary>
    public void SetButtonState(string editType)
    {
        switch (editType)
        {
            case "add":
                this.btnExport.Disabled = true;
                this.btnOpen.Disabled = true;
                break;
            case "browse":
                this.btnCreate.Style.Add("display", "none");
                this.btnImport.Style.Add("display", "none");
                this.btnSave.Disabled = true;
                break;
            case "edit":
                this.btnCreate.Style.Add("display", "none");
                this.btnExport.Disabled = true;
                this.btnSave.Disabled = false;
                break;
            case "modify":
                this.btnCreate.Style.Add("display", "none");
                this.btnExport.Disabled = true;
                this.btnSave.Disabled = false;
                break;


        }
    }
    #endregion


    #region 翻译
    /// <summary>
    /// Each call fills a caption and a title. Where a title has no field of its own, it goes into
    /// commomTitle.
    /// </summary>
    public void Translate(string language)
    {
        // These comments give the meaning of each language key.
        GetEMLanguageRef(895, ref pageTitle, ref commomTitle);//附件
        GetEMLanguageRef(152, ref appendFile, ref commomTitle);//附件
        GetEMLanguageRef(894, ref create, ref createTitle);//新建
        GetEMLanguageRef(166, ref import, ref importTitle);//导入
        GetEMLanguageRef(167, ref export, ref exportTitle);//导出
        GetEMLanguageRef(852, ref open, ref openTitle);//打开
        GetEMLanguageRef(101, ref save, ref saveTitle);//保存
        GetEMLanguageRef(124, ref close, ref closeTitle);//关闭
        GetEMLanguageRef(536, ref codeCaption, ref commomTitle);//编号
        GetEMLanguageRef(846, ref fileNameCaption, ref commomTitle);//文件名称
        GetEMLanguageRef(847, ref fileCategoryCaption, ref commomTitle);//文件类型
        GetEMLanguageRef(848, ref fileSubjectCaption, ref commomTitle);//文件主题
        GetEMLanguageRef(854, ref authorCaption, ref commomTitle);//作者
        GetEMLanguageRef(626, ref comment, ref commomTitle);//备注
        GetEMLanguageRef(211, ref saveSuccess, ref commomTitle);//保存成功
        GetEMLanguageRef(896, ref inputFile, ref commomTitle);//文件名称不能为空
    }

    #endregion

    #region LoadRemindInfo
    /// <summary>
    /// Registers the client prompts for a missing file name, save success, save failure and input
    /// that is too long.
    /// </summary>
    private void LoadRemindInfo()
    {
        MinoLix.Language.LanguageBase l = new MinoLix.Language.LanguageBase();
        //"请输入文件名称！"   
        l.Add(896, "请输入文件名称！");
        //"保存成功！"
        l.Add(211, "保存成功！");

        l.Add(616, "保存失败");

        l.Add(1427, "输入长度超出范围");

        // The script is registered under the fixed key "remind_Info".
        RegisterLanguageVariableOperator regOp = new RegisterLanguageVariableOperator(l, this.UILanguageEntity, Language);
        this.ClientScriptBlockRegister("remind_Info", regOp.GetJsVarList());
    }
    #endregion
}
