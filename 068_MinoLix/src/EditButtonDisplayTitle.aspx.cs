/*
 * Fills the edit form for one UI language entry, showing its display and prompt titles in Chinese,
 * traditional Chinese and English. Page_Load takes the record ID from the XML parameters and loads
 * the matching entry into six text inputs. It then translates the form labels and buttons and
 * registers the update success and failure messages for client script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.EMData;
using MinoLix.Language;
using MinoLix.Util.Xml;

public partial class AlviNo_OtherModule_ConfigButtonDisplayTitle_EditButtonDisplayTitle : EMSessionPage
{
    public string titleText = "详细配置";
    public string chineseDisplayTitle = "中文显示标题";
    public string chinesePromptTitle = "中文提示标题";
    public string fantiDisplayTitle = "繁体显示标题";
    public string fantiPromptTitle = "繁体提示标题";
    public string englishDisplayTitle = "英文显示标题";
    public string englishPromptTitle = "英文提示标题";
    public string enterText = "确定";
    public string enterTitle = "确定";
    public string cancelText = "取消";
    public string cancelTitle = "取消";
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The ID is stored in the page's ID property and must be set before
        // InitializationControlValue runs, because that method converts it to the integer key.
        this.ID = XmlParam.GetParamValue("ID");
        InitializationControlValue();
        InitializationLanguage();
    }

    private void InitializationControlValue()
    {

        // FindFirst is given the ID column and value. The display titles go to the Dis inputs and
        // the _Title fields go to the Pro inputs.
        EMUILanguage emuiLanguage = UILanguageEntity.FindFirst("ID", Convert.ToInt32(this.ID));
        txtChiDisTitle.Value = emuiLanguage.Chinese;
        txtFanDisTitle.Value = emuiLanguage.FanTi;
        txtEngDisTitle.Value = emuiLanguage.English;
        txtChiProTitle.Value = emuiLanguage.Chinese_Title;
        txtFanProTitle.Value = emuiLanguage.FanTi_Title;
        txtEngProTitle.Value = emuiLanguage.English_Title;
        
    }

    protected void InitializationLanguage()
    {
        GetEMLanguageRef(794, ref titleText, ref titleText);
        GetEMLanguageRef(820, ref chineseDisplayTitle, ref chineseDisplayTitle);
        GetEMLanguageRef(823, ref chinesePromptTitle, ref chinesePromptTitle);
        GetEMLanguageRef(824, ref fantiDisplayTitle, ref fantiDisplayTitle);
        GetEMLanguageRef(825, ref fantiPromptTitle, ref fantiPromptTitle);
        GetEMLanguageRef(826, ref englishDisplayTitle, ref englishDisplayTitle);
        GetEMLanguageRef(827, ref englishPromptTitle, ref englishPromptTitle);
        // Unlike the labels above, the two buttons get separate caption and tooltip fields.
        GetEMLanguageRef(100, ref enterText, ref enterTitle);
        GetEMLanguageRef(155, ref cancelText, ref cancelTitle);

        LanguageBase dictionary = new LanguageBase();

        dictionary.Add(466,"更新成功");
        dictionary.Add(489, "配置失败");
        RegisterLanguageVariableOperator variableOperator = new RegisterLanguageVariableOperator(dictionary, UILanguageEntity, Language);
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), variableOperator.GetJsVarList());
    }
}
