/*
 * Finds the stored procedures configured for a function id and an operation timing, then runs each
 * one. For each config row it reads an XML list of parameter names and field names, fetches the
 * current record through DBCommon().GetTableData(Gnid, keyVal), and pairs each name with that
 * record's field value by position. The method returns true only when every procedure ran with
 * every configured field found. Any exception is logged, the result becomes false, and no further
 * config rows are processed.
 */
using System;
using System.Linq;

using MinoLix.DataBaseClient;

using MinoLix.Util.Str;
using MinoLix.Util.DS;

using System.Data;
using System.Xml;
using MinoLix.Util.Xml;
using NLog;

public class AfterWorkFlowExecProDAL : MinoLix.DA.DAOBase
{
    public AfterWorkFlowExecProDAL()
    {
    }
    /// <summary>
    /// 执行系统、业务存储过程
    /// </summary>
    /// <param name="OperaotrModeEnum">查看、添加、修改、删除</param>
    /// <param name="Gnid">功能Id</param>
    /// <param name="keyVal">当前功能对应行的值，e,g：ID=ctx.GetAttrValue("PARTY_NO")--fromWorkflowApprove.aspx.cs</param>
    /// <returns></returns>
    public bool ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum OperaotrModeEnum, int Gnid, string keyVal)
    {
        // Starts true and becomes false either when a configured field is missing from the fetched
        // record or when any exception reaches the catch.
        bool reVal = true;
        try
        {
            int operater = (int)OperaotrModeEnum;

            // Selects config rows whose timing and function id match and whose TriggerType is 0 or
            // null; the 0 is concatenated into the SQL text, not passed as a parameter.
            string sql = SqlUtil.GetSelSql("*", @"EMModuleExecProcedureConfig"
                               , @"OperatorOpportunity=@OperatorOpportunity and EMGNID=@funId and (TriggerType="
                               + 0 + " or TriggerType is null)");
            // ParamList is state inherited from the base class, so it is cleared first to keep
            // earlier calls' parameters out of this query.
            ParamList.Clear();
            ParamList.Add("@OperatorOpportunity", operater);
            ParamList.Add("@funId", Gnid);
            DataSet ds = DaoService.GetDBDataSet(sql, ParamList);
            if (!DataSetUtil.IsEmptyRows(ds))
            {
                MinoLix.DataBaseClient.EMParameterList emList;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string paraSqlList = dr["ParameterFieldList"].ToString();
                    string procedureName = dr["ProcedureName"].ToString();
                    
                    emList = null;
                    string[] paraIds;
                    string paraIdArr = "";
                    System.Collections.Generic.List<string> valList = new System.Collections.Generic.List<string>();
                    // With an empty ParameterFieldList, emList stays null and the procedure runs without parameters.
                    if (paraSqlList != "" && paraSqlList != null)
                    {
                        emList = new MinoLix.DataBaseClient.EMParameterList();
                        XmlDocument oXmlDoc = XmlOperator.Load(paraSqlList);
                        // The ParaName and ParaFieldName lists are read in parallel by index, so
                        // the n-th name is bound to the value of the n-th field name.
                        var nl1 = XmlOperator.GetNodeList(oXmlDoc, "ParaName");
                        var nl2 = XmlOperator.GetNodeList(oXmlDoc, "ParaFieldName");

                        DataSet conidDs = new DataSet();
                        // The record is fetched from the function id and key value; only row 0 of
                        // table 0 is read, so an empty result throws on Rows[0] and ends in the
                        // catch.
                        conidDs = new DBCommon().GetTableData(Gnid, keyVal);
                        for (int indexer = 0; indexer < nl1.Count; indexer++)
                        {
                            paraIdArr += nl1[indexer].InnerText + ",";
                            if (conidDs.Tables[0].Columns.Contains(nl2[indexer].InnerText))
                            {
                                // Values are collected in order for pairing with names below.
                                valList.Add(conidDs.Tables[0].Rows[0][nl2[indexer].InnerText].ToString());
                            }
                            else
                            {
                                reVal = false;//配置的存储过程参数对应的查询参考不正确
                                NLog.LogManager.GetCurrentClassLogger().Error(procedureName + "配置错误");
                            }
                        }
                        // Strips the trailing comma added after each name.
                        paraIdArr = paraIdArr.Substring(0, paraIdArr.Length - 1);
                        // Example: ParaName nodes "@a" and "@b" give "@a,@b," then "@a,@b" then
                        // ["@a","@b"]. With no ParaName nodes, Substring gets length -1, throws,
                        // and the catch returns false.
                        paraIds = paraIdArr.Split(',');
                        int passIndex = 0;
                        foreach (string id in paraIds)
                        {

                            // Names and values pair by position; fewer values than names throws
                            // an out-of-range exception, which the catch handles.
                            emList.Add(id, valList[passIndex]);
                            passIndex++;
                        }
                    }
                    // Runs the procedure by its configured name, with the built parameter list or
                    // with null when no parameters are configured.
                    DaoService.ExecuteNonQuery(CommandType.StoredProcedure, procedureName, emList);
                }
            }
        }
        catch (Exception ex)
        {
            // Because the try wraps the whole loop, an exception on one config row also skips
            // every row after it.
            reVal = false;
            NLog.LogManager.GetCurrentClassLogger().Error(ex);
        }
        return reVal;
    }
}
