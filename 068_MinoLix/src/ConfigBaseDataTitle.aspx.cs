/*
 * Builds a page for editing the display captions of one base data table. Page_Load reads the table
 * name, key field and language from the XML parameters and keeps the table and key field in page
 * controls. It inserts the caption editing markup produced by BaseData into a div. It then
 * localizes the button and caption texts and registers the success and failure messages as client
 * script variables.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;
using MinoLix.Language;


public partial class WebPage_BaseData_ConfigBaseDataTitle : EMSessionPage
{
    #region 参数定义

    public string strSave = "保存";
    public string strSaveTitle = "保存";
    public string strCaption = "配置字段标题";
    public string strCaptionTitle = "";
    public string strRemindInfo2 = "操作失败";
    public string strRemindInfo1 = "修改成功";
    public string StrScript = "";

    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string tableName = XmlParam.GetParamValue("TName");
        string KeyFieldName = XmlParam.GetParamValue("KeyFieldName");
        string Lang = XmlParam.GetParamValue("Lang");


        // Copies the parameters into page controls so they travel with the rendered page.
        TName.Value = tableName;
        KeyField.Value = KeyFieldName;

        BusinessPrimitive.BaseData BaseData = new BusinessPrimitive.BaseData(tableName, KeyFieldName, Lang);

        string content = BaseData.CreateCaptionContent();
        divContentcontrol.InnerHtml = content;
        SetTitleLanguage();
    }

    #region 设置标题语言

    private void SetTitleLanguage()
    {
        GetEMLanguageRef(101, ref strSave, ref strSaveTitle);
        GetEMLanguageRef(132, ref strCaption, ref strCaptionTitle);

        LanguageBase dictionary = new LanguageBase();
        dictionary.Add(214, strRemindInfo1);
        dictionary.Add(984, strRemindInfo2);

        RegisterLanguageVariableOperator variableOperator = new RegisterLanguageVariableOperator(dictionary, UILanguageEntity, Language);

        // A new GUID as the key keeps this block from being merged with any other registered
        // block.
        ClientScript.RegisterClientScriptBlock(typeof(string), Guid.NewGuid().ToString(), variableOperator.GetJsVarList());
    }
    #endregion
}
