/*
 * Builds a JavaScript snippet of localized UI captions. The constructor stores three things: a
 * LanguageBase of default captions keyed by integer ID, an entity set of UI language rows, and a
 * language name. It also gives the remind info object that same LanguageBase. GetJsVarList
 * replaces each default caption with the configured caption for the language, if one exists. It
 * then returns the script that the remind info object produces.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Mirono.DEO.Typed;
using System.Web.UI.WebControls;
using DevExpress.XtraCharts;
using MinoLix.DataBaseClient;
using MinoLix.Language;
using MinoLix.EMData;
using System.Web.SessionState;

public class RegisterLanguageVariableOperator
{
    protected EMLanguageRemindInfo LanguageRemind { get; set; }
    private EntitySet<MinoLix.EMData.EMUILanguage> _EMUILanguageConfig;
    private EntitySet<MinoLix.EMData.EMUILanguage> EMUILanguageConfig { get { return _EMUILanguageConfig; } set { _EMUILanguageConfig = value; } }

    private LanguageBase _langBase;
    private LanguageBase LangBase
    {
        get {
            return this._langBase;
        }
        set {
            this._langBase = value;
        }
    }

    private string _language;
    /// <summary>
    /// 语言.
    /// </summary>
    public string Language
    {
        get
        {
            return this._language;
        }
        set
        {
            this._language = value;
        }
    }

    protected string GetCaption(int Code,string DefaultValue)
    {
        // Falls back to DefaultValue if no config set is loaded, if no row has this ID, or if that
        // row's value in the current Language column is empty.
        if (EMUILanguageConfig != null && EMUILanguageConfig.FindFirst("ID", Code) != null && !string.IsNullOrEmpty(EMUILanguageConfig.FindFirst("ID", Code).GetValue(Language).ToString()))
        {
            return EMUILanguageConfig.FindFirst("ID", Code).GetValue(Language).ToString();
        }
        else
        {
            return DefaultValue;
        }
    }

    public RegisterLanguageVariableOperator(LanguageBase langBase, EntitySet<MinoLix.EMData.EMUILanguage> uiLanguage, string language)
    {
        this._langBase = langBase;
        this._EMUILanguageConfig = uiLanguage;
        this.LanguageRemind = new EMLanguageRemindInfo();
        this.LanguageRemind.Language = langBase;
        this.Language = language;
    }

    /// <summary>
    /// 获取js变量列表(常规)
    /// </summary>
    /// <returns></returns>
    public string GetJsVarList()
    {
        string jsScript = "";

        // The keys are copied into a list before any captions are written back, so the next loop
        // does not change the collection it is iterating over.
        List<int> removeList = new List<int>();
        foreach (int id in LangBase.Keys)
        {
            removeList.Add(id);
        }

        foreach (int key in removeList)
        {
            string caption = GetCaption(key, LangBase[key]);
            // This writes into the LanguageBase that the constructor handed to LanguageRemind, so
            // each default caption is replaced by its looked-up caption.
            LanguageRemind.Language[key] = caption;
        }

        jsScript = LanguageRemind.JsRemindInfo();

        return jsScript;
    }
}
