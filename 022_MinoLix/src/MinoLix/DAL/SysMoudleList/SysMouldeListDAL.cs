/*
 * Reads module metadata from SysModuleList and code-rule settings from EMSysModuleExtendConfig,
 * either for one function number or for all modules. GNID is a plain stored property that no
 * method here reads.
 */
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using System.Data.Common;
namespace MinoLix.DAL.SysMoudleList
{
    public class SysMouldeListDAL : MinoLix.DA.DAOBase
    {
        public SysMouldeListDAL()
        {
        }

        private int _gnid;
        public int GNID
        {
            get { return _gnid; }
            set { _gnid = value; }
        }

        /// <summary>
        /// 获取功能模块相应的数据表数据
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetSysModuleData(int funId)
        {
            // Returns an empty table when no module has that 功能编号; callers that index Rows[0],
            // such as ExtFieldRefresherDAL.GetFieldValue, throw in that case.
            string strSql = SqlUtil.GetSelSql("*","SysModuleList", "功能编号=@funId");

            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        /// <summary>
        /// 获取信息编码规则表
        /// </summary>
        /// <param name="funId"></param>
        /// <returns></returns>
        public DataSet GetAutoCodeRuleConfig(int funId)
        {
            string strSql = SqlUtil.GetSelSql("*", "EMSysModuleExtendConfig", "EMGNID=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(strSql, ParamList);
        }

        public DataSet GetAutoCodeRuleConfig()
        {
            // Without a where clause every configuration row is returned, and null is passed
            // because the query has no parameters.
            string strSql = SqlUtil.GetSelSql("*", "EMSysModuleExtendConfig");
            
            return DaoService.GetDBDataSet(strSql, null);
        }
    }
}
