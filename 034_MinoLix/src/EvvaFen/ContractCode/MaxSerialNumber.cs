/*
 * Counts how many contract rows in one named table belong to one department, were registered in
 * the current year, and are not in the rejected status. GetMaxSerialNumber counts the rejected
 * rows and subtracts that count from GetTotal, which counts all rows for the same department and
 * year.
 */
using System;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using System.Data;
namespace MinoLix.EvvaFen.ContractCode
{
    /// <summary>
    /// 最大的流水号
    /// </summary>
    class MaxSerialNumber
    {
        /// <summary>
        ///数据访问对象
        /// </summary>
        IEMDataAccess dataAccess = null;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataAccess"></param>
        public MaxSerialNumber(IEMDataAccess dataAccess)
        {
            if (dataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess dataAccess 数据访问对象为空");
            }
            this.dataAccess = dataAccess;
        }

        /// <summary>
        /// 获得合同最大的流水号
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <returns>y年的流水号</returns>
        internal virtual int GetMaxSerialNumber(string tableName, string departId)
        {
            int year = DateTime.Now.Year;
            // tableName is spliced into the SQL text, so only a table that has 经手部门编号, 登记日期 and
            // 审批状态 columns works here.
            string sql = "select count(*) from "+tableName+" where 经手部门编号=@经手部门编号 and year(登记日期)=@年份 and 审批状态=@审批状态";
            EMParameterList emps = new EMParameterList();
            emps.Clear();
            emps.Add("@经手部门编号",departId );
            emps.Add("@年份", year);
            emps.Add("@审批状态", "未通过审批会签");
            DataSet ds = dataAccess.GetDBDataSet(sql, emps);
            int SNo;
            // count(*) returns one row even when nothing matches, so this branch is a fallback
            // that treats the rejected count as zero.
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return GetTotal(tableName, departId);
            }
            else
            {
                SNo = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
                // For example, 10 rows this year with 3 of them rejected gives 7. A rejected row
                // keeps its status after its number is swapped for a GUID, so it stays excluded
                // from the count.
                return GetTotal(tableName, departId) - SNo;
            }
        }

        private int GetTotal(string tableName, string departId)
        {
            int year = DateTime.Now.Year;
            string sql = "select count(*) from " + tableName + " where 经手部门编号=@经手部门编号 and year(登记日期)=@年份";
            EMParameterList emps = new EMParameterList();
            emps.Clear();
            emps.Add("@经手部门编号", departId);
            emps.Add("@年份", year);
            DataSet ds = dataAccess.GetDBDataSet(sql, emps);
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
            }
       }

    }
}
