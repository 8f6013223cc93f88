/*
 * Reads department, post and employee data through the inherited dataAccessIntf.
 * GetCitedEmployeeInfo loads the whole employee view with the requested fields. It then keeps only
 * the rows whose employee number appears in the first column of the condition set, in the
 * condition set's order.
 */
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using System.Data;

namespace MinoLix.DA.ROService.CiteEmployee
{
  public class CiteEmployeeDAL :  ContractMgrService.ROService.Common.DataAccessBase
  {

      /// <summary>
      /// 返回所有部门信息 
      /// </summary>
      /// <returns></returns>
      public DataSet GetDepartment()
      {
          string selSql = SqlUtil.GetSelSql("部门编号,部门名称", "部门表");
          return this.dataAccessIntf.GetDBDataSet(selSql, null);
      }
      
      /// <summary>
      /// 返回所有可用的岗位
      /// </summary>
      /// <returns></returns>
      public DataSet GetAblePost()
      {
          // A post is returned only when it is enabled and some employee's post number field
          // contains its number as a substring, so a short post number can also match longer
          // numbers that contain it.
          string selSql = SqlUtil.GetSelSql("岗位编号,岗位名称 ", "岗位表", "启用标志=1 AND EXISTS(SELECT * FROM 员工表 WHERE 员工表.岗位编号 LIKE '%'+岗位表.岗位编号+'%')");//增加过滤条件
          return this.dataAccessIntf.GetDBDataSet(selSql, null);
      }



      /// <summary>
      /// 取得相关条件查询后的员工记录集
      /// </summary>
      /// <param name="outFieldList">输出字段列表</param>
      /// <param name="conditionDS">员工编号条件记录集</param>
      /// <returns>查询后的员工记录集</returns>
      public DataSet GetCitedEmployeeInfo(string outFieldList,DataSet conditionDS)
      {
          string selSql=SqlUtil.GetSelSql(outFieldList, "员工视图");
          DataSet tempDS = this.dataAccessIntf.GetDBDataSet(selSql, null);
          // Clone copies the columns but no rows, so when the condition set has no rows the result
          // is an empty table with the requested columns.
          DataSet returnDS=tempDS.Clone();
          if(!DataSetUtil.IsEmptyRows(conditionDS))
          {
              DataRow[] dr;
              DataRow nDr;
              foreach (DataRow pDr in conditionDS.Tables[0].Rows)
              {
                  // Single quotes are doubled so the value stays text inside the Select filter,
                  // only the first match is copied, and a number repeated in the condition set
                  // produces repeated rows.
                  dr = tempDS.Tables[0].Select("员工编号='"+pDr[0].ToString().Replace("'", "''")+"'");

            
                   
                  if (dr.Length > 0)
                  {
                      nDr = returnDS.Tables[0].NewRow();
                      nDr.ItemArray = dr[0].ItemArray;
                      returnDS.Tables[0].Rows.Add(nDr);
                  }
                  
              }
              

          }



          return returnDS;
      }

    }

}
