/*
 * Gathers the data for one function and one key value into a single DataSet. GetData first reads
 * the function's SysModuleList row to get its view and key column, and loads the matching rows as
 * table "Master". In 主从模式 it then adds one table per configured detail. For each detail that has a
 * 金额 column, it also adds a money-total column to Master. Last, it adds one table per associated
 * function. Every query method clears the shared ParamList before adding its own parameters, so
 * each query runs only with the values it just set.
 */
using System;
using System.Data;
using System.Linq;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.Util.DS;

namespace ContractMgrService.FlexReport
{
    class ModuleReportDAO:DAOBase
    {
        public DataSet GetData(int funId,string keyValue)
        {
            DataSet ds = GetSysModuleData(funId);
            // Rows[0] requires the function number to match at least one SysModuleList row; with
            // no match the indexer throws.
            DataRow dr = ds.Tables[0].Rows[0];
            string viewName = dr["数据视图名称"].ToString();
            string keyName = dr["关键字段名称"].ToString();

            DataSet re = GetDataByTable(viewName, keyName, keyValue);
            re.Tables[0].TableName = "Master";

            if (dr["录入模式"].ToString() == "主从模式")
            {
                DataSet dsDetail = GetDataByTable("EMSysModuleDetailConfig", "MasterTableGNID", funId.ToString());
                if (!DataSetUtil.IsEmptyRows(dsDetail))
                {
                    foreach (DataRow drDetail in dsDetail.Tables[0].Rows)
                    {
                        string detailTable = drDetail["DetailTableName"].ToString();
                        string detailKeyName = drDetail["DetailTableKeyFieldName"].ToString();
                        DataSet dsDetailData = GetDataByTable(detailTable, detailKeyName, keyValue);
                        // Detail tables are named from DetailTableGNID, so the "Detail_" prefix
                        // keeps them apart from Master and from associated tables.
                        dsDetailData.Tables[0].TableName = "Detail_"+ drDetail["DetailTableGNID"].ToString();
                        if (dsDetailData.Tables[0].Columns.Contains("金额"))
                        {
                            float s;
                            // On an empty table, or when every 金额 is null, Compute returns DBNull,
                            // whose text does not parse, so TryParse leaves s at 0.
                            float.TryParse(dsDetailData.Tables[0].Compute("Sum(金额)", "").ToString(), out s);
                            string n = StrOperator.ToChinaMoneyNum(Convert.ToSingle(s));
                            re.Tables["Master"].Columns.Add("金额总计_" + drDetail["DetailTableGNID"].ToString());
                            // The total goes into the first master row, so Master must have at
                            // least one row whenever a detail has a 金额 column.
                            re.Tables["Master"].Rows[0]["金额总计_" + drDetail["DetailTableGNID"].ToString()] = n;
                        }
                        // The table is copied because a DataTable that already belongs to one
                        // DataSet cannot be added to another.
                        re.Tables.Add(dsDetailData.Tables[0].Copy());
                    }
                }
            }

            DataSet dsAss = GetSysAssConfig(funId);
            if (!DataSetUtil.IsEmptyRows(dsAss))
            {
                foreach (DataRow drAss in dsAss.Tables[0].Rows)
                {
                    string masterKeyField = drAss["主功能关联字段名称"].ToString();
                    // The link value is read from the first master row, using the column that the
                    // association row names.
                    string masterKeyValue = re.Tables["Master"].Rows[0][masterKeyField].ToString();
                    string detailKeyField = drAss["关联字段名称"].ToString();
                    int detailFunId = int.Parse(drAss["关联功能编号"].ToString());
                    ds = GetSysModuleData(detailFunId);
                    string detailView = ds.Tables[0].Rows[0]["数据视图名称"].ToString();
                    DataSet dsDetail = GetDataByTable(detailView, detailKeyField, masterKeyValue);
                    // Associated tables are named by bare function number, so function 12 becomes
                    // table "12".
                    dsDetail.Tables[0].TableName = detailFunId.ToString();
                    re.Tables.Add(dsDetail.Tables[0].Copy());
                }
            }
                return re;
        }

        public DataSet GetSysModuleData(int funId)
        {
            string sql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@funId");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        public DataSet GetDataByTable(string tableName,string keyField,string keyValue)
        {
            string sql = SqlUtil.GetSelSql("*", tableName, keyField+"=@Value");
            ParamList.Clear();
            ParamList.Add("@Value", keyValue);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        private DataSet GetSysAssConfig(int funId)
        {
            // Only association rows for this function with page mode 2 and operation 0 are
            // returned.
            string sql = SqlUtil.GetSelSql("*", "SysModuleAssociateConfig", "主功能编号=@funId and 主页面模式=@mode and 关联操作=@op");
            ParamList.Clear();
            ParamList.Add("@funId", funId);
            ParamList.Add("@mode", 2);
            ParamList.Add("@op", 0);
            return DaoService.GetDBDataSet(sql, ParamList);
        }
    }
}
