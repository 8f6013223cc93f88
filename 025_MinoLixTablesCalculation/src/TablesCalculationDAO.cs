/*
 * Reads and updates module data through the inherited DaoService, finding each module's view,
 * table and key field names in SysModuleList by its GNID. The configuration methods gather schema
 * rows for a sponsor from EMTablesCalcDetailView and EMTablesCalcMasterView, and GetTableData
 * builds the parameterised equality query that most readers go through. Master-detail reads first
 * look up the key mapping in EMSysModuleDetailConfig, then filter the detail module by the master
 * record's key value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MinoLix.Util.Str;
using System.Data;
using MinoLix.Util;
using System.Data.Common;

namespace MinoLix.TablesCalculation
{
    /// <summary>
    /// All queries share the inherited ParamList, so each method clears it before adding its own
    /// parameters. Nested calls, such as GetModuleData calling GetSysModuleList and then
    /// GetTableData, depend on that clearing.
    /// </summary>
    public class TablesCalculationDAO : MinoLix.DA.DAOBase
    {
        /// <summary>
        /// 根据资助机构GNID查找主模型
        /// </summary>
        /// <param name="sponsorGNID"></param>
        /// <returns></returns>
        public System.Data.DataSet GetMasterConfigBySponsor(int sponsorGNID)
        {
            //找到所有的schemaID
            string tableName = "EMTablesCalcDetailView";
            List<string> fieldLst = new List<string>() { "SponsorGNID" };
            DataTable dt = GetTableData(tableName, fieldLst, new List<string>() { Convert.ToString(sponsorGNID) });
            // When the sponsor has no detail rows, the method returns null rather than an empty
            // DataSet.
            if (dt.Rows.Count == 0) return null;
            var schemaQuery = dt.AsEnumerable().Select(r => r.EMGet<int>("SchemaID")).Distinct();
            StringBuilder sb = new StringBuilder();
            foreach (var schemaID in schemaQuery)
            {
                sb.Append(schemaID.ToString() + ",");
            }
            // The distinct schema IDs are joined into a comma list: IDs 4, 4, 7 give "4,7,", and
            // TrimEnd drops the trailing comma, giving SchemaID in (4,7).
            string sql = SqlUtil.GetSelSql("*", "EMTablesCalcMasterView", "SchemaID in (" + sb.ToString().TrimEnd(new char[] { ',' }) + ")");
            this.ParamList.Clear();
            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }

        public System.Data.DataSet GetDetailConfigSchemaID(int schemaID)
        {
            string tableName = "EMTablesCalcDetailView";
            string sql = SqlUtil.GetSelSql("*", tableName, "SchemaID=@SchemaID");
            this.ParamList.Clear();
            this.ParamList.Add("@SchemaID", schemaID);
            return this.DaoService.GetDBDataSet(sql, this.ParamList);
        }

        /// <summary>
        /// 获取某个资助机构的所有公式定义
        /// </summary>
        /// <param name="sponsorGNID"></param>
        /// <returns></returns>
        public System.Data.DataSet GetAllDetailConfigBySopnsor(int sponsorGNID)
        {
            DataSet lastDs = new DataSet();

            //找到所有的schemaID
            string tableName = "EMTablesCalcDetailView";
            List<string> fieldLst = new List<string>() { "SponsorGNID" };
            DataTable dt = GetTableData(tableName, fieldLst, new List<string>() { Convert.ToString(sponsorGNID) });
            // When the sponsor has no detail rows, the method returns null here as well.
            if (dt.Rows.Count == 0) return null;
            var schemaQuery = dt.AsEnumerable().Select(r => r.EMGet<int>("SchemaID")).Distinct();
            foreach (var schemaID in schemaQuery)
            {
                DataSet schemaDS = GetDetailConfigSchemaID(schemaID);
                if (schemaDS.Tables.Count > 0)
                {
                    // Copy is needed because a DataTable can belong to only one DataSet. Each copy
                    // is renamed, for example to "Schema7", so the tables added to lastDs get
                    // distinct names.
                    DataTable tempDt = schemaDS.Tables[0].Copy();
                    tempDt.TableName = "Schema" + schemaID.ToString();
                    lastDs.Tables.Add(tempDt);
                }
            }
            return lastDs;
        }

        public DataTable GetTableData(string tableName, List<string> fieldList, List<string> valueList)
        {
            if (fieldList.Count != valueList.Count) throw new Exception("字段参数数量不匹配");
            this.ParamList.Clear();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < fieldList.Count; i++)
            {
                sb.Append(fieldList[i] + "=@" + fieldList[i]);
                if (i != fieldList.Count - 1)
                {
                    sb.Append(" and ");
                }
                ParamList.Add("@" + fieldList[i], valueList[i]);
            }
            string sql = SqlUtil.GetSelSql("*", tableName, sb.ToString());
            DataSet ds = this.DaoService.GetDBDataSet(sql, this.ParamList);
            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// Finds the module's view name in SysModuleList through its 数据视图名称 column, then filters
        /// that view by the given fields and values.
        /// </summary>
        public DataTable GetModuleData(int gnid, List<string> fieldList, List<string> valueList)
        {
            DataRow sysModuleRec = GetSysModuleList(gnid);
            string tableName = sysModuleRec["数据视图名称"].EMToString();
            return GetTableData(tableName, fieldList, valueList);
        }

        /// <summary>
        /// Filters the module's view on its key field, read from 关键字段名称, equal to keyValue.
        /// </summary>
        public DataTable GetModuleDataByKeyValue(int gnid, string keyValue)
        {
            DataRow sysModuleRec = GetSysModuleList(gnid);
            string tableName = sysModuleRec["数据视图名称"].EMToString();
            string keyFieldName = sysModuleRec["关键字段名称"].EMToString();
            return GetTableData(tableName, new List<string>() { keyFieldName }, new List<string>() { keyValue });
        }

        /// <summary>
        /// strWhere goes into the SQL text as given and no parameters are bound, so the cleared
        /// ParamList stays empty.
        /// </summary>
        public DataTable GetModuleData(int gnid, string strWhere)
        {
            DataRow sysModuleRec = GetSysModuleList(gnid);
            string tableName = sysModuleRec["数据视图名称"].EMToString();
            string sql = SqlUtil.GetSelSql("*", tableName, strWhere);
            this.ParamList.Clear();
            DataSet ds = this.DaoService.GetDBDataSet(sql, this.ParamList);
            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            return null;
        }

        /// <summary>
        /// Looks up the module row whose 功能编号 equals gnid, and returns the first match or null when
        /// there is none.
        /// </summary>
        public DataRow GetSysModuleList(int gnid)
        {
            DataTable moduleRec = new DataTable();
            string tableName = "SysModuleList";
            List<string> fieldLst = new List<string>() { "功能编号" };
            moduleRec = GetTableData(tableName, fieldLst, new List<string>() { Convert.ToString(gnid) });
            if (moduleRec.Rows.Count > 0)
            {
                return moduleRec.Rows[0];
            }
            return null;
        }

        public void UpdateModuleRecord(int gnid, string keyValue, Dictionary<string, object> fieldValuePair)
        {
            DataRow sysModuleRec = GetSysModuleList(gnid);
            // Updates go to the table named in 数据表名称, not to the view that the read methods use.
            string tableName = sysModuleRec["数据表名称"].EMToString();
            string idField = sysModuleRec["关键字段名称"].EMToString();
            StringBuilder sb = new StringBuilder();
            this.ParamList.Clear();
            foreach (KeyValuePair<string, object> p in fieldValuePair)
            {
                sb.Append(p.Key + "=@" + p.Key + ",");
                this.ParamList.Add("@" + p.Key, p.Value);
            }
            this.ParamList.Add("@" + idField, keyValue);
            string sqlSelAll = SqlUtil.GetSelSql("*", tableName, idField + "=@" + idField);
            DbDataAdapter da = this.DaoService.GetDBDataAdapter();
            DbCommand selCmd = this.DaoService.GetDbCommand(this.DaoService.GetDbConn(), sqlSelAll, this.ParamList);
            da.SelectCommand = selCmd;
            // The command builder tied to the adapter is what lets da.Update produce the UPDATE
            // statement for the changed row.
            var builder = this.DaoService.GetDBCommandBuilder(da);
            DataSet dsec = new DataSet();
            // Only the first row that Fill returns is changed. If no row has the key, Fill returns
            // 0 and nothing is written.
            if (da.Fill(dsec) > 0)
            {
                foreach (KeyValuePair<string, object> p in fieldValuePair)
                {
                    dsec.Tables[0].Rows[0][p.Key] = p.Value;
                }
                da.Update(dsec);
            }
        }

        /// <summary>
        /// 获取主模块与子模块之间的主键字段映射
        /// 返回两个名称相同映射的字符串
        /// </summary>
        /// <param name="masterGNID"></param>
        /// <param name="detailGNID"></param>
        /// <param name="masterField"></param>
        /// <param name="detailField"></param>
        public void FindMasterDetailMap(int masterGNID, int detailGNID, out string masterField, out string detailField)
        {
            // Both outputs start empty, so a missing mapping row leaves them as empty strings.
            // Only the first mapping row is read.
            masterField = string.Empty;
            detailField = string.Empty;
            string sql = SqlUtil.GetSelSql("MasterTableKeyFieldName,DetailTableKeyFieldName", "EMSysModuleDetailConfig", "MasterTableGNID=@MasterTableGNID and DetailTableGNID=@DetailTableGNID");
            this.ParamList.Clear();
            this.ParamList.Add("@MasterTableGNID", masterGNID);
            this.ParamList.Add("@DetailTableGNID", detailGNID);
            using (DbDataReader dr = this.DaoService.GetDBDataReader(CommandType.Text, sql, this.ParamList))
            {
                if (dr.HasRows)
                {
                    dr.Read();
                    masterField = dr["MasterTableKeyFieldName"].EMTo<string>();
                    detailField = dr["DetailTableKeyFieldName"].EMTo<string>();
                }
            }
        }

        public DataTable GetDetailData(int masterGNID, int detailGNID, System.Data.DataRow masterRecord)
        {
            //根据主模块记录和明细模块名称刷新明细记录DataTable
            string masterField = string.Empty;
            string detailField = string.Empty;
            FindMasterDetailMap(masterGNID, detailGNID, out masterField, out detailField);
            // Example: if the mapping gives masterField OrderID and detailField ParentID, and
            // masterRecord has OrderID 17, the detail module's rows with ParentID = 17 are
            // returned.
            return GetModuleData(detailGNID, new List<string>() { detailField }, new List<string>() { masterRecord.EMGet<string>(masterField) });
        }

        public string GetModuleKeyField(int gnid)
        {
            DataRow sysModuleRec = GetSysModuleList(gnid);
            // Returns the 关键字段名称 value from the module's SysModuleList row.
            return sysModuleRec.EMGet<string>("关键字段名称");
        }

    }
}
