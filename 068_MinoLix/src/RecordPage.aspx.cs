/*
 * Renders the related-records panel for one source record of the current module. Page_Load reads
 * sourceID from the parameter XML. On the first request it copies the ids into hidden fields,
 * looks up the module's table and key field names, and registers localized button texts and client
 * messages. On every request it then sets Add and Delete visibility from the record's responsible
 * person and the user's assistance rights, and rebuilds the related-record grid. funCode is
 * assigned only in the first-request branch, so on postbacks SetBtnStyle and FunctionEMGrid
 * receive its initial value of 0.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.RelatedRecord;
using MinoLix.CommonService;
using MilaVan;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.Util;

/// <summary>
/// 方法功能：相关记录页面
/// </summary>
public partial class AlviNo_OtherModule_RelatedRecord_RecordPage : EMSessionPage
{
    public string sourceID = "";                                        
    public int funCode = 0;                                             
    public string keyFileName = "";                                     
    public string tableName = "";                                       
    public string linkField = "";                                       
    public bool hasRow = false;                                         
    public string addCaption = String.Empty;
    public string browseCaption = String.Empty;
    public string deleteCaption = String.Empty;
    public string addTitle = String.Empty;
    public string browseTitle = String.Empty;
    public string deleteTitle = String.Empty;

    private int Width=394;
    private int Height=204;
    RelatedRecordServer RecordSer = new RelatedRecordServer();
    private string ZRRID;
    CalnoTro emcs = new CalnoTro();
    private string dataXml;
    private string errMsg;
    private EMAssistanceServer AssSer = new EMAssistanceServer();
    private string CurrentID;


    /// <summary>
    /// 方法名：Page_Load
    /// 方法功能：调用客户端脚本和服务端的过程、函数
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        sourceID = XmlParam.GetParamValue("sourceID");
        GUID =  GUID;
        string language = EMSessionBaseInfo.Language;
        hidLanguage.Value = language;

        CurrentID = EMSessionBaseInfo.CurrentUserID;
        if (!this.Page.IsPostBack)
        {
            txtAppID.Value = AppID;
            hidGUID.Value = GUID;
            hidSourceID.Value = sourceID;
            funCode = EMModuleInfo.FunCode;
            hidFunCode.Value = funCode.ToString();
            hidCurrentUser.Value = CurrentID;

            string currentFuncDataXml = RecordSer.GetCurrentFunctionDataXml(funCode);
            DataSet ds = DSXmlConvertor.GetDSFromXml(currentFuncDataXml);
            // Only row 0 of table 0 is read, so an empty function lookup throws here.
            tableName = ds.Tables[0].Rows[0]["数据表名称"].ToString();
            linkField = ds.Tables[0].Rows[0]["关键字段名称"].ToString();

            RecordSer.ObtainRelatedModule(CurrentID);
            hidHasRow.Value = hasRow.ToString();

            LoadRemindInfo();
        }
        SetBtnStyle();
        // The grid is added to the page on every request, because controls added in code are not
        // recreated on postback.
        FunctionEMGrid(funCode, sourceID);
    }

    private void LoadRemindInfo()
    {

        this.GetEMLanguageRef(102, ref addCaption, ref addTitle);
        this.GetEMLanguageRef(105, ref browseCaption, ref browseTitle);
        this.GetEMLanguageRef(106, ref deleteCaption, ref deleteTitle);
        //提示框变量
        MinoLix.Language.LanguageBase langBase = new MinoLix.Language.LanguageBase();
        // These two fallback messages are turned into client-side script variables and registered
        // once under the key remindjs.
        langBase.Add(953, "保存失败!");
        langBase.Add(506, "删除失败");
        RegisterLanguageVariableOperator rlvo = new RegisterLanguageVariableOperator(langBase, UILanguageEntity, Language);
        ClientScript.RegisterClientScriptBlock(typeof(string), "remindjs", rlvo.GetJsVarList(), true);
    }

    private void FunctionEMGrid(int funCode, string sourceID)
    {
        EMRelateRecord ERR = new EMRelateRecord(funCode, sourceID, EMSessionBaseInfo.Language);
        // The grid uses the fixed 394 by 204 size from the Width and Height fields.
        EMGrid emGrid = ERR.GetContractEMGrid(Width, Height);
        emGrid.ClientScript = this.ClientScript;
        emGrid.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
        div_FatherControl.Controls.Add(emGrid.FatherDiv);
    }

    private void SetBtnStyle()
    {
        // If the lookup fails, ZRRID stays null, which never equals CurrentID, so the assistance
        // check runs.
        if (emcs.GetDataXml(funCode, sourceID, out dataXml, out errMsg))
        {
            ZRRID = DSXmlConvertor.GetDSFromXml(dataXml).Tables[0].Rows[0]["责任人"].ToString();
        }
        // The responsible person keeps both buttons; for anyone else, visibility depends on their
        // assistance rights for this record.
        if (ZRRID != CurrentID)
        {
            DataSet ds2 = null;
            if (AssSer.GetAssistancePopedomData(CurrentID, sourceID, funCode, out dataXml, out errMsg))
            {
                ds2 = DSXmlConvertor.GetDSFromXml(dataXml);
            }
            // Traced cases: with no assistance row, Add and Delete are both hidden; with 补充 true,
            // only Delete is hidden; with 补充 false, both stay visible.
            if (ds2 != null && ds2.Tables[0].Rows.Count > 0)
            {
                // Convert.ToBoolean throws if the 补充 value is DBNull or not a boolean value.
                bool supplement = Convert.ToBoolean(ds2.Tables[0].Rows[0]["补充"]);
                if (supplement == true)
                {
                    DelRecord.Visible = false;
                }
            }
            else
            {
                AddRecord.Visible = false;
                DelRecord.Visible = false;
            }
        }
    }

}
