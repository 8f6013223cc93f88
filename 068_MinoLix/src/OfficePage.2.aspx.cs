/*
 * Holds the controls and public values for a page that opens an Office document and has a
 * free-bookmark form. InitUI labels the submit button and the free-bookmark title from text ids
 * 524 and 9810071. InitJsVar emits the save, add and no-free-bookmark messages as script
 * variables.
 */
#region

using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using MinoLix;
using MinoLix.Language;

#endregion

/// <summary>
/// 打开Office文档页
/// </summary>
public partial class WebPage_FormatBookmark_OfficePage : EMSessionNotCheckUserPage
{
    public string URL = "";
    public int Height = 0;

    public int Width = 0;
    public string IsOnlyBrowse = "";

    protected HtmlInputHidden hidGNID;

    /// <summary>
    /// 初始化
    /// </summary>
    public void InitUI()
    {
        string name = "";
        string tooltips = "";

        GetEMLanguage(524, out name, out tooltips);
        // btnFreeBMSubmit is an HTML input button, so its caption goes into Value rather than
        // Text. The tooltip is written as the title attribute.
        btnFreeBMSubmit.Value = name;
        btnFreeBMSubmit.Attributes["title"] = tooltips;
        // The same name and tooltips locals are reused, so each control is set before the next
        // lookup replaces them.
        GetEMLanguage(9810071, out name, out tooltips);
        lblFillFreeTitle.Text = name;
        lblFillFreeTitle.Attributes["title"] = tooltips;

    }

    protected HtmlInputHidden HidGUID;
    protected HtmlInputHidden HidImgFieldName;
    protected HtmlInputHidden HidKeyVal;
    protected HtmlInputHidden hidOpenMode;
    protected HtmlInputHidden hidIsOnlyBrowse;
    protected HtmlInputHidden hidTemplateId;
    protected HtmlInputHidden hidSourceId;
    protected HtmlInputHidden hidHeight;
    protected HtmlInputHidden txtUserID;
    protected HtmlInputHidden hidWidth;
    protected Label lblFillFreeTitle;
    protected HtmlGenericControl Div2;
    protected HtmlGenericControl Div1;
    protected HtmlInputButton btnFreeBMSubmit;
    protected HtmlGenericControl div_freeBM;
    protected HtmlForm form1;

    public void InitJsVar()
    {
        MinoLix.Language.LanguageBase lb = new MinoLix.Language.LanguageBase();
        lb.Add(211, "保存成功！");
        lb.Add(9810068, "没有自由书签(1秒钟后关闭)");
        lb.Add(608, "添加成功！");
        RegisterLanguageVariableOperator rl_op = new RegisterLanguageVariableOperator(lb, UILanguageEntity, Language);
        // Registering under a new GUID key on each call keeps this block separate from the other
        // blocks registered with typeof(string).
        this.ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), rl_op.GetJsVarList());
    }

}
