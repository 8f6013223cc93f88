/*
 * Base page for the designer screens. On the first request only, it reads the function code,
 * localizes the page title and every caption field, and registers reminder texts for the client.
 * The caption fields start with Chinese defaults, and GetEMLanguageRef overwrites them in place,
 * so they hold localized text only after GetPageButtonCatpion has run. FunCode ends up as the
 * module's input function id when the module has one, otherwise as the module's own code.
 */
using EMDataCache;
using System;
using Mirono.DEO.Typed;
using MinoLix.Javascript;
using MinoLix.Language;
using MinoLix.EMData;


public class EMDesingBasePage : EMSessionPage
{
    #region 页面参数
    /// <summary>
    /// 功能代码
    /// </summary>
    private int _FunCode;
    public int FunCode
    {
        get { return _FunCode; }
        set { _FunCode = value; }
    }
    #endregion

    #region 页面对外公开变量
    public string TabTitle = "";
    public string TabContract = "";
    public string strTabXml = "";

    public string strLanguage = "";
    public int iPageNum;
    public string sFunCode = "";
    public string GUID = "";

    public string cmdDesignCaption = "设计";
    public string strcmdDesignTitle = "设计";
    public string cmdClearCaption = "清空";
    public string strcmdClearTitle = "清空";
    public string cmdSaveCaption = "保存";
    public string strcmdSaveTitle = "保存";
    public string cmdCirculateCaption = "运行";
    public string strcmdCirculateTitle = "运行";
    public string strcmdAddName = "增加控件";
    public string strcmdAddTitle = "增加控件";
    public string strcmdDQName = "对齐方式";
    public string strcmdDQTitle = "对齐方式";
    public string strAddPageTabName = "增加页签";
    public string strAddPageTabCaption = "增加页签";
    public string strEditFieldName = "设置字段属性";
    public string strEditFieldCaption = "设置字段属性";
    #endregion

    #region 对象
    EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    private JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
    #endregion

    #region 生命周期事件

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Both bindings run on every request, postbacks included, and must come before the
        // SysModuleList read and any js.Alert below.
        clientCache.DataCacheContainer = Application;
        js.Initiator = Response;
        if (!this.Page.IsPostBack)
        {
            GUID = base.GUID;
            sFunCode = EMModuleInfo.FunCode.ToString();
            strLanguage = EMSessionBaseInfo.Language;
            // Seeded from the module's own code; it may be replaced further down.
            _FunCode = int.Parse(this.sFunCode);
            string strRef = "创建失败";
            // The same variable is passed for both ref arguments, so whatever is written back
            // lands in one message string.
            GetEMLanguageRef(1099, ref strRef, ref strRef);
            string TitleValue = "设计页面";
            GetEMLanguageRef(1573, ref TitleValue, ref TitleValue);
            this.Page.Title = TitleValue;

            EntitySet<SysModuleList> sysModuleList = clientCache.SysModuleList;
            // When the module list or the module is missing, the page alerts and returns early:
            // the title is already set, but the captions keep their defaults and no reminder
            // script is registered.
            if (sysModuleList == null)
            {
                js.Alert(strRef);
                return;
            }
            SysModuleList module = sysModuleList.FindFirst("FunctionID", int.Parse(sFunCode));
            if (module == null)
            {
                js.Alert(strRef);
                return;
            }
            // Zero means there is no input function. For FunctionID 500 with InputFunctionID 320,
            // FunCode becomes 320; with 0 it stays 500.
            if (module.InputFunctionID != 0)
            {
                 _FunCode = module.InputFunctionID;
            }
            this.GetPageButtonCatpion();
        }
    }
    #endregion

    /// <summary>
    /// 获取按钮语言版本，同时注册提示信息
    /// </summary>
    public void GetPageButtonCatpion()
    {
        // Each call pairs a language id with a caption field and its tooltip field, both updated
        // by ref.
        GetEMLanguageRef(143, ref cmdDesignCaption, ref strcmdDesignTitle);
        GetEMLanguageRef(144, ref cmdClearCaption, ref strcmdClearTitle);
        GetEMLanguageRef(101, ref cmdSaveCaption, ref strcmdSaveTitle);
        GetEMLanguageRef(145, ref cmdCirculateCaption, ref strcmdCirculateTitle);
        GetEMLanguageRef(653, ref strcmdAddName, ref strcmdAddTitle);
        GetEMLanguageRef(654, ref strcmdDQName, ref strcmdDQTitle);
        GetEMLanguageRef(1574, ref strAddPageTabName, ref strAddPageTabCaption);
        GetEMLanguageRef(1575, ref strEditFieldName, ref strEditFieldCaption);
        // The two confirmation texts are localized, stored under the same ids 1560 and 1562 used
        // to look them up, and emitted as one client script block keyed EMLanguageRemind.
        EMLanguageRemindInfo eler = new EMLanguageRemindInfo();
        string strRef = "此操作将会将原来进行的界面配置清空，是否继续？";
        string strRef1 = "要选择两个或两个以上的控件才能使用对齐！";
        GetEMLanguageRef(1560, ref strRef, ref strRef);
        GetEMLanguageRef(1562, ref strRef1, ref strRef1);
        eler.Add(1560, strRef);
        eler.Add(1562, strRef1);
        ClientScriptBlockRegister("EMLanguageRemind", eler.JsRemindInfo());

    }
}
