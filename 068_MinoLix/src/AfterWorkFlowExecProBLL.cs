
/// <summary>
/// Passes the mode, Gnid and key value to a new AfterWorkFlowExecProDAL, which runs the extension
/// stored procedures, and returns its boolean result unchanged.
/// </summary>
public class AfterWorkFlowExecProBLL
{
    #region 执行后置数据存储过程扩展信息
    /// <summary>
    /// 执行后置数据存储过程扩展信息
    /// </summary>
    /// <returns></returns>
    public bool ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum OperaotrModeEnum, int Gnid, string keyVal)
    {
        AfterWorkFlowExecProDAL afterWorkFlowExecProDAL = new AfterWorkFlowExecProDAL();
        return afterWorkFlowExecProDAL.ExecuteExtensionInfoStoredProcedures(OperaotrModeEnum, Gnid, keyVal);
    }
    #endregion
}
