/*
 * Wraps RemMainModuleDataVindicatePageConfigServerMethods. It converts a table or view schema
 * string into a DataSet and saves field property information for a function code, turning a failed
 * server call into an exception.
 */
using System;
using System.Data;
using MinoLix.OperateDataSet;
using System.Data.SqlClient;



public class RemMainModuleDataVindicatePageConfigConfigOp
{
    RemMainModuleDataVindicatePageConfigServerMethods RFCSM;

    public RemMainModuleDataVindicatePageConfigConfigOp()
    {
        this.RFCSM = new RemMainModuleDataVindicatePageConfigServerMethods();
    }
    public DataSet GetTableSchema(string TableOrViewName)
    {
        string errString = "";
        string Schema = "";
        DataSet ds = null;
        // A failed call throws with the server's error text; on success the schema string is
        // converted into a DataSet.
        bool Result = this.RFCSM.GetTableSchema(TableOrViewName, out  Schema, out errString);
        if (!Result)
        {
            throw new Exception(errString);
        }
        ds = OperateDataSet.ToDataSet(Schema);
        return ds;
    }


    /// <summary>
    /// 保存字段信息
    /// </summary>
    internal void SaveMainModuleDataVindicateFieldPropery(string Language, int iFunCode, string FieldPropertyInfo)
    {
        string strErrorText = "";

        bool result1 = this.RFCSM.SaveMainModuleDataVindicateFieldPropery(iFunCode, Language, FieldPropertyInfo, out strErrorText);
        // A failed save throws only when the server supplies error text; a failure with empty or
        // null text returns silently.
        if (!result1)
        {
            if (strErrorText != null && strErrorText.Length > 0)
            {
                throw new Exception(strErrorText);
            }
        }
    }


}
