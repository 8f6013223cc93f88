/*
 * Prepares the page for submitting a new circulation. On the first load it stores the page GUID
 * and source ID in hidden fields and records the current user. It then translates the labels and
 * registers a client-side table of validation and result messages under the key remind_Info.
 */
using System;
using MinoLix.Language;
using MinoLix.TransferRead;

public partial class AlviNo_OtherModule_BussinessCooperation_OtherCooperation_TransferRead_EditTransferReadPage : EMSessionPage
{
    public string sourceID;
    public string execMode;
    public string addTransferRead = "提交传阅";
    public string readerID = "传阅人";
    public string transferReadSubject = "传阅主题";
    public string save = "保存";
    public string saveTitle;
    public string close = "关闭";
    public string closeTitle;
    public string currentUser;
    public string succse = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Read on every request; the hidden fields below are filled only on the first load.
        sourceID = XmlParam.GetParamValue("sourceID");
        if (!Page.IsPostBack)
        {
            hidGUID.Value = GUID;
            hidSourceID.Value = sourceID;
            // Set only on the first load, so currentUser is null during a postback.
            currentUser = EMSessionBaseInfo.CurrentUserID;
            string language = EMSessionBaseInfo.Language;
            Translate(language);
            LoadRemindInfo();
        }
    }
    #region 多语言翻译
    /// <summary>
    /// 多语言翻译
    /// </summary>
    private void Translate(string language)
    {
        // Shared throwaway title slot for the three labels that have no title field.
        string title = string.Empty;
        GetEMLanguageRef(587, ref addTransferRead, ref title);
        GetEMLanguageRef(588, ref readerID, ref title);
        GetEMLanguageRef(589, ref transferReadSubject, ref title);
        GetEMLanguageRef(101, ref save, ref saveTitle);
        GetEMLanguageRef(124, ref close, ref closeTitle);
        // succse receives the text for message 211; LoadRemindInfo looks up the same ID again into
        // its own local.
        GetEMLanguageRef(211, ref succse, ref succse);
    }
    #endregion
    #region 加载推送消息
    /// <summary>
    /// 加载推送消息
    /// </summary>
    private void LoadRemindInfo()
    {
        EMLanguageRemindInfo jsonInfo = new EMLanguageRemindInfo();
        string callFail = "提交失败?";
        string haveText = "输入长度超出范围";
        string noTtitle = "主题不能为空！";
        string noReader = "请选择传阅人!";
        string success = "保存成功";
        // Added with its default text, without a lookup.
        string moveyourself = "你不能传阅给自己或责任人！";

        GetEMLanguageRef(862, ref callFail, ref callFail);
        GetEMLanguageRef(1427, ref haveText, ref haveText);
        GetEMLanguageRef(791, ref noTtitle, ref noTtitle);
        GetEMLanguageRef(947, ref noReader, ref noReader);
        GetEMLanguageRef(211, ref success, ref success);
        jsonInfo.Add(862, callFail);
        jsonInfo.Add(1427, haveText);
        jsonInfo.Add(791, noTtitle);
        jsonInfo.Add(947, noReader);
        jsonInfo.Add(211, success);
        jsonInfo.Add(1910, moveyourself);
        ClientScriptBlockRegister("remind_Info", jsonInfo.JsRemindInfo());
    }
    #endregion
}
