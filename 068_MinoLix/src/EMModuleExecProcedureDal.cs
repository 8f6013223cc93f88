/*
 * Reads button-triggered stored-procedure settings from the EMModuleExecProcedureConfig table and
 * runs a configured procedure with arguments taken from a source DataSet. Both lookups clear and
 * refill the inherited ParamList before querying. The procedure's own arguments therefore go into
 * a separate EMParameterList that ExecProcedure builds.
 */
using System;
using System.Linq;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.Util.DS;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using System.Xml;

public class EMModuleExecProcedureDal : MinoLix.DA.DAOBase
{
    public EMModuleExecProcedureDal()
    {

    }



    public DataSet GetModuleExecBtn(int funId)
    {
        this.ParamList.Clear();
        this.ParamList.Add("@funId", funId);
        var sql = SqlUtil.GetSelSql("*", "EMModuleExecProcedureConfig", "TriggerType=" + (int)ExecProcedureTriggerTypeEnum.BtnTrigger + " and EMGNID=@funId ");
        return this.DataAccess.GetDBDataSet(sql, this.ParamList);
    }

    /// <summary>
    /// Like the public overload, but it also matches ProcedureName, which is bound as a parameter.
    /// </summary>
    private DataSet GetModuleExecBtn(int funId, string procedureName)
    {
        this.ParamList.Clear();
        this.ParamList.Add("@funId", funId);
        this.ParamList.Add("@ProcedureName", procedureName);
        var sql = SqlUtil.GetSelSql("*", "EMModuleExecProcedureConfig", "TriggerType=" + (int)ExecProcedureTriggerTypeEnum.BtnTrigger + " and ProcedureName=@ProcedureName and EMGNID=@funId  ");
        return this.DataAccess.GetDBDataSet(sql, this.ParamList);
    }

    public int ExecProcedure(int funId, string procedureName, DataSet sourceDs)
    {
        var paraDS = this.GetModuleExecBtn(funId, procedureName);
        // No matching config row means nothing runs and 0 is returned; when several rows match,
        // only the first is used.
        if (paraDS.IsEmptyRows())
        {
            return 0;
        }
        DataRow row = paraDS.Tables[0].Rows[0];
        string paraFieldList = row["ParameterFieldList"].ToString();
        string procedureNamer = row["ProcedureName"].ToString();
        EMParameterList paraList = new EMParameterList();
        if (!string.IsNullOrEmpty(paraFieldList))
        {
            // ParaName and ParaFieldName nodes are paired by position. Each ParaName gets the
            // value of the column named by its ParaFieldName in the first row of
            // sourceDs.Tables[0]. Example: ParaName @Id with ParaFieldName OrderId binds @Id to
            // row 0's OrderId.
            var doc = XmlOperator.Load(paraFieldList);
            XmlNodeList XmlParaName = XmlOperator.GetNodeList(doc, "ParaName");
            XmlNodeList XmlParaFieldName = XmlOperator.GetNodeList(doc, "ParaFieldName");
            for (int i = 0; i < XmlParaName.Count; i++)
            {
                if (sourceDs.Tables[0].Columns.Contains(XmlParaFieldName[i].InnerText))
                {
                    paraList.Add(XmlParaName[i].InnerText, sourceDs.Tables[0].Rows[0][XmlParaFieldName[i].InnerText]);
                }
                else
                {
                    // A configured column missing from the source table stops the call before the
                    // procedure runs.
                    throw new Exception("存储过程配置错误！");
                }
            }
        }
        // Runs the procedure named by the caller, with no arguments when ParameterFieldList is
        // empty, and returns what ExecuteNonQuery reports.
        return this.DataAccess.ExecuteNonQuery(CommandType.StoredProcedure, procedureName, paraList);


    }

}
