/*
 * Builds the page that configures field properties for the current module's form. Page_Load first
 * refreshes the cached tab sheet UI controls in Application state. It then registers the client
 * message variables, translates the labels and copies the base page GUID into a hidden field. Next
 * it hands the cached display, input and tab sheet control sets to DesignFormInputUIControlConfig.
 * The property rows that come back for the module's function code are appended to two tables,
 * basic properties to FormInputPropTbl and the rest to DispPropTbl.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Common;
using System.Collections.Generic;
using MinoLix.Language;
using MilaVan;
using MinoLix.EMData;
using DevExpress.Web.ASPxTreeList;
using BusinessLogic.UI.Controls;

public partial class ContractSoftWare_Config_MainModuleDataVindicatePageConfig : EMSessionPage
{
    public string ConfigFieldProp = "配置字段属性";
    public string FieldCaptionNotNull = "字段标题不能为空,请填写!";
    public string SaveSuccess = "保存成功！";
    public string SaveFailure = "保存失败！";
    public string FieldName = "字段名称";
    public string FieldLanguageCapton = "字段标题";
    public string FieldShowTab = "显示页";
    public string IsReadOnly = "是否只读";
    public string FieldVisible = "字段可见";
    public string CaptionVisible = "标题可见";
    public string IsMustFill = "是否必填";
    public string Save = "保存";
    public string BaseInfo = "基本信息";
    public string ExtendInfo = "扩展信息";
    public string FieldType = "控件类型";

    /// <summary>
    /// 页面初始化时调用，初始化页面内基础语言资料
    /// </summary>
    private void InitalLanguage()
    {
        // Each call loads text for a code. The same field is given for both outputs because this
        // page keeps no separate titles.
        GetEMLanguage(139001, out  this.ConfigFieldProp, out  this.ConfigFieldProp);
        GetEMLanguage(139002, out  this.FieldCaptionNotNull, out  this.FieldCaptionNotNull);
        GetEMLanguage(211, out  this.SaveSuccess, out  this.SaveSuccess);
        GetEMLanguage(616, out  this.SaveFailure, out  this.SaveFailure);//保存失败
        GetEMLanguage(195, out  this.FieldName, out  this.FieldName); //字段名称
        GetEMLanguage(196, out  this.FieldLanguageCapton, out  this.FieldLanguageCapton);  //字段标题
        GetEMLanguage(930, out this.FieldShowTab, out this.FieldShowTab); //显示页
        GetEMLanguage(1600, out this.IsReadOnly, out this.IsReadOnly);
        GetEMLanguage(1611, out this.CaptionVisible, out this.CaptionVisible);
        GetEMLanguage(1601, out this.FieldVisible, out this.FieldVisible);
        GetEMLanguage(1602, out this.IsMustFill, out this.IsMustFill);
        GetEMLanguage(101, out  this.Save, out  this.Save);
        GetEMLanguage(1597, out this.BaseInfo, out this.BaseInfo);
        GetEMLanguage(1598, out this.ExtendInfo, out this.ExtendInfo);
        GetEMLanguage(1278, out this.FieldType, out this.FieldType);        
    }

    /// <summary>
    /// 定义前端JS变量中的语言值
    /// </summary>
    public void InitalJsLangVar()
    {
        // Only codes 139002 and 211 are exposed to client script, with Chinese defaults, for the
        // caption check and the save message.
        MinoLix.Language.LanguageBase lanBase = new MinoLix.Language.LanguageBase();
        lanBase.Add(139002, "字段标题不能为空,请填写！");
        lanBase.Add(211, "保存成功！");
        RegisterLanguageVariableOperator regLanOper = new RegisterLanguageVariableOperator(lanBase, this.UILanguageEntity, EMSessionBaseInfo.Language);
        string js = regLanOper.GetJsVarList();
        string keyValue = "RegistLanguage";
        if (!this.ClientScript.IsClientScriptBlockRegistered(keyValue))
        {
            this.ClientScript.RegisterClientScriptBlock(typeof(string), keyValue, js);
        }
    }

    
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // The refresh runs before any cache set is read, so the tab sheet set handed over below is
        // read after it.
        this.RefreshFormDetailGridUIControl(Application);
        // A separate cache client over the same Application container supplies the three UI
        // control sets below.
        EMDataCache.EMClientDataCache dataCacheClient = new EMDataCache.EMClientDataCache();
        dataCacheClient.DataCacheContainer = this.Application;//初始化数据缓冲容器
        InitalJsLangVar();
        InitalLanguage();
        
        #region 基础信息GUID值
        this.txtGUID.Value = GUID;
        #endregion

        #region 设置功能编号参数
        int funcCode = EMModuleInfo.FunCode;        
        #endregion

        #region 视图配置包含的字段属性    
        DesignFormInputUIControlConfig designFormInputUICtrCfgHelp = new DesignFormInputUIControlConfig();
        designFormInputUICtrCfgHelp.FormDispUIControlSet = dataCacheClient.FormDispUIControl;
        designFormInputUICtrCfgHelp.FormInputUIControlConfigSet = dataCacheClient.FormInputUIControl;
        designFormInputUICtrCfgHelp.FormTabSheetUIControlSet = dataCacheClient.FormTabSheetUIControl;
        designFormInputUICtrCfgHelp.Language = this.Language;

        // Both builders take the module's function code. A null list adds nothing; otherwise each
        // row is appended in the order it was returned.
        List<HtmlTableRow> basicFieldProp = designFormInputUICtrCfgHelp.ToBasicFiledProperty(funcCode);
        if (basicFieldProp != null)
        {
            foreach (HtmlTableRow htmlRow in basicFieldProp)
            {
                this.FormInputPropTbl.Rows.Add(htmlRow);
            }
        }

        List<HtmlTableRow> propertyRows = designFormInputUICtrCfgHelp.ToReamFiledProperty(funcCode);
        if (propertyRows != null)
        {
            foreach (HtmlTableRow htmlRow in propertyRows)
            {
                this.DispPropTbl.Rows.Add(htmlRow);
            }
        }
        #endregion
    }

    /// <summary>
    /// 刷新明细Grid动态创建缓冲
    /// </summary>
    /// <param name="appState"></param>
    private void RefreshFormDetailGridUIControl(HttpApplicationState appState)
    {
        // A short-lived cache client bound to the given application state refreshes only the
        // FormTabSheetUIControl set.
        EMDataCache.EMClientDataCache dataCacheClient = new EMDataCache.EMClientDataCache();
        dataCacheClient.DataCacheContainer = appState;//初始化数据缓冲容器        

        dataCacheClient.RefreshCache<FormTabSheetUIControl>();    
    }

}
