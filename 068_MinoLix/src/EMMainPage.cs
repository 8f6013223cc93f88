/*
 * Builds one XML payload for a user's main page. GetModuleListAndPopedom pulls ten result sets
 * from business and service objects, several keyed by userId. It passes the first table of each to
 * AddTable, which copies the table under a fixed name into one new DataSet. That DataSet is then
 * serialized back to XML for the caller.
 */
using MinoLix.Util.Xml;
using System;
using System.Linq;
using System.Web;

using System.ServiceModel;
using System.ServiceModel.Activation;
using MinoLix.MainPage;
using System.Data;
using MinoLix.CommonService;
using MinoLix.NavGroup;

[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class EMMainPage : IEMMainPage
{
    public string GetModuleListAndPopedom(string userId)
    {
        DataSet dsModule = new SysModuleListBiz().GetSysModuleListData();

        NavGroupBll ngb = new NavGroupBll();
        DataSet dsSysMenuList = ngb.GetCurrentMenuListDataSet();
        DataSet dsGroupNavTree = ngb.GetNavGroupDataSet();
        DataSet dsModuleGroupConfig = ngb.GetCurrentGroupDataSet();
        DataSet dsShortcutConfig = new EMShortcutFunConfigBiz().GetShortcutData(userId);
        DataSet dsPopedom = new EMPopedomBiz().GetPopedomData(userId);
        String strError;
        String strmsg;
        // The admin module list comes back as XML in the first out argument, which is then parsed
        // into a DataSet; the online-user and post lookups below follow the same pattern.
        new EMMainPageService().GetAdminModuleList(out strError, out strmsg);
        DataSet dsAdminModuleList = DSXmlConvertor.GetDSFromXml(strError);//管理中心模块列表

        DataSet dsLoginedEmpInfo = new EMUserLoginInfoBLL().GetEmpData(userId);
        MinoLix.MainPage.EMMainPageService ss = new EMMainPageService();
        String strError2;
        String strmsg2;
        ss.GetAllLoginUsers(out strError2, out strmsg2);
        DataSet dsOnlineUsers = DSXmlConvertor.GetDSFromXml(strError2);
        //岗位
        strError = "";
        // The employee table needs at least one row, because the post number is read from its
        // first row.
        object objPostId = dsLoginedEmpInfo.Tables[0].Rows[0]["岗位编号"];
        // A database null gives an empty post id; otherwise only the text before the first comma
        // is kept, so "12,15" yields "12".
        string strPostId = objPostId == System.DBNull.Value ? "" : objPostId.ToString().Split(',').Length == 0 ? "" : objPostId.ToString().Split(',')[0]/*单岗位*/;
        new CalnoTro().GetViewDataXml(127, strPostId, out strError, out strmsg);
        DataSet dsPostInfo = DSXmlConvertor.GetDSFromXml(strError);

        DataSet unionDs = new DataSet();
        AddTable(unionDs, dsSysMenuList.Tables[0], "SysMenuList");
        AddTable(unionDs, dsModule.Tables[0], "SysModuleList");
        AddTable(unionDs, dsGroupNavTree.Tables[0], "EMsysModuleGroup");
        AddTable(unionDs, dsModuleGroupConfig.Tables[0], "EMModuleGroupConfig");
        AddTable(unionDs, dsShortcutConfig.Tables[0], "EMShortcutFunAndAddConfig");
        AddTable(unionDs, dsPopedom.Tables[0], "PopedomOperate");
        AddTable(unionDs, dsAdminModuleList.Tables[0], "EMAdminModuleList");
        AddTable(unionDs, dsLoginedEmpInfo.Tables[0], "员工表");
        AddTable(unionDs, dsOnlineUsers.Tables[0], "在线员工表");
        AddTable(unionDs, dsPostInfo.Tables[0], "岗位表");
        return DSXmlConvertor.GetXmlFromDS(unionDs);
    }

    /// <summary>
    /// Each source table is copied instead of added as is, because a DataTable that already belongs
    /// to one DataSet cannot be added to a second one.
    /// </summary>
    public bool AddTable(DataSet ds, DataTable dt, string tabName)
    {
        bool isSuccess = false;
        // A null table adds nothing to ds.
        if (dt == null)
        {
            isSuccess = false;
        }
        else
        {
            // Clone copies the columns and constraints but no rows, so the loop below fills the
            // copy row by row.
            DataTable dtCopy = dt.Clone();
            // Renaming before the add keeps the ten tables apart in the combined set, whose table
            // names must be unique.
            dtCopy.TableName = tabName;

            foreach (DataRow sourceRow in dt.Rows)
            {
                DataRow row = dtCopy.NewRow();
                foreach (DataColumn col in dt.Columns)
                {
                    if (sourceRow.Table.Columns.Contains(col.ColumnName))
                    {
                        row[col.ColumnName] = sourceRow[col.ColumnName];
                    }
                }
                dtCopy.Rows.Add(row);
            }
            ds.Tables.Add(dtCopy);
        }
        return isSuccess;
    }
}
