/*
 * Holds the localized labels and the signature list for the Office editing page. LoadLanguageInfo
 * replaces the default Chinese texts through numbered language keys and registers three keys for
 * client script. LoadSecSign fills the signature dropdown with the current user's signatures whose
 * UseFlag is 1. When there are none, it replaces the signature area with a message. strOpenType
 * must be set before LoadSecSign runs, because it chooses between the editing and browse branches.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using MinoLix.CommonService;
using MinoLix.Util;
using MinoLix.Util.Xml;
using System.Data.SqlClient;
using MinoLix.UpLoadFile.BL;
using MinoLix.UpLoadFile;
using RemObjects.SDK.Types;
using System.Web.Profile;

using MinoLix.Javascript;
using EntityClass.Sign;


public partial class EMSoft_OtherModule_Office_OfficePage : EMSessionPage, IRequiresSessionState
{
    #region 变量
    #region Page types
    public string URL = "";
    public string strOpenType = "";
    public string IsOnlyBrowse = "";
    public string strDocName = "";
    public string strIsReadonly = "";
    public string strCantOpen = "不能装载文档控件。请在检查浏 览器的选项中检查浏览器的安全设置。";
    public string strTitle = "Office编辑页面";
    public string strHistory = "历史版本";
    public string strDoc1Name = "文件名称";
    public string strSave = "保存";
    public string strClose = "关闭";
    public string strRemind = "";
    /// <summary>
    /// strGn1 to strGn7 label the revision commands: reject, accept, hide marks, show marks, stop
    /// marking, keep marks and create a clean copy. strGn7 has no language key below and keeps its
    /// default.
    /// </summary>
    public string strGn1 = "拒绝修订";
    public string strGn2 = "接受修订";
    public string strGn3 = "隐藏痕迹";
    public string strGn4 = "显示痕迹";
    public string strGn5 = "取消留痕";
    public string strGn6 = "保留痕迹";
    public string strGn7 = "生成清洁版";
    public string strsignalert = "不能在该类型文档中使用安全签名印章!";
    public string strIsSave = "";
    public string strIsPrint = "";
    public string strFieldVal = "";
    public string strTableName = "";
    public string strImageField = "";
    public string notedit = "您并没有做任何修改";
    public string notLoading = "还未载入文档";
    #endregion
    #endregion

    /// <summary>
    /// 加载语言属性
    /// </summary>
    private void LoadLanguageInfo()
    {
        string temp = "";
        GetEMLanguageRef(1603, ref strRemind, ref strRemind);
        GetEMLanguageRef(187001, ref strTitle, ref strTitle);
        GetEMLanguageRef(722, ref strHistory, ref strHistory);
        GetEMLanguageRef(846, ref strDoc1Name, ref strDoc1Name);
        // strSave and strClose take only the first ref; the second goes to temp.
        GetEMLanguageRef(101, ref strSave, ref temp);
        GetEMLanguageRef(124, ref strClose, ref temp);
        GetEMLanguageRef(187002, ref strGn1, ref strGn1);
        GetEMLanguageRef(187003, ref strGn2, ref strGn2);
        GetEMLanguageRef(187004, ref strGn3, ref strGn3);
        GetEMLanguageRef(187005, ref strGn4, ref strGn4);
        GetEMLanguageRef(187006, ref strGn5, ref strGn5);
        GetEMLanguageRef(187007, ref strGn6, ref strGn6);
        GetEMLanguageRef(187008, ref strCantOpen, ref strCantOpen);
        GetEMLanguageRef(9810061, ref strsignalert, ref strsignalert);
        GetEMLanguageRef(187009, ref notedit, ref notedit);
        GetEMLanguageRef(9810062, ref notLoading, ref notLoading);
        MinoLix.Language.LanguageBase lb = new MinoLix.Language.LanguageBase();
        // These three keys are registered for client script; 9810063 has no matching field on this
        // page.
        lb.Add(187009, "您并没有做任何修改");
        lb.Add(9810062, "还未载入文档！");
        lb.Add(9810063, "您没有做任何修改！");
        RegisterLanguageVariableOperator parage = new RegisterLanguageVariableOperator(lb, this.UILanguageEntity, this.Language);
        // A fresh GUID key means each call registers a new block rather than being skipped as a
        // duplicate.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), parage.GetJsVarList());
    }

    /// <summary>
    /// 加载签名
    /// </summary>
    private void LoadSecSign()
    {
        // The comparison is exact, so "browseBadge" and any other value take the editing branch.
        // Only "Browse" clears the signature area.
        if (this.strOpenType != "Browse")
        {
            SignBll w = new SignBll();
            DataSet dsSignList = w.GetSignList(EMSessionBaseInfo.CurrentUserID);
            // The DataTable filter keeps only rows whose UseFlag is 1.
            DataRow[] arrUseFlag = dsSignList.Tables[0].Select("UseFlag=1");
            if (arrUseFlag.Length > 0)
            {
                foreach (DataRow drSign in arrUseFlag)
                {
                    // The visible text is SignName and the value is SignID, so the selected item
                    // carries the signature's ID.
                    ListItem li = new ListItem();
                    li.Text = drSign["SignName"].ToString();
                    li.Value = drSign["SignID"].ToString();
                    ddl_SignList.Items.Add(li);
                }
            }
            else
            {
                //没有签章的话就设置不能添加
                string txt = "您还没有适用的电子签章!";
                // The default text "您还没有适用的电子签章!" (no usable e-signature yet) is passed through
                // language key 9810060.
                GetEMLanguageRef(9810060, ref txt, ref txt);
                divSecSign.InnerHtml = txt;
                if (this.strOpenType == "browseBadge")
                {
                    // In badge-browsing mode with no signatures, both add buttons are also hidden.
                    cmdAddData.Visible = false;
                    cmd_AddTiaoKuan.Visible = false;
                }
            }
        }
        else
        {
            //只读状态下清除添加印章功能
            divSecSign.InnerHtml = "";
        }
    }


    #region 控件加载生成
    #endregion
}
