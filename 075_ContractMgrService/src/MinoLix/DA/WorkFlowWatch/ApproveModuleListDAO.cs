/*
 * Reads the approval form module list: enabled data-entry modules with a non-empty data view name,
 * paired with their menu names and ordered by menu name, then function number.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using System.Runtime.CompilerServices;

namespace MinoLix.DA.WorkFlowWatch
{
    public class ApproveModuleListDAO : DAOBase
    {
        #region 审批单模块
        /// <summary>
        /// 获得审批单模块列表,按菜单名称、功能编号正序
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet GetApproveModuleList()
        {
            // The WHERE conditions on b drop menus with no matching module, so this left join
            // returns only matched rows.
            string tskSql = " select a.菜单名称,b.功能编号,b.功能名称 from EMsysMenuList a left join" + 
            " SysModuleList b on a.菜单名称=b.菜单名称 where b.执行模式='录入数据' and " +
            "b.数据视图名称<>'' and b.启用=1 order by a.菜单名称,b.功能编号";
            return this.DaoService.GetDBDataSet(CommandType.Text, tskSql, null);
        }
        #endregion
    }
}
