/*
 * Shows the attachment grid for one source record and decides which file buttons the current user
 * may see. On the first request, sourceID comes from XmlParam and is stored with the GUID,
 * language, user and function code in hidden inputs. On postbacks, sourceID is read back from its
 * hidden input. Page_Load then builds the EMGrid and registers translated messages, and any
 * exception from those steps becomes a browser alert. SetBtnStyle runs last in every case and sets
 * the buttons' visibility.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.EMAppendFile;
using MinoLix.CommonService;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using MinoLix.Language;
using MinoLix.Javascript;

public partial class AlviNo_OtherModule_AppendFile_DisplayFilePage : EMSessionPage
{
    #region 声明控件
    /// <summary>
    /// SetBtnStyle sets these three buttons' Visible flags. It only ever turns them on.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlButton AddFile;
    protected System.Web.UI.HtmlControls.HtmlButton DelFile;
    protected System.Web.UI.HtmlControls.HtmlButton ModFile;
    protected System.Web.UI.HtmlControls.HtmlGenericControl div_FatherControl;
    /// <summary>
    /// The hidden inputs carry values across postbacks and out to client script. Page_Load fills
    /// hidSourceID, hidGUID, txtLanguage, hidCurrentUser and hidFunCode.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidComment;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidAuthor;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidFileSubject;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidFileCategory;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidFileName;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidCode;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidGUID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidHasRow;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidSourceID;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidFunCode;
    protected System.Web.UI.HtmlControls.HtmlInputHidden hidCurrentUser;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtLanguage;

    #endregion

    #region 变量
    string sourceID;
    private int funCode;
    private string currentUserID;
    /// <summary>
    /// Holds the 责任人 value from the first returned row. It stays null when GetDataXml reports
    /// failure.
    /// </summary>
    private string ZRRID;
    string errorInfo = string.Empty;
    string emSessionXML = string.Empty;
    public bool hasRow;
    public string addCaption = string.Empty;
    public string modifyCaption = string.Empty;
    public string browseCaption = string.Empty;
    public string deleteCaption = string.Empty;
    public string addTitle = string.Empty;
    public string modifyTitle = string.Empty;
    public string browseTitle = string.Empty;
    public string deleteTitle = string.Empty;
    /// <summary>
    /// Page_Load fixes the grid size at 496 by 200 before FunctionEMGrid uses it.
    /// </summary>
    private int Width;
    private int Height;
    /// <summary>
    /// Both service calls in SetBtnStyle reuse these as their out targets, so each call overwrites
    /// the other's values.
    /// </summary>
    private string dataXml;
    private string errMsg;
    MinoLix.EMAppendFile.EMAppenFileServer AppFileSer = new MinoLix.EMAppendFile.EMAppenFileServer();
    MinoLix.CommonService.CalnoTro emcs = new MinoLix.CommonService.CalnoTro();
    EMAssistanceServer AssSer = new EMAssistanceServer();
    
    #endregion

    #region Page_Load
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string lang = this.EMSessionBaseInfo.Language;
        Width = 496;
        Height = 200;
        this.currentUserID = this.EMSessionBaseInfo.CurrentUserID;
        this.funCode = this.EMModuleInfo.FunCode;
        // Only the first request reads sourceID from XmlParam. Later postbacks depend on
        // hidSourceID having round-tripped it.
        if (!this.Page.IsPostBack)
        {
            sourceID = XmlParam.GetParamValue("sourceID");
            hidSourceID.Value = sourceID;
            hidGUID.Value = this.GUID;
            txtLanguage.Value = lang;
            hidCurrentUser.Value = this.currentUserID;
            hidFunCode.Value = this.funCode.ToString();
        }
        else
        {
            sourceID = hidSourceID.Value;
        }
        // A failure in the grid or in translation is reported as an alert instead of ending the
        // request.
        try
        {
            this.FunctionEMGrid(GUID, sourceID);

            this.Translate(lang);
        }
        catch (Exception ex)
        {
            JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
            js.Initiator = this.Response;
            js.Alert(ex.Message);
        }
        // This call sits outside the try block. It still runs after an alerted failure, and its
        // own exceptions are not caught here.
        SetBtnStyle();
    }
    #endregion

    #region FunctionEMGrid
    /// <summary>
    /// The GUID parameter hides the page's GUID property. Page_Load passes that property in.
    /// </summary>
    private void FunctionEMGrid(string GUID, string sourceID)
    {
        MinoLix.EMAppendFile.EMAppendFile append = new MinoLix.EMAppendFile.EMAppendFile(GUID, sourceID, this.EMSessionBaseInfo.Language);
        MilaVan.EMGrid grid = append.GetEMGrid(this.Width, this.Height);
        grid.ClientScript = this.ClientScript;
        grid.RegScrollJs();
        // The true argument makes ASP.NET wrap the grid script in script tags. The grid's outer
        // div is then placed inside div_FatherControl.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), grid.GetEMGridJs(), true);
        div_FatherControl.Controls.Add(grid.FatherDiv);
    }
    #endregion

    #region 翻译
    /// <summary>
    /// Fills the caption and title pairs for the add, modify, browse and delete actions. It then
    /// registers the delete-result messages under the key "remind_Info".
    /// </summary>
    private void Translate(string lang)
    {
        GetEMLanguageRef(102, ref addCaption, ref addTitle);
        GetEMLanguageRef(104, ref modifyCaption, ref modifyTitle);
        GetEMLanguageRef(105, ref browseCaption, ref browseTitle);
        GetEMLanguageRef(106, ref deleteCaption, ref deleteTitle);
        MinoLix.Language.LanguageBase l = new MinoLix.Language.LanguageBase();
        //"删除成功！"
        l.Add(213, "删除成功！");
        //"删除失败" 
        l.Add(506, "删除失败");
        RegisterLanguageVariableOperator regOp = new RegisterLanguageVariableOperator(l, this.UILanguageEntity, Language);
        this.ClientScriptBlockRegister("remind_Info", regOp.GetJsVarList());
    }
    #endregion

    /// <summary>
    /// Visibility rules: if the owner matches the current user, add, delete and modify are all
    /// shown. Otherwise the assistance permission data decides. For example, a row with 修改 = true
    /// shows add and modify, while 修改 = false shows add only. Delete is shown only for the owner.
    /// </summary>
    private void SetBtnStyle()
    {
        DataSet dataSet;
        // The record's data XML is looked up by function code and sourceID. Its first row supplies
        // the owner.
        if (this.emcs.GetDataXml(funCode, sourceID, out dataXml, out errMsg))
        {
            dataSet = DSXmlConvertor.GetDSFromXml(dataXml);
            this.ZRRID = dataSet.Tables[0].Rows[0]["责任人"].ToString();
        }
        // The null test sends users to the assistance branch when no owner could be read.
        if (this.ZRRID != null && this.ZRRID == this.currentUserID)
        {
            AddFile.Visible = true;
            DelFile.Visible = true;
            ModFile.Visible = true;
        }
        else
        {
            // assDataSet stays null when the call fails. Both that case and an empty table leave
            // every button untouched.
            DataSet assDataSet = null;
            if (AssSer.GetAssistancePopedomData(currentUserID, sourceID, funCode, out dataXml, out errMsg))
            {
                assDataSet = DSXmlConvertor.GetDSFromXml(dataXml);
            }
            if (assDataSet != null && assDataSet.Tables[0].Rows.Count > 0)
            {
                this.AddFile.Visible = true;
                // Convert.ToBoolean reads the 修改 cell of the first permission row. It accepts a
                // boolean value or the text "True" or "False".
                bool mod =Convert.ToBoolean( assDataSet.Tables[0].Rows[0]["修改"]);
                if (mod)
                {
                    this.ModFile.Visible = true;
                }
            }
        }
    }
}
