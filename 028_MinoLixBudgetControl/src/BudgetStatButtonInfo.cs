using System;
using System.Collections.Generic;
using System.Data;
using MinoLix.Util;

namespace MinoLix.BudgetControl
{
    /// <summary>
    /// The budget buttons of a module's form: one per schema it controls (ExecMode "Master",
    /// the client sends the controlling record's key field) and one per schema it is controlled
    /// by (ExecMode "Controlled", the client sends the fields that locate the controlling record).
    /// </summary>
    public class BudgetStatButtonInfo
    {
        private int gnid;
        private BudgetControllerDAO dao;

        public BudgetStatButtonInfo(int gnid)
        {
            this.gnid = gnid;
            dao = new BudgetControllerDAO();
        }

        public DataTable GetButtonInfos()
        {
            DataTable dt = new DataTable("BudgetButtonInfos");
            dt.Columns.Add("SchemaID", typeof(int));
            dt.Columns.Add("ExecMode");
            dt.Columns.Add("ButtonCaption");
            dt.Columns.Add("FieldGroup");

            List<int> masterSchemas = new List<int>();
            foreach (DataRow dr in dao.GetCfgsOfModule(gnid).Rows)
            {
                int schemaId = dr.EMGet<int>("schemaid");
                // A schema has several controlled configs but one controlling module: one button.
                if (dr.EMGet<int>("mcmastergnid") == gnid && !masterSchemas.Contains(schemaId))
                {
                    masterSchemas.Add(schemaId);
                    dt.Rows.Add(schemaId, "Master", dr.EMGet<string>("schematitle"), dr.EMGet<string>("mcmasterkeyfieldname"));
                }
                if (dr.EMGet<int>("controlledgnid") == gnid)
                {
                    dt.Rows.Add(schemaId, "Controlled", dr.EMGet<string>("schematitle"),
                        BudgetControlHelper.ExtractControlledModuleFields(dr.EMGet<string>("modulelocatemap")));
                }
            }
            return dt;
        }
    }
}
