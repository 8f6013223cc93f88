/*
 * Builds the edit form for one tab-sheet setting in add, edit or delete mode. On the first request
 * Page_Load reads the mode and record key from the request parameters. It copies the mode,
 * language and function code into hidden fields for client script, loads translated labels and
 * registers client message variables. For edit and delete it fills the inputs from the stored
 * record and disables fields according to the mode; the type list ends up holding a single
 * disabled option. Postbacks skip all of this work in Page_Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using RemObjects.SDK;
using System.Data.SqlClient;
using System.Web.Services;


public partial class AlviNo_Configure_TabPageConfig_EditPage_EditPage : EMSessionPage
{
    /// <summary>
    /// Hidden fields read by client script: the record ID, open mode, language and function code.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden KeyFieldVal;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtOpenMode;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtLanguage;
    protected System.Web.UI.HtmlControls.HtmlInputHidden txtFunCode;

    protected System.Web.UI.HtmlControls.HtmlInputText txtChinese;
    protected System.Web.UI.HtmlControls.HtmlInputText txtFanTi;
    protected System.Web.UI.HtmlControls.HtmlInputText txtEnglish;
    protected System.Web.UI.HtmlControls.HtmlSelect selType;
    protected System.Web.UI.HtmlControls.HtmlInputText txtOrder;
    protected System.Web.UI.HtmlControls.HtmlButton cmdConfirm;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    public string strFormTitle = "配置页签";
    public string strCmdCaption = "保存";
    public string strcmdSaveTitle = "";
    public string strcmdCloseName = "关闭";
    public string strcmdCloseTitle = "关闭";

    public string strPageTabTitle = "页签标题";
    public string chineseText = "中文";
    public string fanTiText = "繁体";
    public string englishText = "英文";

    public string strPageTabType = "页签类型";
    public string strPageTabOrderBy = "页签顺序";

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // base.Page_Load runs only inside this branch, so a postback skips the base setup as
            // well.
            if (!this.Page.IsPostBack)
            {
                base.Page_Load(sender, e);

                string OpenMode = XmlParam.GetParamValue("OpenMode");
                string KeyVal = XmlParam.GetParamValue("KeyVal");

                this.txtOpenMode.Value = OpenMode;
                this.txtLanguage.Value = this.Language;
                this.txtFunCode.Value = EMModuleInfo.FunCode.ToString();
                SetControlTitle(OpenMode);

                // The type is fixed to the master option; GetInputControlDefaultValue may replace
                // it with the detail option for an existing detail record.
                AddselTypeOption("主页页签", 345, "MasterPC");

                // Any mode other than Edit or Delete leaves the inputs empty and enabled.
                if (OpenMode == "Edit" || OpenMode == "Delete")
                {
                    GetInputControlDefaultValue(KeyVal);

                    if (OpenMode == "Delete")
                    {
                        txtChinese.Disabled = true;
                        txtFanTi.Disabled = true;
                        txtEnglish.Disabled = true;
                        txtOrder.Disabled = true;
                    }

                    else if (OpenMode == "Edit")
                    {
                        // In Edit mode the order stays visible but cannot be changed, so only the
                        // three title boxes are editable.
                        txtOrder.Disabled = true;
                    }
                }
            }
        }
        catch (Exception err)
        {
            Response.Write("<script>window.alert('" + HttpUtility.JavaScriptStringEncode(err.Message) + "');</script>");
        }
    }

    private void GetInputControlDefaultValue(string ID)
    {
        AccessROServer RemSer = new AccessROServer();

        string SpecialInfo;
        string strTabCaption;

        // If the call returns false or the record has no rows, the inputs keep their empty values.
        if (RemSer.GetTabSheetConfig().GetSpecialInfoByID(ID, out SpecialInfo, out strTabCaption))
        {
            System.Data.DataSet ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(SpecialInfo);
            if (ds.Tables[0].Rows.Count > 0)
            {
                txtChinese.Value = ds.Tables[0].Rows[0]["Chinese"].ToString();
                txtFanTi.Value = ds.Tables[0].Rows[0]["FanTi"].ToString();
                txtEnglish.Value = ds.Tables[0].Rows[0]["English"].ToString();
                // The order box shows the TabSheetID column, and KeyFieldVal receives the record's
                // ID column.
                txtOrder.Value = ds.Tables[0].Rows[0]["TabSheetID"].ToString();
                KeyFieldVal.Value = ds.Tables[0].Rows[0]["ID"].ToString();

                // For a detail tab the type option is swapped and the confirm button is disabled,
                // so such a record can be viewed but not confirmed from this form.
                if (ds.Tables[0].Rows[0]["TabeSheetType"].ToString() == "DetailPC")
                {
                    AddselTypeOption("明细页签", 346, ds.Tables[0].Rows[0]["TabeSheetType"].ToString());

                    cmdConfirm.Disabled = true;
                }
            }
        }
    }

    private void SetControlTitle(string strOpenMode)
    {
        GetEMLanguageRef(340, ref strFormTitle, ref strFormTitle);
        // Fills the button caption and its tooltip; in Delete mode the caption is then replaced,
        // while the tooltip keeps the text from this lookup.
        GetEMLanguageRef(101, ref strCmdCaption, ref strcmdSaveTitle);

        switch (strOpenMode)
        {
            case "Delete":
                GetEMLanguageRef(106, ref strCmdCaption, ref strCmdCaption);
                break;
        }
        cmdConfirm.Attributes["title"] = strcmdSaveTitle;

        GetEMLanguageRef(124, ref strcmdCloseName, ref strcmdCloseTitle);

        GetEMLanguageRef(341, ref strPageTabTitle, ref strPageTabTitle);
        GetEMLanguageRef(815, ref chineseText, ref chineseText);
        GetEMLanguageRef(816, ref fanTiText, ref fanTiText);
        GetEMLanguageRef(817, ref englishText, ref englishText);

        GetEMLanguageRef(343, ref strPageTabType, ref strPageTabType);
        GetEMLanguageRef(344, ref strPageTabOrderBy, ref strPageTabOrderBy);

        //注册客户端变量
        MinoLix.Language.LanguageBase KeyLan = new MinoLix.Language.LanguageBase();
        // Each entry pairs a text ID with its default text; RegisterLanguageVariableOperator turns
        // the entries into JavaScript variables for the client-side checks and result messages.
        KeyLan.Add(348, "请添写页签标题");
        KeyLan.Add(349, "请添写页签顺序");
        KeyLan.Add(350, "页签顺序请添写数字");
        KeyLan.Add(1097, "包含特殊字符");

        KeyLan.Add(983, "操作成功");
        KeyLan.Add(1182, "数据已存在");
        KeyLan.Add(984, "操作失败");
        KeyLan.Add(160001, "此页签已被使用，不能删除");//此页签已被使用，不能删除              
        RegisterLanguageVariableOperator rop = new RegisterLanguageVariableOperator(KeyLan, this.UILanguageEntity, Language);
        // The three-argument overload adds no script tags, so the text from GetJsVarList is
        // written exactly as returned.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rop.GetJsVarList());
    }

    /// <summary>
    /// Text is the fallback label for the text ID, and Value is the type code (MasterPC or
    /// DetailPC) stored as the option's value.
    /// </summary>
    private void AddselTypeOption(string Text, int ID, string Value)
    {
        string LanguageText = Text;
        GetEMLanguageRef(ID, ref LanguageText, ref LanguageText);

        // Clearing first keeps exactly one option, so a second call replaces the option rather
        // than adding another.
        selType.Items.Clear();
        selType.Items.Add(new ListItem(LanguageText, Value));

        selType.Disabled = true;
    }
}
