using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MinoLix.DA.WorkFlow
{
    /// <summary>
    /// 业务代理细节视图的数据访问对象
    /// </summary>
    public class OperationProxyDetailDAO : DAOBase
    {
        /// <summary>
        /// 返回多责任人ID串的代理人信息
        /// </summary>
        /// <param name="principalIDList">责任人ID串</param>
        /// <param name="gnid">功能编号</param>
        /// <returns></returns>
        public System.Data.DataSet GetDataSetByPrincipalList(string principalIDList, int gnid)
        {
            // Each comma-separated ID becomes its own parameter, so IDs are never spliced into the
            // SQL text. An empty string still yields one empty ID, and surrounding spaces are kept
            // as part of each ID.
            string[] principalIDArray = principalIDList.Split(',');

            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT * from 业务代理细节视图 where 责任人 in (");
            this.ParamList.Clear();
            int principalIndex = 0;
            foreach (string tmpPrincipalID in principalIDArray)
            {
                string paramName = "@principalID" + principalIndex;
                sql.Append(paramName + ",");
                this.ParamList.Add(paramName, tmpPrincipalID);
                principalIndex++;
            }
            // Drops the trailing comma after the last parameter. The split always gives at least
            // one element, so the IN list is never empty.
            sql.Remove(sql.Length - 1, 1);
            sql.Append(") ");

            // A delegation only counts when it is active, enabled, and GETDATE() falls within its
            // start and end dates inclusive; the end date is compared with today at midnight, so a
            // delegation ending today stays current for the whole day.
            sql.Append("and 功能编号=@gnid and 生效标志=1 and 启用标志=1 AND 代理开始日期<=GETDATE() AND 代理结束日期 >=DATEADD(day,DATEDIFF(day,0,GETDATE()),0)");

            // ParamList is cleared before the IN list is built, so names from an earlier call on
            // this instance do not collide with @principalID0.. or @gnid.
            this.ParamList.Add("@gnid", gnid);

            return this.DaoService.GetDBDataSet(sql.ToString(), this.ParamList);
        }

        /// <summary>
        /// 返回特定人员的代理人或权限谁责任人信息
        /// </summary>
        /// <param name="personID">人员ID</param>
        /// <param name="gnid">功能编号</param>
        /// <returns></returns>
        public System.Data.DataSet GetDataSetSupplyPerson(string personID, int gnid)
        {
            // One person may match as principal or as delegate, so each row carries both columns
            // for the caller to tell which.
            string sql = "select 代理人编号,责任人 from 业务代理细节视图 where 功能编号=@gnid and 生效标志=1 and "
                        + " 启用标志=1 and 代理开始日期<=GETDATE() and 代理结束日期 >=DATEADD(day,DATEDIFF(day,0,GETDATE()),0) and (责任人=@personID or 代理人编号=@personID)";
            
            // Clearing first keeps parameters from an earlier call on this instance out of this
            // query.
            this.ParamList.Clear();

            this.ParamList.Add("@gnid", gnid);

            this.ParamList.Add("@personID", personID);

            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }
    }
}
