/*
 * Picks and loads the search panel for a module from the searchMode parameter. The
 * single-condition mode loads a select panel fed with the view schema from the coding-rule
 * service. The time-type mode loads a time search panel. Both of these return early. Any other
 * mode loads the multi-condition panel for the module's input function, if the module has one.
 * That panel is added only when the search XML yields rows, and its height goes into a hidden
 * field.
 */
using DevExpress.Web.ASPxTreeList;
using MinoLix.EMData;
using MinoLix.EMGeneral;
using MinoLix.Util.Xml;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.HtmlControls;


public partial class WebPage_DController_ExecSingleSearchAndMoreSearch : EMSessionPage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        string searchMode = XmlParam.GetParamValue("searchMode");
        this.txtSearchMode.Value = searchMode;
        int intHeight = 0;
        this.txtGUID.Value = GUID;
        this.txtFunCode.Value = EMModuleInfo.FunCode.ToString();
        EMDataCache.EMClientDataCache clientEmDataCache = new EMDataCache.EMClientDataCache();
        clientEmDataCache.DataCacheContainer = this.Application;
        UserControl ctrSearch;

        // The mode values are compared as exact strings. Any other value, including an empty one,
        // falls through to the multi-condition panel.
        if (searchMode == "单条件查询模式")
        {
            this.SingleSearch.Visible = true;

            //从编码规则xml中获取可以单条件查询的视图模式
            MinoLix.CommonService.CalnoTro commonSvc = new MinoLix.CommonService.CalnoTro();
            string strQueryCompileRuleXml, strErrInfo;
            commonSvc.GetViewSchemaXml(EMModuleInfo.FunCode, out strQueryCompileRuleXml, out strErrInfo);

            //动态加载单条件查询的用户控件
            ctrSearch = (UserControl)this.LoadControl("../UserControls/EMSelectSearchPanel.ascx");
            ((EMSelectSearchPanel)ctrSearch).ViewName = EMModuleInfo.ViewName;
            ((EMSelectSearchPanel)ctrSearch).Language = EMSessionBaseInfo.Language;
            ((EMSelectSearchPanel)ctrSearch).FunCode = EMModuleInfo.FunCode;
            ((EMSelectSearchPanel)ctrSearch).ViewSchemaXml = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(strQueryCompileRuleXml);
            SingleSearch.Controls.Add(ctrSearch);

            this.SearchTr.Visible = false;
            this.TrSingleSearch.Visible = true;
            // Returning here skips the height calculation, so txtSearchHeight is not set by this
            // method in this mode.
            return;
        }
        else if (searchMode == "时间类型查询模式")
        {
            //动态加载时间类型查询的用户控件
            ctrSearch = (UserControl)this.LoadControl("../UserControls/TimeSearch.ascx");
            ((TMDSearchPanel)ctrSearch).ViewName = EMModuleInfo.ViewName;
            ((TMDSearchPanel)ctrSearch).FunCode = EMModuleInfo.FunCode;
            ((TMDSearchPanel)ctrSearch).OlderGUID = this.GUID;
            this.div_MoreSearch.Visible = true;
            div_MoreSearch.Controls.Add(ctrSearch);
            return;
        }
        else
        {
            TrSingleSearch.Visible = false;
            SingleSearch.Visible = false;
        }

        EMGetDataServer objGetData = new EMGetDataServer();

        int count = 0;

        // Search conditions are read for the input function when the cached module record names
        // one greater than zero. Otherwise the current function code is used.
        int funcodeInput = this.EMModuleInfo.FunCode;
        MinoLix.EMData.SysModuleList funInfo = clientEmDataCache.SysModuleList.FindFirst("FunctionID", funcodeInput);
        if (funInfo != null && funInfo.InputFunctionID > 0)
        {
            funcodeInput = funInfo.InputFunctionID;
        }

        string moreSearchXml, m_ErrInfo;
        objGetData.GetMoreSearchXml(funcodeInput, EMSessionBaseInfo.CurrentUserID, out moreSearchXml, out  m_ErrInfo);

        if (!string.IsNullOrEmpty(moreSearchXml))
        {

            DataSet mySearchDataSet = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(moreSearchXml);
            if (mySearchDataSet.Tables.Count > 0)
            {
                // Conditions are laid out three per line, so the line count rounds up. For
                // example, 7 rows give 7/3 = 2, plus 1 for the remainder, which makes 3 lines or
                // 90 pixels.
                count = mySearchDataSet.Tables[0].Rows.Count / 3 + ((mySearchDataSet.Tables[0].Rows.Count % 3) > 0 ? 1 : 0);
                intHeight += count * 30;
            }
            // Hides the panel area when the XML parses but gives no tables or no rows.
            if (count == 0)
            {
                this.div_MoreSearch.Visible = false;
            }
        }

        if (intHeight > 0)
        {
            // Adds 30 pixels to any non-zero height: 3 lines give 90 + 30 = 120. With no
            // conditions the stored height is "0".
            this.txtSearchHeight.Value = (intHeight + 30).ToString();
        }
        else
        {
            this.txtSearchHeight.Value = "0";
        }

        ctrSearch = (UserControl)this.LoadControl("../UserControls/MoreSearch.ascx");
        ((EMSoft_UserWebControls_MoreSearch)ctrSearch).Language = EMSessionBaseInfo.Language;
        ((EMSoft_UserWebControls_MoreSearch)ctrSearch).UserCode = EMSessionBaseInfo.CurrentUserID;
        ((EMSoft_UserWebControls_MoreSearch)ctrSearch).FunCode = funcodeInput;

        // The control is always loaded, but it is added only when at least one line of conditions
        // exists.
        if (count > 0)
        {
            div_MoreSearch.Controls.Add(ctrSearch);
        }

    }
}
