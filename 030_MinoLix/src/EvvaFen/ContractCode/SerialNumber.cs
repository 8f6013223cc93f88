/*
 * Works out contract serial numbers per department for the current year. GetAllSerialNumberList
 * reads the 流水号 values of one view, leaving out rows in the not-passed approval state.
 * GetEmptyMinSerialNumber merges two such lists and returns the lowest positive serial not in use.
 * GetMaxSerialNumber counts rows instead: this year's total for the department minus those in the
 * not-passed state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using System.Data;

namespace MinoLix.EvvaFen.ContractCode
{
    /// <summary>
    /// 很关键的一个类. 合同编号的流水号.
    /// </summary>
    internal class SerialNumber
    {
        #region 构造函数.

        IEMDataAccess dataAccess;
        public SerialNumber(IEMDataAccess dataAccess)
        {
            this.dataAccess = dataAccess;
            if (dataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess dataAccess 数据访问对象为空");
            }
        }

        #endregion

        #region 系统现有流水号
        /// <summary>
        /// 得到当前流水号最大值
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="departId">部门编号</param>
        /// <returns></returns>
        internal virtual int GetMaxSerialNumber(string tableName, string departId)
        {
            int year=DateTime.Now.Year;
            string sql = "select count(*) from " + tableName + " where 部门编号=@经手部门编号 and year(登记日期)=@年份 and 审批状态=@审批状态";
            var pl = new EMParameterList();
            pl.Clear();
            pl.Add("@经手部门编号", departId);
            pl.Add("@年份", year);
            pl.Add("@审批状态", "未通过审批会签");

            DataSet ds = dataAccess.GetDBDataSet(sql, pl);

            if (DataSetUtil.IsEmptyRows(ds))
            {
                //当前没有废弃记录.
                return GetTotal(tableName, departId);
            }
            //当前总记录;废弃记录>0;返回当前可用记录.
            int result = Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
            // Example: a total of 10 with 3 rows in the not-passed state returns 7.
            return GetTotal(tableName,departId) - result;
        }
       
        private int GetTotal(string tableName, string departId)
        {
            int year = DateTime.Now.Year;

            string sql = "select count(*) from " + tableName + " where 经手部门编号=@经手部门编号 and year(登记日期)=@年份";
            var pl = new EMParameterList();
            pl.Clear();
            pl.Add("@经手部门编号", departId);
            pl.Add("@年份", year);
            DataSet ds = dataAccess.GetDBDataSet(sql, pl);
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return 0;
            }
            return Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString());
        }
        #endregion

        #region 得到合同最小流水号.
       /// <summary>
       /// Both lists may be changed: Merge appends into the first, and the search sorts the merged
       /// list in place.
       /// </summary>
       internal int GetEmptyMinSerialNumber(List<int> serialList_1, List<int> serialList_2)
       {
           List<int> all = Merge(serialList_1, serialList_2);
           return GetEmptyMinSerialNumber(all);
       }

        /// <summary>
        /// 得到最小的可用流水号
        /// </summary>
        /// <param name="serialList"></param>
        /// <returns></returns>
       private int GetEmptyMinSerialNumber(List<int> serialList)
       {
           // Starts at 1, which is the answer for a null or empty list and whenever the smallest
           // serial is above 1; for example, [2, 3] gives 1.
           int serialNumber = 1;
           if (serialList != null && serialList.Count > 0)
           {
               serialList.Sort();

               int first = serialList[0];
               int next = serialList[0];
               if (first > 1)
               {
                   serialNumber = 1;
               }
               else
               {
                   bool hasResult = false;
                   // Walks the sorted list and advances first only on consecutive values; a
                   // repeated value matches neither branch and is passed over. Examples: [1, 2, 4]
                   // stops at the gap and gives 3, and [1, 1, 2] gives 3.
                   for (int i = 1; i < serialList.Count; i++)
                   {
                       next = serialList[i];
                       if (first + 1 == next)
                       {
                           first = next;
                       }
                       else if (first + 1 < next)
                       {
                           serialNumber = first + 1;
                           hasResult = true;
                           break;
                       }

                   }
                   // No gap was found, so the answer is one past the last item: [1, 2, 3] gives 4
                   // and [1] gives 2.
                   if (!hasResult)
                   {
                       serialNumber = next + 1;
                   }
               }
           }
           return serialNumber;
       }

        /// <summary>
        /// Returns null only when both lists are null; otherwise it returns one of the given lists,
        /// not a copy. Values from the second list that are not already in the first are appended
        /// to the first.
        /// </summary>
        private  List<int> Merge(List<int> serialList_1,List<int> serialList_2)
        {
            if (serialList_1 == null && serialList_2 == null)
            {
                return null;
            }
            if (serialList_1 != null && serialList_2 == null)
            {
                return serialList_1;
            }
            if (serialList_1 == null && serialList_2 != null)
            {
                return serialList_2;
            }
            foreach (int num in serialList_2)
            {
                if (!serialList_1.Contains(num))
                {
                    serialList_1.Add(num);
                }
            }
            return serialList_1;
        }

        internal List<int> GetAllSerialNumberList(string tableName, string departId)
        {
            DataTable table = GetSerialNumberList(tableName, departId);
            // A missing or empty table gives null rather than an empty list, and Merge treats null
            // as having no serials.
            if ((table != null) && (table.Rows.Count > 0))
            {
                return GetTableList(table);
            }
            return null;
        }
        private List<int> GetTableList(DataTable table)
        {
            List<int> list = new List<int>();
            foreach (DataRow row in table.Rows)
            {    
                int no =-1;
                // Values that do not parse as int, such as an empty 流水号, are skipped.
                if (int.TryParse(row["流水号"].ToString(), out no))
                {
                    list.Add(no);
                }
            }
            return list;
        }

        private DataTable GetSerialNumberList(string tableName,string departId)
        {
            //查询条件.年份;废弃情况
            string sql = "select 流水号 from " + tableName + " where 部门编号=@部门编号 and year(登记日期)=@年份 and 审批状态<>@审批状态 order by 流水号";
             var pl = new EMParameterList();
            pl.Clear();
          
            // Only the current calendar year is read, so a year with no rows yet starts again at
            // serial 1.
            int year=DateTime.Now.Year;
            pl.Add("@部门编号", departId);
            pl.Add("@年份", year);
            // Rows in the not-passed state are left out, so their serials count as free in the gap
            // search. This literal equals Const.VERIFY_STATE.
            pl.Add("@审批状态", "未通过审批会签");

            DataSet ds = dataAccess.GetDBDataSet(sql, pl);
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return null;
            }
            return ds.Tables[0];
        }
        #endregion
    }
}
