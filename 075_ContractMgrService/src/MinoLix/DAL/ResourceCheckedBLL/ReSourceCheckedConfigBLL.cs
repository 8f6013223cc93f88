using System;
using System.Data;
using MinoLix.DAL.ResourceChecked;

namespace MinoLix.DAL.ResourceCheckedBLL
{
    /// <summary>
    /// 资源占用校验：申请的资源在申请的时间段内是否已被使用.
    /// The column names of the two config tables are named by no line of the code; they are
    /// inferred from the DAO's parameters: a schema of the module (EMResourceCheckedSchema, by
    /// GNID) has its SchemaID and the module's fields holding the resource and the period
    /// (ResourceFieldName, StartDateFieldName, EndDateFieldName); each of its configs
    /// (EMResourceCheckedConfigView, by SchemaID) names a table recording uses (TableName) and
    /// that table's fields of the same meaning.
    /// </summary>
    public class ReSourceCheckedConfigBLL
    {
        private ReSourceCheckedConfigDAO dao = new ReSourceCheckedConfigDAO();

        /// <summary>
        /// True when a table of a schema of the module records a use of the applied resource
        /// that overlaps the applied period.
        /// </summary>
        public bool ResourceUseChecked(int funId, DataSet mainData)
        {
            DataRow applied = mainData.Tables[0].Rows[0];
            foreach (DataRow schema in dao.GetReSourceCheckedConfigByFunId(funId).Tables[0].Rows)
            {
                string resourceCode = applied.EMGet<string>(schema.EMGet<string>("ResourceFieldName"));
                string startDate = applied.EMGet<string>(schema.EMGet<string>("StartDateFieldName"));
                string endDate = applied.EMGet<string>(schema.EMGet<string>("EndDateFieldName"));
                foreach (DataRow cfg in dao.GetReSourceCheckedConfigByReSourceId(schema.EMGet<int>("SchemaID")).Tables[0].Rows)
                {
                    DataSet uses = dao.GetResourceData(cfg.EMGet<string>("TableName"),
                        cfg.EMGet<string>("StartDateFieldName"), cfg.EMGet<string>("EndDateFieldName"),
                        cfg.EMGet<string>("ResourceFieldName"), startDate, endDate, resourceCode);
                    if (!uses.IsEmptyRows())
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
