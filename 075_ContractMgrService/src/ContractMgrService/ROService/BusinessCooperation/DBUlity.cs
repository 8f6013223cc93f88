/*
 * Runs parameterized lookups, selects and deletes against the database through a single
 * IEMDataAccess created in the constructor. SQL text is assembled by SqlUtil or by concatenation
 * from the table, column and key names the caller supplies. Filter values go in as parameters
 * named after their key column with an @ prefix. GetMainBodyFieldValue chains two queries: it
 * reads the table name, key column and field name for a function code from sysmoduleList, then
 * selects that field for the given source ID.
 */
namespace ContractMgrService.ROService.BusinessCooperation
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Data;
    using MinoLix.Common.EmException;
    using MinoLix.Util.Str;
    using MinoLix.Util.Xml;
    using MinoLix.DataBaseClient;
    using System.Data.SqlClient;

    public class DBUlity
    {
        private IEMDataAccess tempinf;
        /// <summary>
        /// Shared by GetFieldAccordId, GetMainBodyFieldValue and GetDsAccordPrimaryKey, each of
        /// which clears it first, so calls on one instance must not overlap. The other two methods
        /// build their own list.
        /// </summary>
        private EMParameterList tempParamList;

        public IEMDataAccess Tempinf
        {
            get { return tempinf; }
            set { tempinf = value; }
        }

        public DBUlity()
        {
            tempinf = ROService.Common.DataAccessCreator.Create();
            tempParamList = new EMParameterList();
        }

        /// <summary>
        /// 根据给定主键名、给定主键值和表名得到相应字段值
        /// </summary>
        public T GetFieldAccordId<T, K>(string primaryKeyName, K primaryKeyValue, string tableName, string fieldName)
        {
            tempParamList.Clear();
            // The parameter name comes from the key column: for example, key Id gives @Id and the
            // condition Id=@Id.
            tempParamList.Add("@" + primaryKeyName, primaryKeyValue);

            string sql = SqlUtil.GetSelSql(fieldName, tableName, primaryKeyName + "=@" + primaryKeyName);
            DataSet ds = tempinf.GetDBDataSet(sql, tempParamList);

            try
            {
                // Only the first row is used. No row, a missing column, or a value that does not
                // unbox to exactly T (including DBNull) falls into the catch, is logged, and
                // yields default(T); for example, an int column requested as long returns 0.
                object value = ds.Tables[0].Rows[0][fieldName];
                return (T)value;
            }
            catch(Exception ex)
            {
                ExceptionHandler.GetMessageAndLogByException(ex);
                return default(T);
            }
        }

        /// <summary>
        /// 获取功能编号对应字段的字段值
        /// </summary>
        public string GetMainBodyFieldValue(int funCode, string sourceID)
        {
            string tableName = string.Empty;
            string fieldName = string.Empty;
            string primaryKeyName = string.Empty;

            tempParamList.Clear();
            tempParamList.Add("@功能编号", funCode);

            string sql = SqlUtil.GetSelSql("数据表名称,关键字段名称,主体字段名称", "sysmoduleList", "功能编号=@功能编号");
            DataSet ds = tempinf.GetDBDataSet(sql, tempParamList);

            // An unknown function code returns null before the second query runs.
            if (ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }
            tableName = ds.Tables[0].Rows[0]["数据表名称"].ToString();
            fieldName = ds.Tables[0].Rows[0]["主体字段名称"].ToString();
            primaryKeyName = ds.Tables[0].Rows[0]["关键字段名称"].ToString();

            tempParamList.Clear();
            // The source ID is bound as a string, whatever the type of the key column.
            tempParamList.Add("@" + primaryKeyName, sourceID);
            sql = SqlUtil.GetSelSql(fieldName, tableName, primaryKeyName + "=@" + primaryKeyName);
            object scalarValue = tempinf.ExecuteScalar(CommandType.Text, sql, tempParamList);
            // A null from ExecuteScalar (no matching row) gives null, while a DBNull value would
            // become an empty string through ToString.
            string fieldValue = scalarValue == null ? null : scalarValue.ToString();
            return fieldValue;
        }

        /// <summary>
        /// 根据主键值读取对应数据
        /// </summary>
        public DataSet GetDsAccordPrimaryKey<P>(string primaryKeyName, P primaryKeyValue, string outFields, string tableName)
        {
            tempParamList.Clear();
            tempParamList.Add("@" + primaryKeyName, primaryKeyValue);
            string sql = SqlUtil.GetSelSql(outFields, tableName, primaryKeyName + "=@" + primaryKeyName);
            return tempinf.GetDBDataSet(sql, tempParamList);
        }

        /// <summary>
        /// 根据表格名、字段名生成对应数据集的XML
        /// </summary>
        public string GetDataSetXMLWithSchema(string sourceID, int funCode, string tableName, string fieldList)
        {
            StringBuilder sb = new StringBuilder();
            EMParameterList param = new EMParameterList();
            // A null sourceID is bound as the empty string, so the query matches rows whose 来源编号
            // is empty.
            param.Add("@来源编号", sourceID ?? string.Empty);
            param.Add("@功能编号", funCode);
            // fieldList and tableName go straight into the SQL text; only the two filter values
            // are parameters.
            string sql = "SELECT " + fieldList + " FROM " + tableName + " WHERE 来源编号=@来源编号 AND 功能编号=@功能编号";
            sb.Append(DSXmlConvertor.GetXmlFromDS(tempinf.GetDBDataSetWithSchema(sql, param, SchemaType.Mapped)));
            return sb.ToString();
        }

        /// <summary>
        /// 根据主键值删除某表格中该主键所对应记录
        /// </summary>
        public int DeleteRecordAccordPrimaryKey<T>(string priamryKeyName, T primarykeyValue, string table)
        {
            // Uses a fresh parameter list, leaving tempParamList untouched. Returns the number of
            // affected rows, which is 0 when no row matches.
            EMParameterList param = new EMParameterList();
            param.Add("@" + priamryKeyName, primarykeyValue);
            string delsql = SqlUtil.GetDelsql(table, priamryKeyName + "=@" + priamryKeyName);
            int count = tempinf.ExecuteNonQuery(CommandType.Text, delsql, param);
            return count;
        }
    }
}
