/*
 * Renders the grid calculation configuration for the current module. After localizing the page
 * texts, Page_Load points a client data cache at Application state and hands its module list and
 * view-find configuration to a GridCalculateConfig builder, whose HTML fills DivContent. The
 * builder also receives HidConfigState, and when that comes back as "true" the create text
 * switches to the re-create text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ContractMgrService.ROService.FunModuleDefaultFieldConfigService;
using System.Resources;
using System.Web.Services;
public partial class ContractSoftWare_Config_GridCalculateConfig : EMSessionPage
{
    #region 声明变量
    /// <summary>
    /// Created anew in each Page_Load, with the Application object as its data container.
    /// </summary>
    private EMDataCache.EMClientDataCache EMCDC = null;
    public string ConfigGridCalc = "配置网格运算";
    public string CreateConfig = "创建配置";
    public string Save = "保存";
    public string FieldTitle = "字段标题";
    public string CalcType = "运算类型";
    #endregion
    #region 初始化标题
    public void InitalTit()
    {
        GetEMLanguage(134, out ConfigGridCalc, out ConfigGridCalc);
        GetEMLanguage(201, out CreateConfig, out CreateConfig);
        GetEMLanguage(101, out Save, out Save);
        GetEMLanguage(196, out FieldTitle, out FieldTitle);
        GetEMLanguage(200, out CalcType, out CalcType);
        tdTitle.InnerText = ConfigGridCalc;
    }
    #endregion


    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        InitalTit();
        EMCDC = new EMDataCache.EMClientDataCache();
        EMCDC.DataCacheContainer = this.Application;

        GridCalculateConfig gcc = new GridCalculateConfig();
        gcc.UILanguageEntity = this.UILanguageEntity;
        gcc.SysModuleListConfig = EMCDC.SysModuleList;
        gcc.SysBaseViewFindConfigSet = EMCDC.SysBaseViewFindConfig;
        gcc.Language = Language;
        this.DivContent.InnerHtml = gcc.ToGridCalculate(EMModuleInfo.FunCode, EMSessionBaseInfo.CurrentUserID, HidConfigState);
        // InitalTit has already run, so this fixed text overrides the localized CreateConfig.
        if (HidConfigState.Value == "true") {
            this.CreateConfig = "重新创建配置";
        }

        this.txtFunCode.Value = EMModuleInfo.FunCode.ToString();//获取当前模块的功能编码。
        this.txtGUID.Value = GUID;//保存当前Page的GUID
    }
}
