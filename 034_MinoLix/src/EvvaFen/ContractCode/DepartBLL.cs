/*
 * Looks up a department's short code from its department number, for use as the prefix of a new
 * contract number. The constructor rejects a null data access object.
 * GetDepartShortIdByDepartFullId forwards to GetDepartShortId, which queries 部门表 and reads 部门代码
 * from the first matching row.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
namespace MinoLix.EvvaFen.ContractCode
{
    /// <summary>
    /// 部门类
    /// </summary>
    class DepartBLL
    {

        /// <summary>
        /// 数据访问对象
        /// </summary>
        IEMDataAccess dataAccess = null;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataAccess"></param>
        public DepartBLL(IEMDataAccess dataAccess) 
        {
            if (dataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess dataAccess 数据访问对象为空");
            }
            this.dataAccess = dataAccess;
        }

        /// <summary>
        /// 返回部门代码
        /// </summary>
        /// <param name="departId">经手部门</param>
        /// <returns>经手部门代码</returns>
        internal string GetDepartShortIdByDepartFullId(string departId)
        {
            return GetDepartShortId(departId);
        }


        /// <summary>
        /// 根据部门编号取得部门的代码
        /// </summary>
        /// <param name="departId">经手部门</param>
        /// <returns>经手部门代码</returns>
        private string GetDepartShortId(string departId)
        {
            string sql = SqlUtil.GetSelSql("*", "部门表", "部门编号=@部门编号");

            EMParameterList emps = new EMParameterList();
            emps.Clear();
            emps.Add("@部门编号", departId);

            DataSet ds = dataAccess.GetDBDataSet(sql, emps);
            if (DataSetUtil.IsEmptyRows(ds))
            {
                // An unknown department gives an empty code rather than an error, so the generated
                // number then starts with the separator, as in _<year>_007.
                return string.Empty;
            }

            // A null 部门代码 also becomes an empty string.
            return ds.Tables[0].Rows[0]["部门代码"].ToString();
        }
    
    }
}
