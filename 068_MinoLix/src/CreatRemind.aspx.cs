/*
 * Code-behind for the page that creates a reminder. On load it copies the function code, user ID,
 * the keyFieldValue parameter and the session GUID into hidden fields for client script. It then
 * fills the four public text fields through GetEMLanguageRef and registers three message strings
 * as script variables.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.EMData;

public partial class WebPage_Remind_CreatRemind : EMSessionPage
{
    //页面初始化
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.hidFunCode.Value = this.EMModuleInfo.FunCode.ToString();
        this.hidUserId.Value = this.UserID;
        this.hidKeyFieldValue.Value = this.XmlParam.GetParamValue("keyFieldValue");
        this.hidGUID.Value = this.GUID;
        Translate();
    }
    //翻译
    private void Translate()
    {
        // The same field is passed as both ref arguments, so any text the call writes lands in
        // that one field.
        GetEMLanguageRef(1208, ref strPersons, ref strPersons);
        GetEMLanguageRef(524, ref strSubmit, ref strSubmit);
        GetEMLanguageRef(124, ref strClose, ref strClose);
        GetEMLanguageRef(321, ref strContent, ref strContent);
        MinoLix.Language.LanguageBase languageBase = new MinoLix.Language.LanguageBase();
        // Each entry pairs a language ID with the Chinese text given here;
        // RegisterLanguageVariableOperator turns the list into script variables in the page's
        // language.
        languageBase.Add(863, "提交成功!");
        languageBase.Add(1199, "请选择被提醒人");
        languageBase.Add(1201, "请输入要提醒的内容");
        RegisterLanguageVariableOperator registerJSstr = new RegisterLanguageVariableOperator(languageBase, this.UILanguageEntity, this.Language);
        // A fresh GUID is used as the script key, so the block never clashes with another
        // registered block.
        this.ClientScript.RegisterClientScriptBlock(typeof(string), System.Guid.NewGuid().ToString(), registerJSstr.GetJsVarList());
    }
    public string strPersons;
    public string strContent;
    public string strSubmit;
    public string strClose;
}
