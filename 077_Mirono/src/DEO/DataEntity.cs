/*
 * Lets entities read and write their own database row by reflection, using a shared static map
 * from each entity type name to its list of registered properties. Static lookups turn a type name
 * into that list or into single properties, and instance members (indexer, GetValue, SetValue,
 * Clone, the condition checks) call them with the entity's DataEntityType name, so SetType must
 * run before any of them. Delete, Fill and Update build parameterized SQL whose WHERE clause pairs
 * each key column's FieldAttribute Name with a numbered parameter, and the matching parameter list
 * is built in the same key order. Update selects the stored row (by backed-up keys first, then by
 * current keys), copies property values into it or into a new row, and lets a data adapter write
 * it back.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Data;
using MinoLix.DataBaseClient;
using System.Data.Common;

namespace Mirono.DEO
{
    /// <summary>
    /// Base data entity object
    /// </summary>
    public abstract class DataEntity : IComparable
    {
        /// <summary>
        /// Keyed by entity type name; every static lookup here reads it, and an unregistered name
        /// makes those lookups return null because the KeyNotFoundException is caught.
        /// </summary>
        protected static Dictionary<string, List<DataEntityProperty>> entityFieldPropertyList = new Dictionary<string, List<DataEntityProperty>>();

        /// <summary>
        /// One-entry cache used only by SelectPropertyByAttributeFieldValue: the last type name it
        /// resolved and that type's property list, so repeated calls for the same type skip the
        /// dictionary lookup.
        /// </summary>
        private static string previousUsedType = string.Empty;
        private static List<DataEntityProperty> previousUsedPropertyList = null;

        /// <summary>
        /// Compares entity to an object
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns>1 if large -1 if smaller and 0 if equal</returns>
        public abstract int CompareTo(object obj);

        /// <summary>
        /// Serializes entity
        /// </summary>
        /// <returns>Entity xml</returns>
        public abstract string GetXml();

        /// <summary>
        /// Reads entity from xml
        /// </summary>
        /// <param name="xml">Entity xml</param>
        public abstract void ReadXml(string xml);

        /// <summary>
        /// Its Name is the key that every instance member uses to find the registered properties.
        /// </summary>
        private DataEntityType type;

        /// <summary>
        /// Gets the type of the data entity.
        /// </summary>
        /// <value>The type.</value>
        public DataEntityType Type { get { return type; } }

        /// <summary>
        /// Sets and gets the value of a property
        /// </summary>
        /// <value>Value</value>
        public object this[string propertyName]
        {
            // Reads an unknown property name as null; writing one is silently ignored, as SetValue
            // skips names it can't resolve.
            get { return GetValue(propertyName); }
            set { SetValue(propertyName, value); }
        }

        /// <summary>
        /// Instance members that read type.Name depend on this having been called first.
        /// </summary>
        internal void SetType(DataEntityType type)
        {
            this.type = type;
        }

        /// <summary>
        /// Selects a property by an attribute value
        /// </summary>
        /// <param name="type">Entity type</param>
        /// <param name="attributeType">Attribute type</param>
        /// <param name="fieldName">Attribute field name</param>
        /// <param name="value">Attribute field value</param>
        /// <returns>Property</returns>
        public static DataEntityProperty SelectPropertyByAttributeFieldValue(string type, Type attributeType, string fieldName, object value)
        {
            List<DataEntityProperty> properties = null;

            // A cache hit reuses the stored list without touching the dictionary.
            if (type == previousUsedType)
                properties = previousUsedPropertyList;
            else
            {
                try
                {
                    properties = entityFieldPropertyList[type];

                    // The cache is updated only after the key was found, so a failed lookup leaves
                    // the previous entry in place.
                    previousUsedType = type;
                    previousUsedPropertyList = properties;
                }
                catch (KeyNotFoundException)
                {
                    return null;
                }
            }

            // Linear scan; the first property whose attribute field equals value wins. Properties
            // lacking the attribute give null and are skipped, so a null value never matches.
            // Example: FieldAttribute, "Name", "ID" returns the property mapped to column ID.
            for (int i = 0; i < properties.Count; i++)
            {
                object o = GetPropertyAttributeFieldValue(properties[i], attributeType, fieldName);

                if (o != null && o.Equals(value))
                    return properties[i];
            }

            return null;
        }

        /// <summary>
        /// Selects a property list by attribute field names
        /// </summary>
        /// <param name="type">Entity type</param>
        /// <param name="attributeTypeList">Attribute type list</param>
        /// <param name="attributePropertyNameList">Attribute property name list</param>
        /// <param name="valueList">Value list</param>
        /// <returns>Property list</returns>
        public static DataEntityProperty[] GetPropertyListByAttributeFieldNames(string type, Type[] attributeTypeList, string[] attributePropertyNameList, object[] valueList)
        {
            List<DataEntityProperty> properties = new List<DataEntityProperty>();

            // Element i of the result is the match for the i-th type, field name and value, or
            // null if none matched; the other two arrays must be at least as long as
            // attributeTypeList.
            for (int i = 0; i < attributeTypeList.Length; i++)
                properties.Add(SelectPropertyByAttributeFieldValue(type, attributeTypeList[i], attributePropertyNameList[i], valueList[i]));

            return properties.ToArray();
        }

        /// <summary>
        /// Selects a property by it's name
        /// </summary>
        /// <param name="type">Entity type</param>
        /// <param name="propertyName">Property name</param>
        /// <returns>Property</returns>
        public static DataEntityProperty GetPropertyByName(string type, string propertyName)
        {
            List<DataEntityProperty> properties = null;

            // Unlike SelectPropertyByAttributeFieldValue, this goes to the dictionary on every
            // call.
            try
            {
                properties = entityFieldPropertyList[type];
            }
            catch (KeyNotFoundException)
            {
                return null;
            }

            for (int i = 0; i < properties.Count; i++)
            {
                // String == is an ordinal, case-sensitive comparison, so "id" does not find "Id".
                if (properties[i].Name == propertyName)
                    return properties[i];
            }

            return null;
        }

        /// <summary>
        /// Selects a property list by their names
        /// </summary>
        /// <param name="type">Entity type</param>
        /// <param name="propertyNameList">Property name list</param>
        /// <returns>Property list</returns>
        public static DataEntityProperty[] GetPropertyListByNames(string type, string[] propertyNameList)
        {
            List<DataEntityProperty> properties = new List<DataEntityProperty>();

            // A null name list yields an empty array; each unknown name yields a null entry at its
            // own position.
            if (propertyNameList != null)
            {
                for (int i = 0; i < propertyNameList.Length; i++)
                    properties.Add(GetPropertyByName(type, propertyNameList[i]));
            }

            return properties.ToArray();
        }

        /// <summary>
        /// Selects a property list by an entity type
        /// </summary>
        /// <param name="type">Entity type</param>
        /// <returns>Property list (reutrns null when no type was registered)</returns>
        public static DataEntityProperty[] GetPropertyList(string type)
        {
            try
            {
                // ToArray returns a new array, so callers can't add to or remove from the
                // registered list through it.
                return entityFieldPropertyList[type].ToArray();
            }
            catch (KeyNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// Compares the values of a property
        /// </summary>
        /// <param name="propertyName">Property name</param>
        /// <param name="value">Value</param>
        /// <returns>Returns true when equal</returns>
        public bool IsConditionTrue(string propertyName, object value)
        {
            DataEntityProperty property = GetPropertyByName(type.Name, propertyName);

            // An unknown property counts as not equal.
            if (property == null)
                return false;

            // object.Equals treats two nulls as equal and otherwise compares boxed values by
            // Equals, so an int 5 does not equal a long 5.
            return object.Equals(property.GetValue(this), value);
        }

        /// <summary>
        /// Compares the values of multiple properties (AND is used)
        /// </summary>
        /// <param name="propertyNameList">Property names</param>
        /// <param name="valueList">Values</param>
        /// <returns>Returns false when not all equal</returns>
        public bool IsConditionTrue(string[] propertyNameList, object[] valueList)
        {
            // AND over all pairs, stopping at the first mismatch; an empty name list returns true,
            // and valueList must be at least as long as propertyNameList.
            for (int i = 0; i < propertyNameList.Length; i++)
            {
                if (!IsConditionTrue(propertyNameList[i], valueList[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the value of a property
        /// </summary>
        /// <param name="propertyName">Property name</param>
        /// <param name="value">Value</param>
        public void SetValue(string propertyName, object value)
        {
            DataEntityProperty p = GetPropertyByName(this.Type.Name, propertyName);

            if (p != null)
                p.SetValue(this, value);
        }

        /// <summary>
        /// Gets the value of a property
        /// </summary>
        /// <param name="propertyName">Property name</param>
        /// <returns>Value</returns>
        public object GetValue(string propertyName)
        {
            DataEntityProperty p = GetPropertyByName(type.Name, propertyName);

            if (p != null)
                return p.GetValue(this);

            return null;
        }

        /// <summary>
        /// Gets the value of a data entity property attribute field
        /// </summary>
        /// <param name="propertyInfo">Property info</param>
        /// <param name="attributeType">Attribute type</param>
        /// <param name="fieldName">Attribute field name</param>
        /// <returns>Field value (returns null when attribute doesnt exist)</returns>
        public static object GetPropertyAttributeFieldValue(DataEntityProperty propertyInfo, Type attributeType, string fieldName)
        {
            // Reads the attribute's public property named fieldName by reflection; if the
            // attribute exists but has no such property, GetProperty returns null and the call
            // throws NullReferenceException.
            object attribute = propertyInfo.GetAttribute(attributeType);

            if (attribute == null)
                return null;

            return attribute.GetType().GetProperty(fieldName).GetValue(attribute, null);
        }

        /// <summary>
        /// Returns a clone of the entity
        /// </summary>
        /// <returns>Entity clone</returns>
        public DataEntity Clone()
        {
            // A new instance from the entity type receives each registered property by name;
            // oldPrimaryKeyValues is not registered and so is not carried over.
            DataEntity o = type.Create();
            DataEntityProperty[] properties = GetPropertyList(type.Name);

            for (int i = 0; i < properties.Length; i++)
                o.SetValue(properties[i].Name, GetValue(properties[i].Name));

            return o;
        }

        /// <summary>
        /// Keeps registration order; that order fixes the parameter numbering, so the SQL text, the
        /// parameter list and the key backup must all use it.
        /// </summary>
        private static DataEntityProperty[] GetPrimaryKeyList(DataEntityProperty[] properties)
        {
            List<DataEntityProperty> l = new List<DataEntityProperty>();

            for (int i = 0; i < properties.Length; i++)
            {
                if (properties[i].GetAttribute(typeof(PrimaryKeyAttribute)) != null)
                    l.Add(properties[i]);
            }

            return l.ToArray();
        }

        /// <summary>
        /// Copies each EMParameter name and value into a provider parameter created by this
        /// command.
        /// </summary>
        private static void AddParameters(DbCommand command, EMParameterList paramList)
        {
            for (int i = 0; i < paramList.Count; i++)
            {
                DbParameter p = command.CreateParameter();

                p.ParameterName = paramList[i].EMParamName;
                p.Value = paramList[i].EMParamValue;

                command.Parameters.Add(p);
            }
        }

        internal static void ExecuteNonQueryWithTransaction(string sql, EMParameterList paramList, DbConnection connection, DbTransaction transaction)
        {
            DbCommand command = connection.CreateCommand();

            command.CommandType = CommandType.Text;
            command.CommandText = sql;

            AddParameters(command, paramList);

            // The command is disposed on both success and failure, and throw; rethrows the
            // original exception with its stack trace.
            try
            {
                command.Transaction = transaction;
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch
            {
                command.Dispose();
                throw;
            }
        }

        private static void AddPrimaryKeyListSqlStatement(string paramPrefix, DataEntityProperty[] pkList, StringBuilder sql)
        {
            for (int i = 0; i < pkList.Length; i++)
            {
                sql.Append(GetPropertyAttributeFieldValue(pkList[i], typeof(FieldAttribute), "Name"));
                sql.Append("=");
                sql.Append(paramPrefix + i);

                if (i < pkList.Length - 1)
                    sql.Append(" AND ");
            }
        }

        internal EMParameterList CreatePrimaryKeySqlParameterList(string paramPrefix, bool useOldPrimaryKeys)
        {
            DataEntityProperty[] properties = GetPropertyList(type.Name);
            EMParameterList paramList = new EMParameterList();
            DataEntityProperty[] pkList = GetPrimaryKeyList(properties);

            for (int i = 0; i < pkList.Length; i++)
            {
                EMParameter param = new EMParameter();

                param.EMParamName = paramPrefix + i;

                // Backed-up keys are used only when a backup exists and the caller asks for them;
                // index i of the backup lines up with key i because both come from
                // GetPrimaryKeyList.
                object value = oldPrimaryKeyValues != null && useOldPrimaryKeys != false ? oldPrimaryKeyValues[i] : pkList[i].GetValue(this);

                // Null and DateTime.MinValue are both sent as DBNull.Value.
                param.EMParamValue = value == null || value.Equals(DateTime.MinValue) ? DBNull.Value : value;

                paramList.Add(param);
            }

            return paramList;
        }

        internal static string CreateDeleteSqlStatement(DataEntityType type)
        {
            StringBuilder sql = new StringBuilder();
            DataEntityProperty[] properties = GetPropertyList(type.Name);

            sql.Append("DELETE FROM ");
            sql.Append(GetTableName(type));
            sql.Append(" WHERE ");

            AddPrimaryKeyListSqlStatement("@dpk", GetPrimaryKeyList(properties), sql);

            return sql.ToString();
        }

        /// <summary>
        /// Deletes an entity
        /// </summary>
        /// <param name="dataAccess">Database access</param>
        public void Delete(IEMDataAccess dataAccess)
        {
            // Deletes by the current key values, ignoring any backup.
            string sql = CreateDeleteSqlStatement(type);
            EMParameterList paramList = CreatePrimaryKeySqlParameterList("@dpk", false);

            dataAccess.ExecuteNonQuery(CommandType.Text, sql, paramList);
        }

        /// <summary>
        /// Deletes an entity within a transaction
        /// </summary>
        /// <param name="connection">Database connection</param>
        /// <param name="transaction">Transaction</param>
        public void Delete(DbConnection connection, DbTransaction transaction)
        {
            string sql = CreateDeleteSqlStatement(type);
            EMParameterList paramList = CreatePrimaryKeySqlParameterList("@dpk", false);

            // Runs the command on the given connection inside the given transaction instead of
            // through dataAccess.
            ExecuteNonQueryWithTransaction(sql, paramList, connection, transaction);
        }

        /// <summary>
        /// Gives the entity random values for it's properties (properties still have to have their types registered!)
        /// </summary>
        /// <param name="maxNumericValue">Max numeric value for int and double</param>
        /// <param name="stringLength">Random strings' length</param>
        public void Random(int maxNumericValue, int stringLength)
        {
            // Builds a fresh Random; the internal overload lets callers share one generator across
            // many entities.
            Random(new Random(), maxNumericValue, stringLength);
        }

        internal void Random(Random rnd, int maxNumericValue, int stringLength)
        {
            DataEntityProperty[] properties = GetPropertyList(type.Name);

            for (int i = 0; i < properties.Length; i++)
            {
                // Both int and double get rnd.Next(maxNumericValue), a value from 0 to
                // maxNumericValue - 1; properties of other types than int, double, bool and string
                // are left unchanged.
                if (properties[i].Type.Equals(typeof(int)) || properties[i].Type.Equals(typeof(double)))
                    properties[i].SetValue(this, rnd.Next(maxNumericValue));
                else if (properties[i].Type.Equals(typeof(bool)))
                    properties[i].SetValue(this, rnd.NextDouble() <= 0.5);
                else if (properties[i].Type.Equals(typeof(string)))
                {
                    StringBuilder randomString = new StringBuilder(stringLength);

                    for (int j = 0; j < stringLength; j++)
                        randomString.Append(Convert.ToString(Convert.ToChar(rnd.Next(33, 127))));

                    properties[i].SetValue(this, randomString.ToString());
                }
            }
        }

        /// <summary>
        /// Writes into the first row of the first table, and only for properties whose field name
        /// exists as a column there.
        /// </summary>
        private void UpdateDataSetToDB(DataSet ds)
        {
            DataEntityProperty[] properties = GetPropertyList(type.Name);

            for (int i = 0; i < properties.Length; i++)
            {
                string fieldName = (string)GetPropertyAttributeFieldValue(properties[i], typeof(FieldAttribute), "Name");

                if (ds.Tables[0].Columns.Contains(fieldName))
                    ds.Tables[0].Rows[0][fieldName] = properties[i].GetValue(this);
            }
        }

        /// <summary>
        /// Key values saved by BackupPrimaryKeyValues or restored from xml, so an update can still
        /// find the stored row after key properties were changed.
        /// </summary>
        private object[] oldPrimaryKeyValues;

        internal object[] OldPrimaryKeyValues { get { return oldPrimaryKeyValues; } set { oldPrimaryKeyValues = value; } }

        /// <summary>
        /// Backups the primary keys for a later update
        /// </summary>
        public void BackupPrimaryKeyValues()
        {
            // Call this before changing key properties; values are stored in the same key order
            // the parameter list uses.
            DataEntityProperty[] pkList = GetPrimaryKeyList(GetPropertyList(type.Name));
            oldPrimaryKeyValues = new object[pkList.Length];

            for (int i = 0; i < pkList.Length; i++)
                oldPrimaryKeyValues[i] = pkList[i].GetValue(this);
        }

        private DataSet SelectDataSetForUpdate(IEMDataAccess dataAccess, DbConnection connection, DbTransaction transaction)
        {
            DataSet ds = null;

            // Looks up the row by the backed-up keys first; if that fails or no backup exists, it
            // retries with the current keys.
            if (oldPrimaryKeyValues != null)
                ds = SelectDataSet(dataAccess, connection, transaction, true);

            if (ds == null || ds.Tables[0].Rows.Count == 0)
                ds = SelectDataSet(dataAccess, connection, transaction, false);

            // With no stored row found, an empty new row is added so the adapter will insert
            // instead of update. Example: keys backed up as 5 and changed to 6 finds row 5, which
            // then gets the new values including key 6.
            if (ds.Tables[0].Rows.Count == 0)
                ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());

            return ds;
        }

        /// <summary>
        /// Updates an entity
        /// </summary>
        /// <param name="dataAccess">Database access</param>
        public void Update(IEMDataAccess dataAccess)
        {
            DataSet ds = SelectDataSetForUpdate(dataAccess, null, null);
            UpdateDataSetToDB(ds);

            DbDataAdapter adapter = dataAccess.GetDBDataAdapter();
            // The select that follows matches no rows (1<>1) and only exposes the table's columns,
            // the shape a command builder needs to derive insert and update statements.
            dataAccess.GetDBCommandBuilder(adapter);

            adapter.SelectCommand = dataAccess.GetDbCommand();
            adapter.SelectCommand.CommandText = "SELECT * FROM " + GetTableName(type) + " WHERE 1<>1";

            // The adapter turns an added row into an insert and a modified row into an update.
            adapter.Update(ds);
        }

        /// <summary>
        /// Updates an entity within a transaction
        /// </summary>
        /// <param name="dataAccess">Database access</param>
        public void Update(IEMDataAccess dataAccess, DbConnection connection, DbTransaction transaction)
        {
            DataSet ds = SelectDataSetForUpdate(dataAccess, connection, transaction);
            UpdateDataSetToDB(ds);

            DbDataAdapter adapter = dataAccess.GetDBDataAdapter();

            dataAccess.GetDBCommandBuilder(adapter);

            adapter.SelectCommand = dataAccess.GetDbCommand(connection);
            adapter.SelectCommand.CommandText = "SELECT * FROM " + GetTableName(type) + " WHERE 1<>1";
            // The select command must join the transaction so that the update it shapes runs
            // inside the same transaction.
            adapter.SelectCommand.Transaction = transaction;

            adapter.Update(ds);
        }

        internal static string GetTableName(DataEntityType type)
        {
            // The table name is the Name field of the TableAttribute on the entity type.
            return (string)type.GetTypeAttributeFieldValue(typeof(TableAttribute), "Name");
        }

        internal static string CreateSelectSqlStatement(DataEntityType type, DataEntityProperty[] pkList)
        {
            StringBuilder sql = new StringBuilder();

            sql.Append("SELECT * FROM ");
            sql.Append(GetTableName(type));

            // Without key properties the WHERE clause is left out and the statement selects every
            // row.
            if (pkList != null && pkList.Length > 0)
            {
                sql.Append(" WHERE ");
                AddPrimaryKeyListSqlStatement("@spk", pkList, sql);
            }

            return sql.ToString();
        }

        internal static DataSet SelectDataSetFromDBWithTransaction(string tableName, string sql, EMParameterList paramList, IEMDataAccess dataAccess, DbConnection connection, DbTransaction transaction)
        {
            // The transactional path needs both connection and transaction; if either is missing
            // the query goes through dataAccess.
            if (connection == null || transaction == null)
            {
                DataSet dsr = dataAccess.GetDBDataSet(sql, paramList);
                dsr.DataSetName = tableName;
                return dsr;
            }

            DbDataAdapter adapter = dataAccess.GetDBDataAdapter();

            adapter.SelectCommand = connection.CreateCommand();
            adapter.SelectCommand.CommandType = CommandType.Text;
            adapter.SelectCommand.Transaction = transaction;
            adapter.SelectCommand.CommandText = sql;

            AddParameters(adapter.SelectCommand, paramList);

            DataSet ds = new DataSet();

            try
            {
                // The adapter is disposed on both success and failure; DataSetName is set to the
                // table name on both paths.
                adapter.Fill(ds);
                ds.DataSetName = tableName;
                adapter.Dispose();

                return ds;
            }
            catch
            {
                adapter.Dispose();
                throw;
            }
        }

        private DataSet SelectDataSet(IEMDataAccess dataAccess, DbConnection connection, DbTransaction transaction, bool useOldPrimaryKeys)
        {
            // Uses the "@spk" prefix for both the SQL and the parameters so their names match.
            string sql = CreateSelectSqlStatement(type, GetPrimaryKeyList(GetPropertyList(type.Name)));
            EMParameterList paramList = CreatePrimaryKeySqlParameterList("@spk", useOldPrimaryKeys);
            return SelectDataSetFromDBWithTransaction(GetTableName(type), sql, paramList, dataAccess, connection, transaction);
        }

        private void CopyFirst(DataEntitySet es)
        {
            // An empty set leaves the entity as it is; with several rows only the first is copied.
            if (es.Items.Count == 0)
                return;

            DataEntityProperty[] properties = GetPropertyList(type.Name);

            for (int i = 0; i < properties.Length; i++)
                SetValue(properties[i].Name, es[0].GetValue(properties[i].Name));
        }

        /// <summary>
        /// Fills an entity with 1 row (if entity doesnt exist a new one is created)
        /// </summary>
        /// <param name="dataAccess">Database acess</param>
        public void Fill(IEMDataAccess dataAccess)
        {
            // Selects by the current key values, so key properties must be set before calling; if
            // no row matches, the entity keeps its values.
            DataEntitySet es = type.CreateDataEntitySet();
            DataSetToDataEntitySetConverter.FillEntitySet(type, SelectDataSet(dataAccess, null, null, false), es);
            CopyFirst(es);
        }

        /// <summary>
        /// Fills an entity with one row (if entity doesnt exist a new one is created)
        /// </summary>
        /// <param name="dataAccess">Database acess</param>
        public void Fill(IEMDataAccess dataAccess, DbConnection connection, DbTransaction transaction)
        {
            // Same as the other overload, but the select runs on the given connection within the
            // transaction when both are given.
            DataEntitySet es = type.CreateDataEntitySet();
            DataSetToDataEntitySetConverter.FillEntitySet(type, SelectDataSet(dataAccess, connection, transaction, false), es);
            CopyFirst(es);
        }
    }
}
