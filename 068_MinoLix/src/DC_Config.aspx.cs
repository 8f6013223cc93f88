/*
 * Builds the configuration menu for the current function module. The menu object gets the user,
 * function code and language settings, then receives the cached module record whose FunctionID
 * matches the function code. The control it returns is placed in a container sized to the page.
 */
using System;

public partial class WebPage_DController_DC_Config : EMSessionPage
{
    private DControlMenu configMenu = new DControlMenu();

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.PageHeight = this.PageHeight;
        this.PageWidth = this.PageWidth;

        this.configMenu.UserCode = base.UserID;
        this.configMenu.FunCode = this.EMModuleInfo.FunCode;
        this.configMenu.Language = this.Language;
        this.configMenu.UILanguageEntity = this.UILanguageEntity;
        
        EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
        dataCache.DataCacheContainer = base.Application;

        this.menuContainer.Style.Add("width", this.PageWidth.ToString());
        this.menuContainer.Style.Add("height", this.PageHeight.ToString());
        menuContainer.Controls.Add(this.configMenu.LoadConfigMenu(dataCache.SysModuleList.FindFirst("FunctionID", EMModuleInfo.FunCode), Request.Browser, base.Application, EMSessionBaseInfo.CurrentUserID));
    }
}
