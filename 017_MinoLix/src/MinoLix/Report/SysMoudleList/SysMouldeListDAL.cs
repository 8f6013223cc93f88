/*
 * Reads module configuration: the SysModuleList row and the EMSysModuleExtendConfig rows for a
 * function number, or every EMSysModuleExtendConfig row when no number is given.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.DalraNix;
using MinoLix.Util.Str;
namespace MinoLix.Report.SysMoudleList
{
    public class SysMouldeListDAL: FRDataAccessBase

    {
        private int _gnid;
        public int GNID
        {
            get { return _gnid; }
            set { _gnid = value; }
        }

        //获取菜单表的属性 
        public DataSet GetSysModuleData(int funId)
        { 
            string sql = SqlUtil .GetSelSql("*","SysModuleList","功能编号=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return dataAccess.GetDBDataSet(sql, ParamList);
        }
        //根据功能编号获取编码规则配置表
        public DataSet GetAutoCodeRuleConfig(int funId)
        {
            string sql = SqlUtil.GetSelSql("*", "EMSysModuleExtendConfig", "EMGNID=@funId");
            ParamList.Clear();
            ParamList.Add("@funId",funId);
            return dataAccess.GetDBDataSet(sql,ParamList);
        }
        //获取编码规则
        public DataSet GetAutoCodeRuleConfig()
        {
            // The parameterless overload adds no filter and passes null instead of ParamList, so
            // it does not depend on parameters left by earlier calls.
            string sql = SqlUtil.GetSelSql("*", "EMSysModuleExtendConfig");
            return dataAccess.GetDBDataSet(sql,null);
        }

    }
}
