using System;
using System.Data;
using MinoLix.DA;
using MinoLix.Util;
using MinoLix.Util.Str;

namespace MinoLix.BudgetControl
{
    /// <summary>
    /// Reads the budget schemas and the records they control.
    /// The controlled configs come from EMBudgetcfgdetailView, the view the module initializer
    /// (DVConfigInitializer) reads by controlledgnid and mcmastergnid; its other columns are the
    /// ones the budget classes read from a controlled config row. The master configs' view name,
    /// EMBudgetcfgView, is named by no line of the code: it is inferred from the detail view's
    /// name. Both are filtered by schemaid, the column the callers read the schema from.
    /// </summary>
    public class BudgetControllerDAO : DAOBase
    {
        private const string MasterCfgView = "EMBudgetcfgView";
        private const string ControlledCfgView = "EMBudgetcfgdetailView";

        /// <summary>
        /// 受控模块的所有受控配置
        /// </summary>
        public DataTable GetControlledCfgByControlledgnid(int controlledGNID)
        {
            return select(ControlledCfgView, "controlledgnid=@controlledgnid", "@controlledgnid", controlledGNID);
        }

        /// <summary>
        /// 方案的主控配置
        /// </summary>
        public DataTable GetMasterCfg(int schemaId)
        {
            return select(MasterCfgView, "schemaid=@schemaid", "@schemaid", schemaId);
        }

        /// <summary>
        /// 方案的受控配置
        /// </summary>
        public DataTable GetControlledCfg(int schemaId)
        {
            return select(ControlledCfgView, "schemaid=@schemaid", "@schemaid", schemaId);
        }

        /// <summary>
        /// The controlled configs of the schemas a module controls (mcmastergnid) or is
        /// controlled by (controlledgnid).
        /// </summary>
        public DataTable GetCfgsOfModule(int gnid)
        {
            return select(ControlledCfgView, "mcmastergnid=@gnid or controlledgnid=@gnid", "@gnid", gnid);
        }

        /// <summary>
        /// The records of a configured view that meet the condition (all of them when it is empty).
        /// </summary>
        public DataTable GetRecord(string viewName, EMCustomQueryCondition condition)
        {
            string sql = condition.WhereCondition.EMIsNullOrEmpty()
                ? SqlUtil.GetSelSql("*", viewName)
                : SqlUtil.GetSelSql("*", viewName, condition.WhereCondition);
            return DaoService.GetDBDataSet(sql, condition.EMParaList).Tables[0];
        }

        private DataTable select(string viewName, string where, string paramName, object value)
        {
            ParamList.Clear();
            ParamList.Add(paramName, value);
            return DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", viewName, where), ParamList).Tables[0];
        }
    }
}
