/*
 * A hand-off page run at login. It copies routing values from the query string into hidden fields,
 * calls DeleteSpecifyUserAllLockData for the current user and then DeleteEMSessionData, and shows
 * a loading message.
 */
using System;
using System.Web.UI.HtmlControls;

public partial class Contract_Main_TransmitLogin : EMSessionPage
{
    #region define

    protected HtmlInputHidden txtGUID;
    protected HtmlInputHidden txtTreeMode;
    protected HtmlInputHidden txtOpenFunMode;
    protected HtmlInputHidden txtGNID;
    protected HtmlInputHidden txtSourceID;
    protected HtmlInputHidden txtPageName;
    protected HtmlInputHidden txtExecMode;
    protected HtmlInputHidden txtOpenType;
    protected HtmlGenericControl div_loading;
    protected HtmlForm form1;

    #endregion

    #region initialization

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // The base Page_Load runs first, and its session values, GUID and CurrentUserID, are read
        // below.
        base.Page_Load(sender, e);

        this.txtGUID.Value = GUID;

        // A missing query key gives null, and that null is copied into the hidden field as it is.
        string TreeMode = Request.QueryString["TreeMode"];
        string OpenFunMode = Request.QueryString["OpenFunMode"];
        this.txtTreeMode.Value = TreeMode;
        this.txtOpenFunMode.Value = OpenFunMode;

        string GNID = Request.QueryString["GNID"];
        string SourceID = Request.QueryString["SourceID"];
        string PageName = Request.QueryString["PageName"];

        string ExecMode = Request.QueryString["ExecMode"];
        string OpenType = Request.QueryString["OpenType"];
        this.txtGNID.Value = GNID;
        this.txtSourceID.Value = SourceID;
        this.txtPageName.Value = PageName;
        this.txtExecMode.Value = ExecMode;
        this.txtOpenType.Value = OpenType;

        EMUserLoginInfoBLL userLogin = new EMUserLoginInfoBLL();
        // The per-user call comes before DeleteEMSessionData and uses the current user id taken
        // from the session.
        userLogin.DeleteSpecifyUserAllLockData(EMSessionBaseInfo.CurrentUserID);
        userLogin.DeleteEMSessionData();

        //用户提示信息
        string strMessage = "正在加载数据，请稍候......";
        // The default message is replaced by language id 9810051 when a translation is found.
        GetEMLanguageRef(9810051, ref strMessage, ref strMessage);
        div_loading.InnerText = strMessage;
    }

    #endregion
}
