/*
 * Code-behind for a page that lists records tied to one source ID. Every request copies the
 * session GUID, the source ID and the UI language into hidden fields so client script can read
 * them. Only the first, non-postback load builds the button bar, the grid and the client reminder
 * strings.
 */
using System;
using System.Web.UI;
using MilaVan;
using MinoLix.CommonService;
using MinoLix.TalbeVik;
using MinoLix.Hasten;
using MinoLix.Language;

public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_Hasten_DisplayRecord : EMSessionPage
{
    #region 界面变量
    public string sourceID;
    public string hasPeopdom;
    public string ExecMode;
    public bool currentIsZZR;
    public string strSaveSuccess = "保存成功";
    public string strSaveSuccessTitle;
    public string addHasten = "新增业务催办";
    public string hasten = "业务催办";
    public string hastenTitle;
    public string add = "增加";
    public string addTitle;
    public string close = "关闭";
    public string closeTitle;
    public string delete = "删除";
    public string deleteTitle;
    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The source ID is read on every request, including postbacks, so the hidden field below
        // always matches the current request parameter.
        this.sourceID = XmlParam.GetParamValue("sourceID");
        this.hidGUID.Value = GUID;
        this.hidSourceID.Value = sourceID;
        string language = EMSessionBaseInfo.Language;
        this.hidLanguage.Value = language; //前台要获取当前语言
        if (!IsPostBack)
        {
            TalbeVikServer server = new TalbeVikServer();
            GetEMLanguageRef(178, ref hasten, ref hastenTitle);
            // SetButton returns ready-made HTML that is placed straight into the button container.
            string methorReturnResult = server.SetButton(this.sourceID, this.GUID);
            divButton.InnerHtml = methorReturnResult;
            // FunctionEMGrid and LoadRemindInfo run only on the first load and in this order; both
            // register client script for the initial render.
            FunctionEMGrid(GUID, sourceID);
            LoadRemindInfo();
        }
    }

    #region 视图
    /// <summary>
    /// Builds a grid of 544 by 325 from the source record. ClientScript is assigned before
    /// RegScrollJs because the grid registers its scroll script through it. The grid script goes in
    /// under a fresh GUID key so it never collides with another block. The grid's outer div is then
    /// added to the page container.
    /// </summary>
    private void FunctionEMGrid(string GUID, string sourceID)
    {
        TalbeVik talbeVik = new TalbeVik(GUID, sourceID, EMSessionBaseInfo.Language);
        EMGrid methodReturnResult = talbeVik.GetContractEMGrid(544, 325);
        methodReturnResult.ClientScript = this.ClientScript;
        methodReturnResult.RegScrollJs();
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), methodReturnResult.GetEMGridJs(), true);
        this.div_FatherControl.Controls.Add(methodReturnResult.FatherDiv); 
    }
    #endregion


    #region 方法
    private void LoadRemindInfo()
    {
        // Each lookup below can overwrite the fields passed by ref, so the order of the calls
        // decides the values left in hasten and hastenTitle.
        EMLanguageRemindInfo clientLanguageInfo = new EMLanguageRemindInfo();
        //删除提示
        string deleteTooltip = "您确定删除该记录吗?";
        GetEMLanguageRef(594, ref addHasten, ref addHasten);
        //594:催办
        GetEMLanguageRef(594, ref hasten, ref hastenTitle);
        //178:详细信息
        GetEMLanguageRef(178, ref hasten, ref hasten);

        //添加提示
        clientLanguageInfo.Add(600, deleteTooltip);
        clientLanguageInfo.Add(211, this.strSaveSuccess);
        this.ClientScriptBlockRegister("remind_Info", clientLanguageInfo.JsRemindInfo());
    }
    #endregion


}
