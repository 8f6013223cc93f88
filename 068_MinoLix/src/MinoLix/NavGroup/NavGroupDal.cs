using System.Data;
using MinoLix.DA;
using MinoLix.MainPage;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace MinoLix.NavGroup
{
    /// <summary>
    /// 导航组DAL: the function groups (EMsysModuleGroup), their menus (EMsysMenuList) and the functions under each
    /// menu (EMModuleGroupConfig, with the module's number, name and ShowInNav from SysModuleList).
    /// </summary>
    public class NavGroupDal : DAOBase
    {
        private const string GroupFunctionSql = "select b.GroupID, b.菜单名称, c.功能编号, c.功能名称, c.ShowInNav, a.EMSort"
            + " from EMModuleGroupConfig a inner join EMsysMenuList b on a.MenuName = b.菜单名称"
            + " inner join SysModuleList c on a.FunId = c.功能编号";

        /// <summary>
        /// 获取导航组列表
        /// </summary>
        public DataSet GetNavGroupDataSet()
        {
            this.ParamList.Clear();
            return this.DataAccess.GetDBDataSet(SqlUtil.GetSelSql("*", "EMsysModuleGroup", "", "序号"), this.ParamList);
        }

        /// <summary>
        /// 获取当前组内所有菜单列表
        /// </summary>
        public DataSet GetCurrentGroupDataSet(string groupname)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@GroupID", groupname);
            return this.DataAccess.GetDBDataSet(GroupFunctionSql + " where b.GroupID = @GroupID order by b.序号, a.EMSort", this.ParamList);
        }

        /// <summary>
        /// 获取所有组的菜单列表
        /// </summary>
        public DataSet GetCurrentGroupDataSet()
        {
            this.ParamList.Clear();
            return this.DataAccess.GetDBDataSet(GroupFunctionSql + " order by b.序号, a.EMSort", this.ParamList);
        }

        /// <summary>
        /// 获取当前导航菜单列表
        /// </summary>
        public DataSet GetCurrentMenuListDataSet()
        {
            this.ParamList.Clear();
            return this.DataAccess.GetDBDataSet(SqlUtil.GetSelSql("*", "EMsysMenuList", "", "序号"), this.ParamList);
        }

        /// <summary>
        /// 获取所有EMAdmin模块列表 (through the application server)
        /// </summary>
        public DataSet GetEMAdminModuleListDataSet()
        {
            string dataXml, errMsg;
            new EMMainPageService().GetAdminModuleList(out dataXml, out errMsg);
            return DSXmlConvertor.GetDSFromXml(dataXml);
        }
    }
}
