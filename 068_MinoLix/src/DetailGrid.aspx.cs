/*
 * Shows the detail records of a function in a DevExpress ASPxGridView named detailgrid, with a
 * button bar, a context menu, saved layouts and Excel export. Page_Load checks the module and the
 * user's rights, then calls BindGridData on every request and switches each data column's header
 * filter to a checked list. BindGridData binds the data through DCGridViewImpl. On the first
 * request it also sets the caption, scroll height, texts and stored layout. It then hides the
 * columns listed in the access limits for the user's post. The grid callbacks save the client
 * layout and adjust the height when rows are grouped, and the export handler writes the master
 * rows to an XLS response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using MinoLix.GridView;
using System.Web.Configuration;
using System.Web.UI.WebControls.Expressions;
using MinoLix.EMData;
using MinoLix.Util.Xml;
using MinoLix.DBQuery;
using System.Xml;
using global::MinoLix.EMData;
using global::MinoLix.Util.Xml;
using global::MinoLix.DBQuery;
using Mirono.DEO.Typed;

public partial class WebPage_DController_DetailGrid : EMSessionPage
{
    EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
    private int iPageH; //页面高度

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        int iFunCode = EMModuleInfo.FunCode;

        clientCache.DataCacheContainer = Application;

        // Unlike the height used by the other detail page, the full page height is kept here; the
        // grid's scroll heights are derived from it further down.
        iPageH = this.PageHeight;

        string sUserID = UserID;
        txtUserCode.Value = sUserID;
        string language = Language;
        txtLanguage.Value = language;
        txtFunCode.Value = EMModuleInfo.FunCode.ToString();
        txtKeyFieldName.Value = EMModuleInfo.KeyField;
        string sGUID = GUID;
        txtGUID.Value = sGUID;
        EMSessionID = EMSessionID;


        MinoLix.EMData.SysModuleList module = clientCache.SysModuleList.FindFirst("FunctionID", iFunCode);
        if (module == null)
        {
            Response.Redirect(strErrPageUrl);
            return;
        }

        if (!Page.IsPostBack)
        {
            EntitySet<PopedomOperate> oPopeDom = new EntitySet<PopedomOperate>(new EMPopedomBiz().GetPopedomData(this.EMSessionBaseInfo.CurrentUserID, iFunCode));
            PopedomOperate currentUserPopedomOperate = oPopeDom.FindFirst("FunctionID", module.FunctionID);
            if (currentUserPopedomOperate == null)
            {
                Response.Redirect(strErrPageUrl);
                return;
            }

            EMDController oEMDController = new EMDController();
            div_button.InnerHtml = oEMDController.CreateDetailButton(language, this.UILanguageEntity, currentUserPopedomOperate, module);
            oEMDController.LoadDetailContextMenuList(oPopeDom, div_contextMenu, true, module, language, this.UILanguageEntity, EMModuleInfo.FunCode);
        }
        BindGridData(iFunCode, module, sUserID, this.SessionXml, sGUID);
        // This runs after binding, so the columns created during binding also get checked-list
        // header filters.
        foreach (GridViewDataColumn column in detailgrid.Columns)
        {
            column.Settings.HeaderFilterMode = HeaderFilterMode.CheckedList;
        }
    }

    private void BindGridData(int iFunCode,MinoLix.EMData.SysModuleList module, string strUserID, XmlDocument ConditionXml, string sGUID)
    {
        // The implementation binds straight into detailgrid, so Grid must be assigned before
        // BindGridData is called.
        IDCGridView oDCGridView = new MinoLix.GridView.DCGridViewImpl();
        oDCGridView.Grid = detailgrid;
        oDCGridView.iFunCode = iFunCode;
        oDCGridView.KeyFieldName = module.KeyFieldName;
        oDCGridView.ClientCache = clientCache;
        oDCGridView.sUserID = strUserID;
        oDCGridView.Language = Language;
        oDCGridView.ViewName = module.DataViewName;
        oDCGridView.ConditionXml = ConditionXml;
        oDCGridView.CurrentPage = -100;
        oDCGridView.SearchGUID = sGUID;
        // A page size of Int32.MaxValue puts every row on one pager page.
        detailgrid.SettingsPager.PageSize = Int32.MaxValue;
        try
        {
            oDCGridView.BindGridData();
        }
        catch (EMBusinessRuleException emex)
        {
            this.detailgrid.JSProperties["cptxtRemindInfo"] = emex.Message.Replace("'", "").Replace("\"", "");
        }

        oDCGridView.GridViewCount(iFunCode, iFunCode, strUserID);

        if (!Page.IsPostBack)
        {
            oDCGridView.GridCaption();
            // The footer takes extra room, so the scroll height shrinks: with a page height of
            // 800, it is 702 without a footer and 682 with one.
            if (!detailgrid.Settings.ShowFooter)
            {
                detailgrid.Settings.VerticalScrollableHeight = iPageH - 98;    //无分组或统计
            }
            else
            {
                detailgrid.Settings.VerticalScrollableHeight = iPageH - 118;   //有分组或统计
            }
            string groupPanelText = "拖放列标题到这个区域以进行分组显示与统计";
            // Entry 323 of the language table replaces the default group panel text when a
            // translation exists.
            this.GetEMLanguageRef(323, ref groupPanelText, ref groupPanelText);
            detailgrid.SettingsText.GroupPanel = groupPanelText;
            detailgrid.SettingsText.EmptyDataRow = "没有您要显示的数据";
            // The stored layout is applied after the caption, heights and texts have been set.
            oDCGridView.SetGridViewLayout();
        }
        //部门岗位
        {
            // These limits are applied on every request, so the hidden columns stay hidden after
            // postbacks.
            var x = clientCache.EMSysMasterFieldAccessLimitConfig;
            if (x != null)
            {
                var limiter = x.FindFirst(new string[] { "PostID", "EMGNID" }, new object[] { this.Application.Get("Post_" + this.EMSessionBaseInfo.CurrentUserID).ToString(), iFunCode });
                if (limiter != null)
                {
                    var noVisibleColumns = string.IsNullOrEmpty(limiter.NoVisibleFieldList) ? null : limiter.NoVisibleFieldList.Split(',');
                    if (noVisibleColumns != null)
                        foreach (var column in noVisibleColumns)
                        {
                            try { detailgrid.Columns[column].Visible = false; }
                            catch { }
                        }
                }
            }
        }
        //明细            
        {
            var x = clientCache.EMSysDetailFieldAccessLimitConfig;
            if (x != null)
            {
                var limiter = x.FindFirst(new string[] { "PostID", "DetailTableGNID" }, new object[] { this.Application.Get("Post_" + this.EMSessionBaseInfo.CurrentUserID).ToString(), iFunCode });
                if (limiter != null)
                {
                    var noVisibleColumns = string.IsNullOrEmpty(limiter.NoVisibleFieldList) ? null : limiter.NoVisibleFieldList.Split(',');
                    if (noVisibleColumns != null)
                        foreach (var column in noVisibleColumns)
                        {
                            try { detailgrid.Columns[column].Visible = false; }
                            catch { }
                        }
                }
            }
        }
    }

    /// <summary>
    /// 回调时保存配置信息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void ASPxGridView1_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
    {
        // The layout string is stored per user and function code as a DevGrid layout, so it can be
        // applied on later loads.
        string strLayoutConfig = detailgrid.SaveClientLayout();
        EMWebGridLayoutConfig gridLayoutConfig = new EMWebGridLayoutConfig();
        gridLayoutConfig.SaveWebGridLayout(this.EMSessionBaseInfo.CurrentUserID, this.EMModuleInfo.FunCode, strLayoutConfig, WebGridType.DevGrid);
    }

    protected void ASPxGridView1_BeforeGetCallbackResult(object sender, EventArgs e)
    {
        // Grouped rows take more room, so the height drops to the page height less 129; for
        // example, 800 gives 671. Page_Load has already set iPageH by the time this runs.
        if (detailgrid.GroupCount > 0)
        {
            detailgrid.Settings.VerticalScrollableHeight = iPageH - 129;
        }
    }
    protected void btnDetailExportExcel_Click(object sender, EventArgs e)
    {
        ASPxGridViewExporter exporter = new ASPxGridViewExporter();
        exporter.ID = "Exporter1";
        exporter.GridViewID = "detailgrid";
        // Detail rows and their template are switched off, so only the master rows are exported.
        detailgrid.SettingsDetail.ShowDetailRow = false;
        detailgrid.SettingsDetail.AllowOnlyOneMasterRowExpanded = false;
        detailgrid.Templates.DetailRow = null;
        detailgrid.SettingsDetail.ExportMode = GridViewDetailExportMode.None;
        exporter.DataBind();
        // The exporter finds the grid by the ID "detailgrid" and is added to the page's controls
        // before it writes the XLS file to the response.
        Page.Controls.Add(exporter);
        exporter.WriteXlsToResponse();
    }
}
