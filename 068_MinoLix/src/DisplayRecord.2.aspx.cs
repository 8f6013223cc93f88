/*
 * Shows the circulation records for the source ID given in the request parameters. On the first
 * load it stores the user, page GUID, source ID and language in hidden fields. It then renders the
 * action buttons and the record grid, translates the labels and registers a client-side message
 * table. On a postback only sourceID is read again.
 */
using System;
using MilaVan;
using MinoLix.Language;
using MinoLix.TransferRead;

//业务传阅-显示传阅记录页面。
public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_TransferRead_DisplayRecord : EMSessionPage
{
    /// <summary>
    /// The public label fields start with Chinese defaults, and Translate passes them by ref so the
    /// call may replace them.
    /// </summary>
    public string sourceID;
    public string hasPeopdom;
    public string commomTitle;
    public string transferRead = "业务传阅";
    public string add = "提交";
    public string addTitle;
    public string delete = "删除";
    public string deleteTitle;
    public string close = "关闭";
    public string closeTitle;
    public string TranLanguage = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        
        // Read on every request, before the postback check, so sourceID is set on postbacks too.
        sourceID = XmlParam.GetParamValue("sourceID");
        if (!IsPostBack)
        {
            string language = EMSessionBaseInfo.Language;
            hidcurrentuser.Value = EMSessionBaseInfo.CurrentUserID;
            hidGUID.Value = GUID;
            hidSourceID.Value = sourceID;
            //保存页面所使用的语言到界面上的一个隐藏域里，在设置按钮方法里边实例化传阅控件时传语言。
            TransferLanguage.Value = EMSessionBaseInfo.Language; 
            EMTransferReadServer transferRead = new EMTransferReadServer();
            // SetButton's returned markup is placed directly into divButton.
            divButton.InnerHtml = transferRead.SetButton(sourceID, GUID);
            FunctionEMGrid(GUID, sourceID);
            Translate(language);
            LoadRemindInfo();
        }
    }
    //生成传阅记录网格。
    private void FunctionEMGrid(string GUID, string sourceID)
    {
        TransferRead tr = new TransferRead(GUID, sourceID);
        // The grid size is fixed at 590 by 396, and the text uses the session language.
        EMGrid emGrid = tr.GetContractEMGrid(590, 396, EMSessionBaseInfo.Language);
        // ClientScript must be assigned before RegScrollJs and GetEMGridJs use it.
        emGrid.ClientScript = ClientScript;
        emGrid.RegScrollJs();
        // A new GUID key keeps this block from colliding with other registered script blocks.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), emGrid.GetEMGridJs(), true);
        div_FatherControl.Controls.Add(emGrid.FatherDiv);
    }

    #region 多语言翻译
    /// <summary>
    /// 多语言翻译
    /// </summary>
    private void Translate(string language)
    {
        // Used only as a throwaway title slot for the first label.
        string title = string.Empty;
        GetEMLanguageRef(573, ref transferRead, ref title);//业务传阅
        GetEMLanguageRef(102, ref add, ref addTitle);//添加
        GetEMLanguageRef(106, ref delete, ref deleteTitle);//删除
        GetEMLanguageRef(124, ref close, ref closeTitle);//关闭
    }
    #endregion
    #region 加载推送信息
    /// <summary>
    /// 加载推送信息
    /// </summary>
    private void LoadRemindInfo()
    {
        EMLanguageRemindInfo jsonInfo = new EMLanguageRemindInfo();
        string remind = "您确定删除该记录吗?";
        string noDeleteHead = "不允许删除该记录";
        string deleteSuccess = "删除成功";
        string deleteFaild = "删除失败";
        // The same variable is passed for both text and title, so the returned title text is what
        // remains.
        GetEMLanguageRef(600, ref remind, ref remind);
        GetEMLanguageRef(1607, ref noDeleteHead, ref noDeleteHead);
        jsonInfo.Add(600, remind);
        jsonInfo.Add(1607, noDeleteHead);
        // These two messages are added with their default text, without a lookup.
        jsonInfo.Add(213, deleteSuccess);
        jsonInfo.Add(506, deleteFaild);
        ClientScriptBlockRegister("remind_Info", jsonInfo.JsRemindInfo());
    }
    #endregion
}
