/*
 * Reads extension settings from the database by function ID. Each method builds a parameterised
 * select on its own table and runs it through the inherited DataAccess with the shared ParamList,
 * which is cleared first so that earlier parameters do not carry over.
 */
using MinoLix.Util.Str;
using System.Data;
using System.Data.SqlClient;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;

namespace ModuleDataEventExtend
{
    /// <summary>
    /// 读取配置的扩展方法对象
    /// </summary>
    public class ReadEventExtendConfig : MinoLix.DA.DAOBase
    {
        /// <summary>
        /// 获取事件扩展配置
        /// </summary>
        /// <param name="funcID">功能ID</param>
        public DataSet GetEventExtendConfig(int funcID)
        {
            DataSet ds = null;
            string sql = SqlUtil.GetSelSql("*", "EMModuleDataEventExtendConfig", "EMGNID=@FuncID");
            ParamList.Clear();
            ParamList.Add("@FuncID",funcID);
            ds = DataAccess.GetDBDataSet(sql, ParamList);
            return ds;
        }

        /// <summary>
        /// 获取保存按钮测试配置
        /// </summary>
        /// <param name="funcID">功能ID</param>
        public DataSet GetTestConfig(string funcID)
        {
            DataSet ds = null;
            string sql = SqlUtil.GetSelSql("*", "EMModileSaveButtonConfig", "EMGNID=@FuncID");
            ParamList.Clear();
            // int.Parse throws on a null or non-numeric funcID instead of returning an empty
            // result.
            ParamList.Add("@FuncID", int.Parse(funcID));
            ds = DataAccess.GetDBDataSet(sql, ParamList);
            return ds;
        }



    }
}
