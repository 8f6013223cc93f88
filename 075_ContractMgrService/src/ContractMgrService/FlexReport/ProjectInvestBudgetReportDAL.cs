/*
 * Loads the investment budget rows of one project from a view, then uses their budget numbers to
 * load the matching planned year, month and amount rows from a second view. GetDetailDS runs
 * GetMasterDS itself, so the master query runs again on each detail request. Both queries share
 * the inherited ParamList, and each one clears it before adding its own parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace ContractMgrService.FlexReport
{
    class ProjectInvestBudgetReportDAL:MinoLix.DA.DAOBase
    {
        /// <summary>
        /// 获取主表数据集
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetMasterDS(string projectId)
        {
            string cmdText = MinoLix.Util.Str.SqlUtil.GetSelSql("投资预算编号,项目编号,项目名称,投资类型,投资明细类别,投资明细名称,数量,预计总投资,已安排金额",
                 "项目投资预算控制视图", "项目编号=@ProjectId");
            base.ParamList.Clear();
            base.ParamList.Add("@ProjectId", projectId);
            return base.DataAccess.GetDBDataSet(cmdText, base.ParamList);
        }

        /// <summary>
        /// 获取明细表数据集
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public System.Data.DataSet GetDetailDS(string projectId)
        {
            DataSet masterDS = GetMasterDS(projectId);
            // A master result with no table or no rows returns null rather than an empty DataSet,
            // so callers must check for null.
            if (masterDS.Tables.Count > 0 && masterDS.Tables[0].Rows.Count > 0)
            {
                //获取主表的PK键值
                IEnumerable<String> query = from i in masterDS.Tables[0].AsEnumerable() select i.Field<String>("投资预算编号");

                // Builds one placeholder per master row, so the key values are bound as parameters
                // and not pasted into the SQL. For example, three rows give
                // "@BudgetId0,@BudgetId1,@BudgetId2".
                StringBuilder sbAge = new StringBuilder();
                for (int i = 0; i < query.Count(); i++)
                {
                    if (i != query.Count() - 1)
                    {
                        sbAge.Append("@BudgetId" + i + ",");
                    }
                    else
                    {
                        sbAge.Append("@BudgetId" + i);
                    }
                }

                string cmdText = MinoLix.Util.Str.SqlUtil.GetSelSql("项目编号,投资预算编号,预计使用年,预计使用月,预算金额",
                     "项目投资预算控制细节视图", "投资预算编号 in (" + sbAge.ToString() + ")");
                base.ParamList.Clear();
                for (int i = 0; i < query.Count(); i++)
                {
                    // The indexes here match the placeholders built above. A null budget number is
                    // bound as an empty string, so every placeholder gets a parameter.
                    base.ParamList.Add("@BudgetId" + i, query.ElementAt(i) ?? string.Empty);
                }
                return base.DataAccess.GetDBDataSet(cmdText, base.ParamList);
            }

            return null;
        }
    }
}
