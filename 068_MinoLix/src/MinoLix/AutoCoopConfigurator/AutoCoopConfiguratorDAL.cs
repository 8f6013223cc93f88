/*
 * Data access for auto-coop configuration rows. The target table is named by the AutoCoopCfgTable
 * value passed in. Insert, update, delete and list build SQL text with SqlUtil and send values as
 * named parameters through the inherited ParamList and DataAccess. For EMAutoBizAssistCfg, each
 * method that writes or lists rows also handles an ExtendInfo column. Every query method clears
 * ParamList before filling it, so parameters from an earlier call never carry over.
 * GetTableFieldList goes through GetTableName and GetSysModuleListData to map a function number to
 * its data table, and then reads only that table's column schema.
 */
namespace MinoLix.AutoCoopConfigurator
{
    using MinoLix.DA;
    using MinoLix.DataBaseClient;
    using MinoLix.ZalvoTra;
    using MinoLix.ZalvoTra.AutoCoop;
    using MinoLix.Util.Str;
    using System.Data;
    using System.Runtime.CompilerServices;

    public class AutoCoopConfiguratorDAL : DAOBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InsertConfigTable(AutoCoopCfgTable cfgTbl, AutoCoopConfig cfgInstance)
        {
            bool returnValue = true;
            // The field list and the placeholder list must stay in the same order. ExtendInfo is
            // appended to both together below.
            string piFields = "id,gnid,kind,accepter,zrrid,isgloble";
            string piValues = "@id,@gnid,@kind,@accepter,@zrrid,@isgloble";

            this.ParamList.Clear();
            this.ParamList.Add("@id", cfgInstance.GetPropertyDBValue("id"));
            this.ParamList.Add("@gnid", cfgInstance.GetPropertyDBValue("Gnid"));
            this.ParamList.Add("@kind", cfgInstance.GetPropertyDBValue("kind"));
            this.ParamList.Add("@accepter", cfgInstance.GetPropertyDBValue("accepter"));
            this.ParamList.Add("@zrrid", cfgInstance.GetPropertyDBValue("zrrid"));
            this.ParamList.Add("@isgloble", cfgInstance.GetPropertyDBValue("isgloble"));
            if (cfgTbl == AutoCoopCfgTable.EMAutoBizAssistCfg)
            {
                piFields += ",ExtendInfo";
                piValues += ",@ExtendInfo";
                this.ParamList.Add("@ExtendInfo", cfgInstance.GetPropertyDBValue("ExtendInfo"));
            }
            // The table name is the enum member's name, so each AutoCoopCfgTable member has to
            // match a real table name.
            string sql = SqlUtil.GetInsertsql(cfgTbl.ToString(), piFields, piValues);
            int numRows = this.DataAccess.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
            // Returns false only when the insert affected no rows. Exceptions from ExecuteNonQuery
            // are not caught here.
            if (numRows == 0)
            {
                returnValue = false;
            }
            return returnValue;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public int UpdateConfig(AutoCoopCfgTable cfgTbl, AutoCoopConfig cfgInstance)
        {
            // Returns 1 when at least one row was updated, and -1 when no row matched the id. For
            // example, an id not in the table gives -1.
            int b_outVal = 1;

            this.ParamList.Clear();
            this.ParamList.Add("@id", cfgInstance.GetPropertyDBValue("ID"));
            this.ParamList.Add("@gnid", cfgInstance.GetPropertyDBValue("Gnid"));
            this.ParamList.Add("@kind", cfgInstance.GetPropertyDBValue("kind"));
            this.ParamList.Add("@accepter", cfgInstance.GetPropertyDBValue("accepter"));
            this.ParamList.Add("@zrrid", cfgInstance.GetPropertyDBValue("zrrid"));
            this.ParamList.Add("@isgloble", cfgInstance.GetPropertyDBValue("isgloble"));
            string upFields = "gnid=@gnid,kind=@kind,accepter=@accepter,zrrid=@zrrid,isgloble=@isgloble";
            if (cfgTbl == AutoCoopCfgTable.EMAutoBizAssistCfg)
            {
                upFields += ",ExtendInfo=@ExtendInfo";
                this.ParamList.Add("@ExtendInfo", cfgInstance.GetPropertyDBValue("ExtendInfo"));
            }

            // The id appears only in the WHERE clause, so an update never changes a row's id.
            string sql = SqlUtil.GetUpdatesql(cfgTbl.ToString(), upFields, "id=@id");
            int numRows = this.DataAccess.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
            if (numRows == 0)
            {
                b_outVal = -1;
            }
            return b_outVal;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet GetTableFieldList(int funId)
        {
            string tableName = this.GetTableName(funId.ToString());

            // The "1=2" condition matches no rows, so the DataSet carries only the table's column
            // definitions, read with SchemaType.Source.
            string sql = SqlUtil.GetSelSql(null, tableName, "1=2");
            return this.DataAccess.GetDBDataSetWithSchema(sql, null, SchemaType.Source);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetTableName(string functionCode)
        {
            // Blank input returns an empty name. Non-numeric text makes int.Parse throw a
            // FormatException; for example, "12" looks up function number 12.
            if (string.IsNullOrWhiteSpace(functionCode)) return string.Empty;

            DataSet sysModuleListData = this.GetSysModuleListData(int.Parse(functionCode));

            string retStr = string.Empty;
            // Uses the 数据表名称 value from the first matching SysModuleList row, or an empty string
            // when there is none.
            if (((sysModuleListData != null) && (sysModuleListData.Tables.Count > 0)) && (sysModuleListData.Tables[0].Rows.Count > 0))
            {
                return sysModuleListData.Tables[0].Rows[0]["数据表名称"].ToString();
            }
            return string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet GetSysModuleListData(int functionCode)
        {
            string sql = SqlUtil.GetSelSql(null, "SysModuleList", "功能编号=@functionCode");
            // Clearing here also drops any parameters a caller had already set.
            this.ParamList.Clear();
            this.ParamList.Add("@functionCode", functionCode);
            return this.DataAccess.GetDBDataSet(sql, this.ParamList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int DelConfigData(AutoCoopCfgTable cfgTbl, string id)
        {
            string sql = SqlUtil.GetDelsql(cfgTbl.ToString(), "id=@id");

            this.ParamList.Clear();
            this.ParamList.Add("@id", id);
            // Returns the number of rows deleted, which is 0 when no row has that id.
            return this.DataAccess.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataSet GetDSAutoCoopConfigList(AutoCoopCfgTable piCfgTblEnum, string userID)
        {
            // kind and accepter are selected more than once under alias names, so the result has
            // extra columns (gnname, kindname, acceptername) holding the same raw values.
            string vsField = "id,gnid,kind as gnname,kind,kind as kindname,accepter, accepter as acceptername,zrrid,isgloble";
            if (piCfgTblEnum == AutoCoopCfgTable.EMAutoBizAssistCfg)
            {
                vsField += ",ExtendInfo";
            }
            string vsTablename = piCfgTblEnum.ToString();
            // Only rows whose zrrid equals the given user ID are returned.
            string vsWhere = "zrrid=@zrrid";

            string vsSql = SqlUtil.GetSelSql(vsField, vsTablename, vsWhere);

            this.ParamList.Clear();
            this.ParamList.Add("@zrrid", userID);

            DataSet vsDS = this.DataAccess.GetDBDataSet(CommandType.Text, vsSql, this.ParamList);
            return vsDS;
        }
    }
}
