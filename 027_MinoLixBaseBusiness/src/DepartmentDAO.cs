/*
 * Reads department rows (部门编号, 部门名称, 上级部门编号) whose 在编标志 is 1, ordered by 部门名称, and returns them as
 * DataSets. Each method builds its SELECT with SqlUtil.GetSelSql and runs it through
 * DataAccess.GetDBDataSet. The inherited ParamList is shared, so it is cleared before parameters
 * are added.
 */
using System.Data;
using System.Data.Common;
using System.Transactions;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using DA = MinoLix.DA;

namespace MinoLix.BaseBusiness
{
    public class DepartmentDAO : DA.DAOBase
    {
        public DataSet GetDepartmentById(string departmentID)
        {
            string strSql = "";
            DataSet ds = new DataSet();
            strSql = SqlUtil.GetSelSql("部门编号, 部门名称,上级部门编号", "部门表","部门编号=@DepartmentID and 在编标志=1", "部门名称");
            ParamList.Clear();
            ParamList.Add("@DepartmentID", departmentID);
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }
        public DataSet GetDepartmentList()
        {
            string strSql = "";
            DataSet ds = new DataSet();
            strSql = SqlUtil.GetSelSql("部门编号, 部门名称,上级部门编号", "部门表", " 在编标志=1", "部门名称");
            // This query has no placeholders, so null is passed instead of ParamList.
            ds = DataAccess.GetDBDataSet(strSql, null);
            return ds;
        }
        /// <summary>独立部门
        /// 独立部门
        /// </summary>
        public DataSet GetIndependenceDepartmentList()
        {
            string strSql = "";
            DataSet ds = new DataSet();
            strSql = SqlUtil.GetSelSql("部门编号, 部门名称,上级部门编号", "部门表", " 在编标志=1 and 是否独立组织=@IsIndependent", "部门名称");
            ParamList.Clear();
            // The independence flag is bound as the string "True", not as a boolean.
            ParamList.Add("@IsIndependent", "True");
            ds = DataAccess.GetDBDataSet(strSql, ParamList);
            return ds;
        }
    }
}
