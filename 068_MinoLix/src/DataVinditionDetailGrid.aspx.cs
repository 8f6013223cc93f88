/*
 * Shows the detail grid of the current module. Page_Load copies context values into hidden fields
 * for client script and re-saves the stored search condition with PopedomLevel set to "A" under a
 * fresh GUID. It redirects to the error page when the module or, on the first request, the user's
 * permission entry is missing, and builds the button bar and context menu from that permission
 * entry. BindGridData runs on every request to configure, bind and size the grid. It then hides
 * columns listed in the master and detail field-access configs for the user's post. Grid callbacks
 * save the client layout and resize the grid when columns are grouped.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.EMData;

using DevExpress.Web;
using Mirono.DEO.Typed;

public partial class WebPage_DController_DataVinditionDetailGrid : EMSessionPage
{
    int iPageH;//页面高度
    private EMDataCache.EMClientDataCache clientCache;
    /// <summary>
    /// The cache object is created here, but its container is assigned only in Page_Load, so it is
    /// usable from then on.
    /// </summary>
    public WebPage_DController_DataVinditionDetailGrid()
    {
        
        clientCache = new EMDataCache.EMClientDataCache();
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        int iFunCode = EMModuleInfo.FunCode;

        clientCache.DataCacheContainer = Application;

        string strOperatorType = XmlParam.GetParamValue("OperatorType");
        // int.Parse throws when MainGNID is absent or not numeric, even outside SuzerainConfig
        // mode.
        int MainGNID = int.Parse(XmlParam.GetParamValue("MainGNID"));
        txtOperatorType.Value = strOperatorType;
        iPageH = base.PageHeight;

        string strUserCode = UserID;
        txtUserCode.Value = strUserCode;
        string strLanguage = Language;
        txtLanguage.Value = strLanguage;
        txtFunCode.Value = EMModuleInfo.FunCode.ToString();

        txtKeyFieldName.Value = EMModuleInfo.KeyField;

        string strGUIDVal = GUID;

        MinoLix.CommonService.CalnoTro objService = new MinoLix.CommonService.CalnoTro();
        string searchcondition;
        string selectfilidlist;
        objService.GetSearchCondition(strGUIDVal, out searchcondition, out selectfilidlist);

        //修改检索条件，为了详细视图的人可以读到
        if (!string.IsNullOrEmpty(searchcondition))
        {
            // The condition is re-saved under a new GUID with PopedomLevel "A", leaving the stored
            // original untouched. Every later consumer, including txtGUID and the grid, gets the
            // new GUID. An empty condition keeps the page GUID.
            System.Xml.XmlDocument searchxmldoc = MinoLix.Util.Xml.XmlOperator.Load(searchcondition);
            MinoLix.Util.Xml.XmlOperator.ModifyNodeText(searchxmldoc, "PopedomLevel", "A");
            Guid myguid = System.Guid.NewGuid();
            string guid = myguid.ToString();
            MinoLix.EMGeneral.DBInsert objdbinsert = new MinoLix.EMGeneral.DBInsert();
            objdbinsert.SaveSearchConditionXml(guid, searchxmldoc.InnerXml);
            strGUIDVal = guid;
        }

        txtGUID.Value = strGUIDVal;

        string SessionID = EMSessionID;
        MinoLix.EMData.SysModuleList module = clientCache.SysModuleList.FindFirst("FunctionID", iFunCode);
        if (module == null)
        {
            Response.Redirect(strErrPageUrl);
            return;
        }
        if (!Page.IsPostBack)
        {
            int _funcode = iFunCode;
            // In SuzerainConfig mode, permissions are checked against MainGNID instead of the
            // page's own module code.
            if (strOperatorType == "SuzerainConfig")
            {
                _funcode = MainGNID;
            }
            EntitySet<PopedomOperate> setPopedom = new EntitySet<PopedomOperate>(new EMPopedomBiz().GetPopedomData(EMSessionBaseInfo.CurrentUserID, _funcode));
            PopedomOperate popedom1 = setPopedom.FindFirst("FunctionID", _funcode);
            if (popedom1 == null)
            {
                Response.Redirect(strErrPageUrl);
                return;
            }


            EMDController controller = new EMDController();

            //处理按钮条控件
            div_button.InnerHtml = controller.CreateDetailButton(strLanguage, UILanguageEntity, popedom1, module);

            //处理上下文菜单控件
            controller.LoadDetailContextMenuList(setPopedom, div_contextMenu, true, module, strLanguage, UILanguageEntity, EMModuleInfo.FunCode);
        }

        // This runs on postbacks and callbacks too, while the button bar and context menu are
        // built only on the first request.
        BindGridData(iFunCode, module, strUserCode, SessionXml, strGUIDVal);

    }

    /// <summary>
    /// 根据条件绑定Grid数据
    /// </summary>
    private void BindGridData(int iFunCode, SysModuleList module, string strUserID, System.Xml.XmlDocument ConditionXml, string sGUID)
    {
        IDCGridView _DCGridView = new MinoLix.GridView.DCGridViewImpl();
        _DCGridView.Grid = detailgrid;
        _DCGridView.iFunCode = iFunCode;
        _DCGridView.KeyFieldName = module.KeyFieldName;
        _DCGridView.ClientCache = clientCache;
        _DCGridView.sUserID = strUserID;
        _DCGridView.Language = Language;

        _DCGridView.ViewName = module.DataViewName;
        _DCGridView.ConditionXml = ConditionXml;
        _DCGridView.CurrentPage = -100;
        _DCGridView.SearchGUID = sGUID;

        _DCGridView.SetGridPageSize(EMSessionBaseInfo.SessionID);
        try
        {
            // A business rule failure is sent to the client as the cptxtRemindInfo property with
            // quotes removed, and counting continues. Any other exception propagates.
            _DCGridView.BindGridData();
        }
        catch (EMBusinessRuleException ex)
        {
            detailgrid.JSProperties["cptxtRemindInfo"] = ex.Message.Replace("'", "").Replace("\"", "");
        }
        _DCGridView.GridViewCount(iFunCode, iFunCode, strUserID);

        if (!Page.IsPostBack)
        {
            _DCGridView.GridCaption();
            _DCGridView.SetGridViewLayout();
            // The footer takes 20 more pixels. With PageHeight 600 the scroll height is 502
            // without a footer and 482 with one.
            if (!detailgrid.Settings.ShowFooter)
            {
                detailgrid.Settings.VerticalScrollableHeight = iPageH - 88 - 10;
            }
            else
            {
                detailgrid.Settings.VerticalScrollableHeight = iPageH - 88 - 30;
            }
            string langtext = "拖放列标题到这个区域以进行分组显示与统计";
            // The default caption is passed by reference for entry 323, and whatever text is left
            // in it becomes the group panel caption.
            GetEMLanguageRef(323, ref langtext, ref langtext);
            detailgrid.SettingsText.GroupPanel = langtext;
            detailgrid.SettingsText.EmptyDataRow = @"没有您要显示的数据";
        }
        EntitySet<EMSysMasterFieldAccessLimitConfig> set = clientCache.EMSysMasterFieldAccessLimitConfig;
        if (set != null)
        {
            // The lookup is keyed by the user's post, read from application state, together with
            // the module code.
            EMSysMasterFieldAccessLimitConfig item = set.FindFirst(new string[] { "PostID", "EMGNID" }, new object[] { Application["Post_" + EMSessionBaseInfo.CurrentUserID].ToString(), iFunCode });
            if (item != null)
            {
                // NoVisibleFieldList is comma-separated; for example, "A,B" hides columns A and B.
                // Any error hiding a name, such as one with no matching column, is ignored, so the
                // remaining names are still processed.
                string[] noLimit = string.IsNullOrEmpty(item.NoVisibleFieldList) ? null : item.NoVisibleFieldList.Split(',');
                if (noLimit != null)
                {
                    foreach (string s in noLimit)
                    {
                        try
                        {
                            detailgrid.Columns[s].Visible = false;
                        }
                        catch { }
                    }
                }
            }
        }


        //从新字段级访问控制配置中读取需要控制的列
        EntitySet<EMSysDetailFieldAccessLimitConfig> set2 = clientCache.EMSysDetailFieldAccessLimitConfig;
        if (set2 != null)
        {
            // The same hiding rule applies to the detail config, matched on DetailTableGNID
            // instead of EMGNID.
            EMSysDetailFieldAccessLimitConfig item = set2.FindFirst(new string[] { "PostID", "DetailTableGNID" },
                new object[] { Application["Post_" + EMSessionBaseInfo.CurrentUserID].ToString(), iFunCode });
            if (item != null)
            {
                string[] noLimit = string.IsNullOrEmpty(item.NoVisibleFieldList) ? null : item.NoVisibleFieldList.Split(',');
                if (noLimit != null)
                {
                    foreach (string s in noLimit)
                    {
                        try
                        {
                            detailgrid.Columns[s].Visible = false;
                        }
                        catch { }
                    }
                }
            }
        }

    }

    protected void ASPxGridView1_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
    {
        // The grid's current client layout is stored per user and module, so it can be restored
        // later.
        string newLayOut = detailgrid.SaveClientLayout();
        EMWebGridLayoutConfig handler = new EMWebGridLayoutConfig();
        handler.SaveWebGridLayout(EMSessionBaseInfo.CurrentUserID, EMModuleInfo.FunCode, newLayOut, WebGridType.DevGrid);
    }
    protected void ASPxGridView1_BeforeGetCallbackResult(object sender, EventArgs e)
    {
        // While grouped, the scroll height is the page height minus 129; iPageH is set earlier in
        // the same request by Page_Load.
        if (detailgrid.GroupCount > 0)
        {
            detailgrid.Settings.VerticalScrollableHeight = iPageH - 129;
        }
    }

}
