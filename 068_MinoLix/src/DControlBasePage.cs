/*
 * Gives session pages a shared load step and a builder for the grid's right-click menu.
 * LoadContextMenuList finds the user's permission row for EMModuleInfo.FunCode and chooses menu
 * items from the module's execute mode and that row's flags. It gets each label from
 * EMLanguageManage by a numeric id and appends the finished menu to the given div. Each item binds
 * onclick to a client-side script function, so those functions must exist in the page's script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.EMData;
using MinoLix.Util.Str;
using MinoLix.LoginLogic;
using Mirono.DEO.Typed;

/// <summary>
/// 实现了数据自动校验接口的页面
/// </summary>
public class DControlBasePage : EMSessionPage
{
    /// <summary>
    /// 页面加载事件
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs the inherited session page load before anything else on this page.
        base.Page_Load(sender, e);
        EMDataVindicator vindicator = new EMDataVindicator();
    }
    /// <summary>
    /// 自动加载弹出菜单
    /// </summary>
    /// <param name="IsFreeGridCol">是否自由列表（已固定变化）</param>
    public void LoadContextMenuList(EntitySet<PopedomOperate> Popedom, HtmlGenericControl oDiv, bool IsFreeGridCol, SysModuleList ModuleList, string sLanguage, EntitySet<EMUILanguage> LanguageEntitySet)
    {
        EMLanguageManage lan = new EMLanguageManage(sLanguage, LanguageEntitySet);
        string vExecMode = ModuleList.ExecuteMode;
        EmContextMenu contextMenu = new EmContextMenu("gridcontextMenu");
        PopedomOperate Popedomdata = Popedom.FindFirst("FunctionID", EMModuleInfo.FunCode);
        string mUText = "";
        // Collaborative mode offers only browse, whatever the permission row says. Statistics
        // mode, or a missing permission row, gets no data items, only refresh and the grid items
        // below.
        if (vExecMode == "协同功能")
        {
            mUText = "浏览"; lan.getLanguage(105, out mUText, out mUText);
            contextMenu.addSubMenu("browse", mUText, "onclick", "cmd_BrowseData()", false);
        }
        else if (vExecMode != "统计数据" && Popedomdata != null)
        {
            // Data items appear unless the module has input function id 0 and also runs as
            // management centre. Function code 548 keeps only browse among them.
            if ((ModuleList.InputFunctionID != 0) || (ModuleList.ExecuteMode != "管理中心"))
            {
                if (EMModuleInfo.FunCode != 548)
                {
                    // Each item is added only when its flag is true. The label shown is whatever
                    // getLanguage writes into mUText for that id.
                    if (Popedomdata.Add == true) { mUText = "增加"; lan.getLanguage(102, out mUText, out mUText); contextMenu.addSubMenu("add", mUText, "add", "onclick", "cmd_AddData()", false); }
                    if (Popedomdata.Modify == true) { mUText = "修改"; lan.getLanguage(104, out mUText, out mUText); contextMenu.addSubMenu("edit", mUText, "edit", "onclick", "cmd_ModifyData()", false); }
                    if (Popedomdata.Complement == true) { mUText = "补充"; lan.getLanguage(122, out mUText, out mUText); contextMenu.addSubMenu("supply", mUText, "edit", "onclick", "cmd_SupplyData()", false); }
                }
                if (Popedomdata.Browse == true) { mUText = "浏览"; lan.getLanguage(105, out mUText, out mUText); contextMenu.addSubMenu("browse", mUText, "browse", "onclick", "cmd_BrowseData()", false); }
                if (EMModuleInfo.FunCode != 548)
                {
                    if (Popedomdata.Delete == true) { mUText = "删除"; lan.getLanguage(106, out mUText, out mUText); contextMenu.addSubMenu("delete", mUText, "delete", "onclick", "cmd_DeleteData()", false); }
                }
            }
        }

        // Refresh is added in every case, so the menu always has at least one item.
        mUText = "刷新"; lan.getLanguage(109, out mUText, out mUText); contextMenu.addSubMenu("refurbish", mUText, "refurbish", "onclick", "RefurbishMainData()", false);
        // Free-column grids also get layout save and layout delete items, plus a filter-clear item
        // whose label is a fixed string rather than a language lookup.
        if (IsFreeGridCol)
        {
            mUText = "定格"; lan.getLanguage(1002602, out mUText, out mUText); contextMenu.addSubMenu("dg", mUText, "dg", "onclick", "cmd_gridOutLoay('save')", false);
            mUText = "取消定格"; lan.getLanguage(1002603, out mUText, out mUText); contextMenu.addSubMenu("deldg", mUText, "onclick", "cmd_gridOutLoay('del')", false);
            contextMenu.addSubMenu("取消过滤", "取消过滤", "", "onclick", "ClearDevMfilter()", false);
        }
        oDiv.Controls.Add(contextMenu.creatMenu());
    }
}
