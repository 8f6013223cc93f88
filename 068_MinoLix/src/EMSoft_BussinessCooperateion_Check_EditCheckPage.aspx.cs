/*
 * Prepares the page for submitting a record for review. On the first request it replaces the
 * default Chinese captions with translated ones and registers client-side warning texts, such as
 * the messages for an empty reviewer or an empty note. sourceID and currentUser are read on every
 * request, but the captions are translated only when the page is not posting back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Language;
using MinoLix.Javascript;
using System.Data.SqlClient;


public partial class EMSoft_OtherModule_BussinessCooperateion_Check_EditCheckPage : EMSessionPage, System.Web.SessionState.IRequiresSessionState
{

    #region *页面控件声明*

    private AccessROServer linkRemObj;

    #endregion

    #region *页面参数声明*

    public string sourceID;
    public string execMode;
    public string submitCheck;
    public string checker;
    public string note; 
    public string save;
    public string saveTitle;
    public string close;
    public string closeTitle; 
    public string currentUser;

    #endregion

    /// <summary>
    /// Chinese defaults stay in the captions until Translate overwrites them. saveTitle and
    /// closeTitle start empty and are filled only as the second output of the save and close
    /// lookups.
    /// </summary>
    public EMSoft_OtherModule_BussinessCooperateion_Check_EditCheckPage()
    {
        linkRemObj = new AccessROServer();
        sourceID = "";
        execMode = "";

        submitCheck = ""; 
        checker = "审核人"; 
        note = "意见"; 
        save = "保存"; 
        saveTitle = "";
        close = "关闭"; 
        closeTitle = ""; 
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        sourceID = this.XmlParam.GetParamValue("sourceID");
        currentUser = this.EMSessionBaseInfo.CurrentUserID;
        string language = this.EMSessionBaseInfo.Language; 

        if (!this.Page.IsPostBack)
        {
            Translate(language);
            this.LoadRemindInfo();
        }
    }

    private void Translate(string language)
    {
        string temp = string.Empty;

        // temp takes the unused second output of the three caption-only lookups.
        GetEMLanguageRef(539, ref submitCheck, ref temp);
        GetEMLanguageRef(845, ref checker, ref temp);
        GetEMLanguageRef(537, ref note, ref temp);
        GetEMLanguageRef(101, ref save, ref saveTitle);
        GetEMLanguageRef(124, ref close, ref closeTitle);        
       }



    private void LoadRemindInfo()
    {
        EMLanguageRemindInfo info = new EMLanguageRemindInfo();

        string remindInfo1 = "不能提交给自己审核";
        string remindInfo2 = "审核人不能为空,请选择";
        string remindInfo3 = "说明不能为空";
        string remindInfo4 = "提交审核失败";

        GetEMLanguageRef(1071, ref remindInfo1, ref remindInfo1);
        GetEMLanguageRef(939, ref remindInfo2, ref remindInfo2);
        GetEMLanguageRef(1183, ref remindInfo3, ref remindInfo3);
        GetEMLanguageRef(944, ref remindInfo4, ref remindInfo4);

        // Each message is added under the same numeric key used to look it up, so client code can
        // find it by that number.
        info.Add(1071, remindInfo1);
        info.Add(939, remindInfo2);
        info.Add(1183, remindInfo3);
        info.Add(944, remindInfo4);

        this.ClientScriptBlockRegister("remind_Info1", info.JsRemindInfo());
    }

}
