/*
 * Business-layer front for navigation groups: each method creates a new NavGroupDal and returns
 * its DataSet unchanged. The class therefore holds no state, and any permission filtering or error
 * handling is done by the DAL. GetCurrentGroupDataSet has two overloads, one taking a group name
 * and one without.
 */
using System.Data;

namespace MinoLix.NavGroup
{
    /// <summary>
    /// 导航组BLL
    /// </summary>
    public class NavGroupBll
    {
        public NavGroupBll()
        { }

        /// <summary>
        /// 获取导航组列表
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetNavGroupDataSet()
        {
            return new NavGroupDal().GetNavGroupDataSet();
        }

        /// <summary>
        /// 获取当前组内所有菜单列表
        /// </summary>
        /// <param name="groupname"></param>
        /// <returns></returns>
        public DataSet GetCurrentGroupDataSet(string groupname)
        {
            // The group name is passed on as given; no null or empty check happens at this layer.
            return new NavGroupDal().GetCurrentGroupDataSet(groupname);
        }

        /// <summary>
        /// 获取当前组内所有菜单列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetCurrentGroupDataSet()
        {
            return new NavGroupDal().GetCurrentGroupDataSet();
        }

        /// <summary>
        /// 获取当前导航菜单列表
        /// </summary>
        /// <returns></returns>
        public DataSet GetCurrentMenuListDataSet()
        {
            return new NavGroupDal().GetCurrentMenuListDataSet();
        }

        /// <summary>
        /// 获取所有EMAdmin模块列表，当前用户取权限内的模块
        /// </summary>
        /// <returns></returns>
        public DataSet GetEMAdminModuleListDataSet()
        {
            return new NavGroupDal().GetEMAdminModuleListDataSet();
        }

    }
}
