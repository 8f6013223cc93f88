/*
 * Deletes, reads and writes rows of a table chosen at run time. The table and key field are passed
 * as names, and the key value is bound as a parameter. The two DataSet writers get a DbDataAdapter
 * and DbCommandBuilder from DaoService and use the DataSet's DataSetName as the table name. The
 * builder derives INSERT or UPDATE commands from a SELECT on that table, and both objects are
 * disposed afterwards.
 */
using System;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Service;
using System.Data;
using MinoLix.Util.Str;
using System.Data.Common;
using System.Data.SqlClient;

public class RelationBizDetailDAL : DAOBase
{
    public void DeleteRelationData(string tableName, string conditionFieldName, string conditionFieldVal)
    {
        // Table and field names are concatenated into the SQL text; only the value is bound.
        string delSql = SqlUtil.GetDelsql(tableName, conditionFieldName + "=@conditionFieldVal");
        ParamList.Clear();
        ParamList.Add("@conditionFieldVal", conditionFieldVal);
        DaoService.ExecuteNonQuery(CommandType.Text, delSql, ParamList);
    }
    public DataSet GetRelationDataSet(string tableName, string conditionFieldName, string conditionFieldVal)
    {
        string selSql = SqlUtil.GetSelSql("*", tableName, conditionFieldName + "=@conditionFieldVal");
        ParamList.Clear();
        ParamList.Add("@conditionFieldVal", conditionFieldVal);
        return DaoService.GetDBDataSet(selSql, ParamList);

    }

    public void InsertDataSetToDB(DataSet ds)
    {

        IEMDataAccess _accessdb = DaoService;
        DbDataAdapter da = _accessdb.GetDBDataAdapter();
        DbCommandBuilder comBuilder = _accessdb.GetDBCommandBuilder(da);
        da.SelectCommand = _accessdb.GetDbCommand(_accessdb.GetDbConn());
        // WHERE 1<>1 returns no rows, giving the command builder only the column schema it needs
        // to generate the INSERT.
        da.SelectCommand.CommandText = "SELECT * FROM " + ds.DataSetName + " WHERE 1<>1";
        try
        {
            da.InsertCommand = comBuilder.GetInsertCommand();
            da.Update(ds);
            comBuilder.Dispose();
            da.Dispose();

        }
        catch (SqlException ex)
        {
            NLog.LogManager.GetCurrentClassLogger().Debug(ex);
            comBuilder.Dispose();
            da.Dispose();
            throw;

        }
    }
    public void UpdateDataSetToDB(DataSet ds, string relationfieldName, string relationfieldVal)
    {

        IEMDataAccess _accessdb = DaoService;
        DbDataAdapter da = _accessdb.GetDBDataAdapter();
        DbCommandBuilder comBuilder = _accessdb.GetDBCommandBuilder(da);
        da.SelectCommand = _accessdb.GetDbCommand(_accessdb.GetDbConn());
        da.SelectCommand.CommandText = "SELECT * FROM " + ds.DataSetName + " WHERE " + relationfieldName + "=@relationfieldVal";
        DbParameter relationParam = da.SelectCommand.CreateParameter();
        relationParam.ParameterName = "@relationfieldVal";
        // A null relationfieldVal is bound as an empty string.
        relationParam.Value = (object)relationfieldVal ?? "";
        da.SelectCommand.Parameters.Add(relationParam);
        try
        {
            // GetUpdateCommand needs key columns in the SELECT schema to build the UPDATE's WHERE
            // clause. Update then writes the modified rows of the DataSet.
            da.UpdateCommand = comBuilder.GetUpdateCommand();
            da.Update(ds);

            comBuilder.Dispose();
            da.Dispose();


        }
        catch (SqlException sqlEx)
        {
            comBuilder.Dispose();
            da.Dispose();
            if (sqlEx.Number == 2627)//主键不可重复错误代码
            {
                // SQL Server error 2627 becomes a plain Exception with the message 主键重复, and any
                // other SqlException is rethrown unchanged.
                throw new Exception("主键重复");
            }
            else
            {
                throw sqlEx;
            }
        }
    }
}
