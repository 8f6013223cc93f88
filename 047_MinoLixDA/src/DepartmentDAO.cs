/*
 * Reads department data from the department table and from the employee-department view. Name
 * lookups return one value as text, and the other methods return whole row sets.
 * GetFormalDepartment trims its result in memory, keeping only rows whose 在编标志 equals 1, and only
 * when that column exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.Util.Str;

namespace MinoLix.DA
{
    public class DepartmentDAO : DAOBase
    {
        #region GetPersonInfo()&GetPersonDepartment()
        /// <summary>
        /// Looks up the name by department number through ExecuteScalar and turns that scalar into
        /// a string.
        /// </summary>
        public string GetDepartmentName(string departmentID)
        {
            string sqlStr = SqlUtil.GetSelSql("部门名称", "部门表", "部门编号 = @departmentID");
            base.ParamList.Add("@departmentID", departmentID);
            return (DaoService.ExecuteScalar(CommandType.Text, sqlStr, base.ParamList)).ToString();
        }
        /// <summary>
        /// 获取部门信息
        /// </summary>
        /// <param name="departmentID">部门编号</param>
        /// <returns>数据集</returns>
        public DataSet GetDepartmentInfo(string departmentID)
        {
            string sqlStr = SqlUtil.GetSelSql("*", "部门表", "部门编号 = @departmentID");
            base.ParamList.Add("@departmentID", departmentID);
            return DaoService.GetDBDataSet(CommandType.Text, sqlStr, base.ParamList);
        }
        /// <summary>
        /// Same name lookup, but keyed by employee number through the 员工与部门视图 view instead of the
        /// department table.
        /// </summary>
        public string GetDepartmentNameByUID(string userID)
        {
            string sqlStr = SqlUtil.GetSelSql("部门名称", "员工与部门视图", "员工编号 = @userID");
            base.ParamList.Add("@userID", userID);
            return (DaoService.ExecuteScalar(CommandType.Text, sqlStr, base.ParamList)).ToString();
        }
        #endregion

        /// <summary>
        /// 获取正式的部门集合
        /// </summary>
        /// <returns>部门数据集</returns>
        public DataSet GetFormalDepartment()
        {
            string sqlStr = SqlUtil.GetSelSql("*", "部门表");
            DataSet ds = DaoService.GetDBDataSet(sqlStr, null);
            // The filter runs only when the column exists; without it every department row is
            // returned unchanged.
            if (ds.Tables[0].Columns.Contains("在编标志"))
            {
                // Select returns a separate array of rows to drop, so removing them from the
                // table's Rows does not disturb the loop that walks them.
                DataRow[] drs = ds.Tables[0].Select("在编标志<>1");
                foreach (DataRow item in drs)
                {
                    ds.Tables[0].Rows.Remove(item);
                }
                // Marks the remaining rows as unchanged, so the returned set carries no pending
                // edits.
                ds.Tables[0].AcceptChanges();
            }
            return ds;
        }
    }
}
