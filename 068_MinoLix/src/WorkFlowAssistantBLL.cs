/*
 * Business layer for workflow helpers: each public method forwards its arguments unchanged to one
 * WorkFlowAssistantDAO call. Any exception is logged through
 * ExceptionHandler.GetMessageAndLogByException and then rethrown, so callers still see the
 * failure. The DAO is created once in the constructor and shared by every call on the instance.
 */
using System;
public class WorkFlowAssistantBLL
{
    /// <summary>
    /// Set in the constructor; every method assumes it is non-null.
    /// </summary>
    WorkFlowAssistantDAO dao = null;

    public WorkFlowAssistantBLL()
    {
        dao = new WorkFlowAssistantDAO();
    }

    /// <summary>
    /// 操作功能权限 改变WFType
    /// </summary>
    /// <param name="funCode"></param>
    /// <param name="sourceID"></param>
    /// <param name="workFlowType"></param>
    /// <returns></returns>
    public int ModifyAppWFType(int funCode, string sourceID, string workFlowType)
    {
        try
        {
            return dao.ModifyAppWFType(funCode, sourceID, workFlowType);
        }
        catch (Exception ex)
        {
            MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            // A bare throw rethrows the original exception with its stack trace intact, after
            // logging.
            throw;
        }
    }

    /// <summary>
    /// The return value is whatever the DAO reports; this layer adds no interpretation.
    /// </summary>
    public int WorkFlowNodeDraft(string AppID, string DplAppDraft, string FileName) 
    {
        try
        {
            return dao.WorkFlowNodeDraft(AppID, DplAppDraft, FileName);
        }
        catch (Exception ex)
        {
            MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }
    }

    public string WorkFlowAppID(int funCode, string sourceID, string UserID) 
    {
        try
        {
            return dao.WorkFlowAppID(funCode, sourceID, UserID);
        }
        catch (Exception ex)
        {
            MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }
    }

    public System.Data.DataSet GetWorkFlowNodeDraft(string AppID) 
    {
        try
        {
            return dao.GetWorkFlowNodeDraft(AppID);
        }
        catch (Exception ex)
        {
            MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }
    }

    /// <summary>
    /// 工作流 Previous节点验证
    /// </summary>
    /// <param name="userId">用户ID</param>
    /// <param name="functioinId">功能ID</param>
    /// <param name="sourceId">业务编号</param>
    /// <param name="serialId">执行序号</param>
    /// <returns></returns>
    public bool PreviousVerify(string userId, int functioinId, string sourceId, string serialId, string Type) 
    {
        try
        {
            // Type is passed through as the fifth argument; PreviousVerify is the only method here
            // that takes it.
            return dao.PreviousVerify(userId, functioinId, sourceId, serialId, Type);
        }
        catch (Exception ex)
        {
            MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }
    }

    public bool GetNodeVerify(string userId, int functioinId, string sourceId, string serialId) 
    {
        try
        {
            // GetNodeVerify delegates to the DAO's GetNodePrevious, not to a method of the same
            // name, passing the same arguments as PreviousVerify except Type.
            return dao.GetNodePrevious(userId, functioinId, sourceId, serialId);
        }
        catch (Exception ex)
        {
            MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }
    }

    public int GetWorkFlowAppID(int functioinId, string sourceId) 
    {
        try
        {
            // Returns an int from the DAO, unlike WorkFlowAppID above, which also takes a UserID
            // and returns a string.
            return dao.GetWorkFlowAppID(functioinId, sourceId);
        }
        catch (Exception ex)
        {
            MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            throw;
        }
    }
}
