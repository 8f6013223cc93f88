/*
 * Reads workflow data: one step's row by workflow code and step code, the number of workflow
 * instances for a source document, and the distinct pairs of function number and source type found
 * in the instance table.
 */
using System;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
using System.Data;
using System.Data.SqlClient;


public class WFStateDAL : DAOBase
{
    public WFStateDAL() { }

    /// <summary>
    /// 根据工作流编码和工作流步骤编码取步骤信息
    /// </summary>
    public System.Data.DataSet GetWorkFlowStepData(string wfcode,int wfStepCode)
    {
        string strSql = SqlUtil.GetSelSql("*", "流程步骤表", "流程编号=@wfcode and 流程步骤编号=@wfStepCode");
        ParamList.Clear();
        ParamList.Add("@wfcode", wfcode);
        ParamList.Add("@wfStepCode", wfStepCode);
        return DaoService.GetDBDataSet(CommandType.Text,strSql, ParamList);
    }

    /// <summary>
    /// 判断某一来源单据是否进入了工作流
    /// </summary>
    public int JudgeInWorkFlow(string sourceID)
    {
        string strSQL = SqlUtil.GetSelSql("count(*)", "流程实例表", "来源编号=@SourceID");
        ParamList.Clear();
        ParamList.Add("@SourceID",sourceID);
        // Convert.ToInt32 turns the scalar into the count; a value above zero means instances
        // exist for that source.
        return Convert.ToInt32(DaoService.ExecuteScalar(CommandType.Text, strSQL, ParamList));
    }

    /// <summary>
    /// 取得流程实例表数据集
    /// </summary>
    public DataSet GetWorkFlowExampDS()
    {
        DataSet sysModuleList = new DataSet();
        string strSql =
            "SELECT     功能编号, 来源类型    "
            + "FROM    流程实例表    "
            + "GROUP BY 功能编号, 来源类型";
        // The fixed query binds no parameters, so null is passed instead of ParamList; GROUP BY
        // returns one row for each distinct pair.
        sysModuleList = DaoService.GetDBDataSet(CommandType.Text, strSql, null);
        return sysModuleList;
    }
}
