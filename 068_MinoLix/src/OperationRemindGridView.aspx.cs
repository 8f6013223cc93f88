/*
 * Code-behind for the operation reminder grid page. Page_Load reads the client height and width
 * from XmlParam and rebuilds the context menu with two translated items. It writes the function
 * ID, user ID and GUID to hidden fields, then calls BindGridData. BindGridData loads page 1 of the
 * module's view through DCGridViewImpl_EMGrid, translates the DataSet and passes it to WebEMGrid1,
 * sized from the client dimensions.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Profile;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Web.UI;
using MinoLix.EMData;
using MinoLix.DynamicEntity.EMDataSetBase;

public partial class WebPage_Remind_OperationRemindGridView : EMSessionPage
{
    private int clientHeight, clientWidth;
    /// <summary>
    /// Lookups through this cache depend on DataCacheContainer, which Page_Load sets to Application
    /// before the module lookup.
    /// </summary>
    private EMDataCache.EMClientDataCache clientCache;
    public WebPage_Remind_OperationRemindGridView()
    {
        clientCache = new EMDataCache.EMClientDataCache();
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        clientCache.DataCacheContainer = Application;
        string strGUID = this.GUID;
        string strLanguage = EMSessionBaseInfo.Language;
        string strUserCode = EMSessionBaseInfo.CurrentUserID;
        // int.Parse throws on a value that is not an integer, so both Height and Width must be
        // present and numeric for the page to load.
        clientHeight = int.Parse(XmlParam.GetParamValue("Height"));
        clientWidth = int.Parse(XmlParam.GetParamValue("Width"));

        if (!this.Page.IsPostBack)
        {
            // The key field is written only on the first request, and view state keeps it across
            // postbacks.
            txtKeyField.Value = this.EMModuleInfo.KeyField;
        }
        // The menu is added anew on every request, postbacks included, because view state does not
        // restore a control added in code.
        EmContextMenu cexportMenu = new EmContextMenu("ExportMenu1");
        string sExcelText = "定格";
        // sExcelText starts as the fixed Chinese label, and GetEMLanguageRef may replace it with
        // the text for language ID 1002602. The fixed label stays the item's first argument, and
        // the translated text is its second.
        GetEMLanguageRef(1002602, ref sExcelText, ref sExcelText);
        cexportMenu.addSubMenu("定格", sExcelText, "dg", "onclick", "cmd_gridOutLoay('save')", false);
        // The variable is reset to the second fixed label so the second lookup does not start from
        // the first item's translated text.
        sExcelText = "取消定格";
        GetEMLanguageRef(1002603, ref sExcelText, ref sExcelText);
        cexportMenu.addSubMenu("取消定格", sExcelText, "qxdg", "onclick", "cmd_gridOutLoay('del')", false);
        this.divContextmenu.Controls.Add(cexportMenu.creatMenu());
        int funcode = EMModuleInfo.FunCode;
        this.hidFunID.Value = funcode.ToString();
        this.hidUserID.Value = strUserCode;
        this.txtGUID.Value = this.GUID;
        MinoLix.EMData.SysModuleList module = this.clientCache.SysModuleList.FindFirst("FunctionID", funcode);
        // The session XML is passed as the search condition, so the grid shows the rows that match
        // the session's current search.
        BindGridData(funcode, module, strUserCode, this.SessionXml, strGUID);
    }

    /// <summary>
    /// 绑定缓存中获取到的数据
    /// </summary>
    /// <param name="iFunCode">功能编号</param>
    /// <param name="module">功能信息</param>
    /// <param name="strUserID">用户编号</param>
    /// <param name="ConditionXml">搜索条件</param>
    /// <param name="sGUID">搜索id</param>

    private void BindGridData(int iFunCode, MinoLix.EMData.SysModuleList module, string strUserID, XmlDocument ConditionXml, string sGUID)
    {
        EMWebGridLayoutConfig WebGridLayoutCls = new EMWebGridLayoutConfig();
        // The layout is looked up per user and function code for the EMGrid grid type.
        WebGridLayoutCls.GetWebGridLayout(strUserID, iFunCode.ToString(), WebGridType.EMGrid);
        DCGridViewImpl_EMGrid view = new DCGridViewImpl_EMGrid();
        view.iFunCode = this.EMModuleInfo.FunCode;
        view.KeyFieldName = this.EMModuleInfo.KeyField;
        view.PageCache = this.Cache;
        view.sUserID = this.UserID;
        view.ViewName = this.EMModuleInfo.ViewName;
        view.ConditionXml = ConditionXml;
        view.SearchGUID = this.GUID;
        int pageCount = 1;
        // Only page 1 is fetched here. pageCount is filled by GetGridData and then handed to the
        // grid for paging.
        DataSet ds = view.GetGridData(1, out pageCount);
        WebEMGrid1.GridWidth = this.clientWidth;
        // 30 pixels of the client height are held back from the grid; for example, a height of 600
        // gives a grid of 570.
        WebEMGrid1.GridHeight = this.clientHeight - 30;
        WebEMGrid1.PageCount = pageCount;
        WebEMGrid1.EMGridID = "MainGrid";
        WebEMGrid1.ClientInstanceName = "MainGrid";
        TranslateDataSet translateDS = new TranslateDataSet(ds, view.iFunCode, this.Language, this.Application);
        // TranslateBaseView returns the DataSet translated for the page language, and that
        // translated set is what the grid binds to.
        WebEMGrid1.EMGridDataSet = translateDS.TranslateBaseView();
        WebEMGrid1.ClientScript = this.ClientScript;
        WebEMGrid1.KeyFieldName = this.EMModuleInfo.KeyField;
    }
}
