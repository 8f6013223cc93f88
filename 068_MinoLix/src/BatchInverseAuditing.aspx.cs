/*
 * Backs a page that sets a batch of records back to the unaudited state and offers exports of the
 * data before and after that step. Page_Load runs the base page load, stores the module function
 * code, then calls Translate. Translate passes each caption field by ref to GetEMLanguageRef
 * together with a language id, so the Chinese defaults below can be replaced by the session
 * language. It then registers a script block of language variables for the client-side messages.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using MinoLix.Util.DS;

public partial class WebPage_BatchInverseAuditing_BatchInverseAuditing : EMSessionPage
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Function code of the current module as text; it is refreshed on every load from
    /// EMModuleInfo.FunCode.
    /// </summary>
    public string FunCode;
    /// <summary>
    /// Each caption starts as Chinese text and stays that way unless GetEMLanguageRef in Translate
    /// overwrites it through the ref arguments.
    /// </summary>
    public string strPageOneRemindPanel = "浏览需要反审核的数据";
    public string strExportAdutingBefore = "导出反审核前数据";
    public string strInverseAduting = "批量反审核";
    public string strExportAdutingAfter = "导出反审核后数据";
    public string strDescription1 = "批量反审核说明：";
    public string strDescription2 = "1、功能说明：设置批量数据为未审核状态。在此页面，您可以查看、导出移交前、后的数据。";
    public string strDescription3 = "2、注意事项：数据来源为调用该窗口所在的页面，数据筛选在调用页面进行。";
    public string strDescription4 = "3、操作方法：确认反审核数据后，点击批量反审核按钮，提示成功则反审核完成。";
    public string strClose = "关闭";

    /// <summary>
    /// 初始化，绑定初始化参数
    /// </summary>
    /// <param name="sender">对象</param>
    /// <param name="e">事件参数</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The base load runs first so that EMModuleInfo and the language settings are in place
        // before they are read here and in Translate.
        base.Page_Load(sender, e);
        FunCode = EMModuleInfo.FunCode.ToString();
        Translate();
    }

    void Translate()
    {
        GetEMLanguageRef(109006, ref strPageOneRemindPanel, ref strPageOneRemindPanel);
        GetEMLanguageRef(109007, ref strExportAdutingBefore, ref strExportAdutingBefore);
        GetEMLanguageRef(140, ref strInverseAduting, ref strInverseAduting);
        GetEMLanguageRef(109008, ref strExportAdutingAfter, ref strExportAdutingAfter);
        GetEMLanguageRef(109019, ref strDescription1, ref strDescription1);
        GetEMLanguageRef(109020, ref strDescription2, ref strDescription2);
        GetEMLanguageRef(109021, ref strDescription3, ref strDescription3);
        GetEMLanguageRef(109022, ref strDescription4, ref strDescription4);
        GetEMLanguageRef(124, ref strClose, ref strClose);

        /* JS多语言*/
        MinoLix.Language.LanguageBase Base = new MinoLix.Language.LanguageBase();
        // These entries pair an id with a Chinese default for the confirm, success, failure,
        // export and browse texts used by client script, not by server controls.
        Base.Add(109005, "确定进行批量反审核?");
        Base.Add(1083, "批量反审核成功！");
        Base.Add(1084, "批量反审核失败！");
        Base.Add(120, "导出文件");
        Base.Add(105, "数据浏览");
        RegisterLanguageVariableOperator LanguageJs = new RegisterLanguageVariableOperator(Base, UILanguageEntity, Language);
        // A fresh GUID is used as the key because RegisterClientScriptBlock skips a block whose
        // type and key were already registered; a unique key means this block is always emitted.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), LanguageJs.GetJsVarList());

    }
}
