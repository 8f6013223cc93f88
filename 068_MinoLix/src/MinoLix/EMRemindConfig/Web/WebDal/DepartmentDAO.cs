/*
 * Reads rows (number, name and parent number) from the department table as DataSets through the
 * inherited DataAccess, always filtered to a flag column equal to 1 and ordered by name. One
 * method returns a single department, one returns all of them, and one returns only those marked
 * independent. The queries that take parameters reuse the shared ParamList and clear it first.
 */
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;

namespace MinoLix.EMRemindConfig.Web.WebDal
{
    /// <summary>
	/// DepartmentDAO 的摘要说明。
	/// </summary>
    public class DepartmentDAO : DAOBase
   {     

        public DataSet GetDepartmentById(string departmentID)
        {
            DataSet ds = new DataSet();
            // A null or empty ID falls back to the full list, so the caller gets every department
            // instead of an empty set.
            if (string.IsNullOrEmpty(departmentID))
            {
                ds = GetDepartmentList();
            }
            else
            {
                string selStrSql = "";

                selStrSql = SqlUtil.GetSelSql("部门编号, 部门名称,上级部门编号", "部门表",
                    "部门编号=@DepartmentID and 在编标志=1", "部门名称");


                // ParamList is shared on the base object, so it is cleared before adding to drop
                // parameters left over from an earlier query.
                this.ParamList.Clear();
                this.ParamList.Add("@DepartmentID", departmentID);
                ds = base.DataAccess.GetDBDataSet(selStrSql, this.ParamList);
            }
            return ds;

        }

        public DataSet GetDepartmentList()
        {
            string selStrSql = "";

            DataSet ds = new DataSet();
            selStrSql = SqlUtil.GetSelSql("部门编号, 部门名称,上级部门编号", "部门表",
                " 在编标志=1", "部门名称");
            
                
            // This query takes no parameters, so it leaves ParamList unchanged.
            ds = base.DataAccess.GetDBDataSet(selStrSql);
            return ds;
        }

        //获取独立部门

        public DataSet GetIndependenceDepartmentList()
        {
            string selStrSql = "";

            DataSet ds = new DataSet();
            selStrSql = SqlUtil.GetSelSql("部门编号, 部门名称,上级部门编号", "部门表",
                " 在编标志=1 and 是否独立组织=@IsIndependent", "部门名称");

            this.ParamList.Clear();
            // The independence flag is passed as the string "True", not as a boolean.
            this.ParamList.Add("@IsIndependent", "True");
            ds = base.DataAccess.GetDBDataSet(selStrSql, this.ParamList);
            return ds;
        }
    }
}
