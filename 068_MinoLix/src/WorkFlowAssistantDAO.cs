/*
 * Data access for workflow approvals, running queries and updates on 审批记录表, 流程实例表, 共享数据表 and 提醒信息表
 * with parameters held in the base class's shared ParamList. Methods clear ParamList before adding
 * their own parameters, so two calls running at once on the same object would mix parameters.
 * PreviousVerify is the main multi-step path. It uses GetNodePrevious and GetNotVerifyList to
 * check that the current step is still pending and that the user approved the step before. It then
 * deletes the pending rows, reopens the user's earlier row, and removes the first pending approver
 * from sharing, reminders and the instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using MinoLix.ZalvoTra;
using MinoLix.Util.DS;

public class WorkFlowAssistantDAO : DAOBase
{

    /// <summary>
    /// Loads the approval history of one record for one function, ordered by 本次流程序号. Only the
    /// listed columns are returned.
    /// </summary>
    public DataSet RetrieveSimpleApproveRecord(int GNID, string SourceID)
    {
        string searchSql = SqlUtil.GetSelSql("编号,流程类型,流程编号,流程步骤编号,提交目的,审批人编号,最初审批人编号,流程步骤状态,审批时间,审批结果", "审批记录表", "功能编号=@GNID and 来源编号=@SourceID", "本次流程序号");
        ParamList.Clear();
        ParamList.Add("@SourceID", SourceID);
        ParamList.Add("@GNID", GNID);
        return DaoService.GetDBDataSet(CommandType.Text, searchSql, ParamList);
    }
    /// <summary>
    /// 判断用户是否有发起流程的权限
    /// </summary>
    /// <param name="userID"></param>
    /// <returns></returns>
    public bool GetUserCanApp(string userID)
    {
        // Counts employees matching the id with both 是否允许发起流程 and 在职标志 true. Any count above zero
        // means the user may start a workflow; an unknown id gives 0 and so false.
        string searchSql = SqlUtil.GetSelSql("count(员工编号)", "员工表", "员工编号=@userID and 是否允许发起流程=@allowBeginApp and 在职标志=@inWork");
        ParamList.Clear();
        ParamList.Add("@userID", userID);
        ParamList.Add("@allowBeginApp", true);
        ParamList.Add("@inWork", true);
        if (Convert.ToInt32(DaoService.ExecuteScalar(CommandType.Text, searchSql, ParamList)) > 0)
        {
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// 从审批记录表中获取审批会签数据
    /// </summary>
    /// <param name="FunCode"></param>
    /// <param name="KeyFieldValue"></param>
    /// <returns></returns>
    public DataSet GetSPHQData(int FunCode, string KeyFieldValue)
    {
        DataSet ds = new DataSet();
        // Any failure is logged, and an empty DataSet with no tables is returned instead of
        // throwing, so callers must check for tables.
        try
        {
            string strSql = SqlUtil.GetSelSql("*", "审批记录表", "来源编号=@keyval and 功能编号=@funId", "提交时间");
            ParamList.Clear();
            ParamList.Add("@funId", FunCode);
            ParamList.Add("@keyval", KeyFieldValue);

            ds = DataAccess.GetDBDataSet(strSql, ParamList);
        }
        catch (Exception ex)
        {
            NLog.LogManager.GetCurrentClassLogger().Error(ex);
        }
        return ds;
    }

    public int ModifyAppWFType(int funCode, string sourceID, string workFlowType)
    {
        // Resets every approval row of the record to the new workflow type, with an empty 流程编号 and
        // step 0. Returns the affected row count.
        string updateSql = SqlUtil.GetUpdatesql("审批记录表", "流程类型=@WFType,流程编号=@wfCode,流程步骤编号=@StepCode", "来源编号=@SourceID and 功能编号=@FunCode");
        ParamList.Clear();
        ParamList.Add("@WFType", workFlowType);
        ParamList.Add("@wfCode", "");
        ParamList.Add("@StepCode", "0");
        ParamList.Add("@SourceID", sourceID);
        ParamList.Add("@FunCode", funCode);
        return DaoService.ExecuteNonQuery(CommandType.Text, updateSql, ParamList);
    }

    /// <summary>
    /// 需要撤销的工作流流程审批ID获得
    /// </summary>
    /// <param name="funCode"></param>
    /// <param name="sourceID"></param>
    /// <returns></returns>
    public string WorkFlowAppID(int funCode, string sourceID, string UserID)
    {
        // Returns the 编号 of one row where this user is the approver, or an empty string when the
        // query finds none.
        string strSql = SqlUtil.GetSelSql("top 1 编号", "审批记录表", "来源编号=@SourceID and 功能编号=@FunCode and 审批人编号=@UserID");
        ParamList.Clear();
        ParamList.Add("@UserID", UserID);
        ParamList.Add("@SourceID", sourceID);
        ParamList.Add("@FunCode", funCode);
        DataSet ds = DaoService.GetDBDataSet(CommandType.Text, strSql, ParamList);
        string result = string.Empty;
        if (!DataSetUtil.IsNullOrEmpty(ds))
        {
            result = ds.Tables[0].Rows[0]["编号"].ToString();
        }
        return result;
    }

    /// <summary>
    /// 修改工作流节点的草稿箱
    /// </summary>
    /// <param name="AppID">审批记录表主键</param>
    /// <param name="DplAppDraft">审批意见</param>
    /// <param name="FileName">临时附件名</param>
    /// <returns>返回是否操作成功</returns>
    public int WorkFlowNodeDraft(string AppID, string DplAppDraft, string FileName)
    {

        // Saves the draft opinion and temporary attachment name on one approval row. Returns rows
        // changed, which is 0 when AppID is unknown.
        string strSql = SqlUtil.GetUpdatesql("审批记录表", "审批意见=@DplAppDraft,审批附件文件名=@FileName", "编号=@AppID");
        ParamList.Clear();
        ParamList.Add("@AppID", AppID);
        ParamList.Add("@DplAppDraft", DplAppDraft);
        ParamList.Add("@FileName", FileName);
        return DaoService.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
    }

    /// <summary>
    /// 获取工作流节点的草稿箱
    /// </summary>
    /// <param name="AppID">审批记录表的ID</param>
    /// <returns>返回审批意见和附件名</returns>
    public DataSet GetWorkFlowNodeDraft(string AppID)
    {

        string strSql = SqlUtil.GetSelSql("审批意见,审批附件文件名", "审批记录表", "编号=@AppID");
        ParamList.Clear();
        ParamList.Add("@AppID", AppID);
        DataSet ds = DaoService.GetDBDataSet(CommandType.Text, strSql, ParamList);
        // An empty result is turned into null, so callers test for null rather than for empty
        // tables.
        if (DataSetUtil.IsNullOrEmpty(ds))
            ds = null;
        return ds;
    }

    public int GetWorkFlowAppID(int functioinId, string sourceId)
    {
        // Reads the current node number of the record's workflow instance, ignoring instances
        // whose 流程编号 is null.
        string strSql = SqlUtil.GetSelSql("当前节点编号", "流程实例表", "功能编号=@功能编号 and  来源编号=@来源编号 and 流程编号 is not null");
        ParamList.Clear();
        ParamList.Add("@功能编号", functioinId);
        ParamList.Add("@来源编号", sourceId);
        DataSet ds = DataAccess.GetDBDataSet(strSql, ParamList);

        // No instance row gives -1. Otherwise the first row's first column is parsed, so "3" gives
        // 3.
        if (DataSetUtil.IsEmptyRows(ds))
        {
            return -1;
        }

        return Int32.Parse(ds.Tables[0].Rows[0][0].ToString());
    }

    public bool GetNodePrevious(string userId, int functioinId, string sourceId, string serialId)
    {
        bool result = false;
        // serialId must be an integer string, or Int32.Parse throws.
        DataSet ds = GetApproverData(userId, functioinId, sourceId, Int32.Parse(serialId));
        if (!DataSetUtil.IsEmptyRows(ds))
        {
            // Every row at the current step must still be 待处理. One handled row, whether among
            // several or the only one, ends with false.
            if (ds.Tables[0].Rows.Count > 1)
            {
                foreach (DataRow dataRowTemp in ds.Tables[0].Rows)
                {
                    if (dataRowTemp["流程步骤状态"].ToString() != "待处理")
                    {
                        return false;
                    }
                }
            }
            else if (ds.Tables[0].Rows[0]["流程步骤状态"].ToString() != "待处理")
            {
                return false;
            }
            // Looks one step back: with serialId "3" it reads step 2 rows, newest 审批时间 first, and
            // the user must be the approver of that first row. When step 2 has no rows, the user
            // passes.
            DataSet ds1 = GetApproverData(userId, functioinId, sourceId, Int32.Parse(serialId) - 1);
            if (!DataSetUtil.IsEmptyRows(ds1))
            {
                if (userId == ds1.Tables[0].Rows[0]["审批人编号"].ToString())
                    result = true;
            }
            else
            {
                result = true;
            }
        }
        return result;
    }
    /// <summary>
    /// 获取指定功能编号-- 编号数据
    /// </summary>
    /// <param name="functioinId"></param>
    /// <param name="sourceId"></param>
    /// <returns></returns>
    private DataSet GetApproverData(string userId, int functioinId, string sourceId, int serialId)
    {
        // Returns all rows of one step of one record, newest 审批时间 first, so callers reading row 0
        // get the latest.
        string strSql = SqlUtil.GetSelSql("*", "审批记录表", "功能编号=@功能编号  and  来源编号=@来源编号 and 流程步骤编号=@流程步骤编号", "审批时间 desc");
        ParamList.Clear();
        ParamList.Add("@功能编号", functioinId);
        ParamList.Add("@审批人编号", userId);
        ParamList.Add("@来源编号", sourceId);
        ParamList.Add("@流程步骤编号", serialId);
        return DataAccess.GetDBDataSet(strSql, ParamList);
    }
    /// <summary>
    /// 获取未审核的数据
    /// </summary>
    /// <param name="functioinId"></param>
    /// <param name="sourceId"></param>
    /// <returns></returns>
    public DataSet GetNotVerifyList(string userId, int functioinId, string sourceId, string serialId)
    {
        // Limits the step's rows to those still 待处理, newest first.
        string strSql = SqlUtil.GetSelSql("*", "审批记录表", "功能编号=@功能编号  and  来源编号=@来源编号 and 流程步骤状态=@流程步骤状态 and 流程步骤编号=@流程步骤编号", "审批时间 desc");
        ParamList.Clear();
        ParamList.Add("@功能编号", functioinId);
        ParamList.Add("@来源编号", sourceId);
        ParamList.Add("@流程步骤状态", "待处理");
        ParamList.Add("@流程步骤编号", serialId);
        return DataAccess.GetDBDataSet(strSql, ParamList);
    }

    public bool PreviousVerify(string userId, int functioinId, string sourceId, string serialId, string Type)
    {
        bool result = false;
        // Stops unless the step is fully pending and the user owns the step before.
        if (!GetNodePrevious(userId, functioinId, sourceId, serialId))
            return false;
        DataSet ds = GetNotVerifyList(userId, functioinId, sourceId, serialId);    //获取未审核的数据集
        if (DataSetUtil.IsEmptyRows(ds))
        {
            return false;
        }

        string tempSeialId = serialId;
        // The approver of the first pending row is the one later removed from sharing, reminders
        // and the instance.
        string shareUserID = ds.Tables[0].Rows[0]["审批人编号"].ToString();

        string delSql = SqlUtil.GetDelsql("审批记录表", "功能编号=@功能编号  and  来源编号=@来源编号 and 流程步骤状态=@流程步骤状态 and 流程步骤编号=@流程步骤编号");
        ParamList.Clear();
        ParamList.Add("@功能编号", functioinId);
        ParamList.Add("@来源编号", sourceId);
        ParamList.Add("@流程步骤状态", "待处理");
        ParamList.Add("@流程步骤编号", tempSeialId);
        // Nothing after this runs unless the delete removed at least one row; the result then
        // stays false.
        if (DataAccess.ExecuteNonQuery(CommandType.Text, delSql, ParamList) > 0)
        {
            string updateSql = string.Empty;
            switch (Type)
            {
                case "重新选人":
                    updateSql = SqlUtil.GetUpdatesql("审批记录表", "流程步骤状态=@流程步骤状态,审批结果=@审批结果", "功能编号=@功能编号 and  审批人编号=@审批人编号 and  来源编号=@来源编号 and 流程步骤编号=@流程步骤编号");
                    ParamList.Clear();
                    ParamList.Add("@功能编号", functioinId);
                    ParamList.Add("@审批人编号", userId);
                    ParamList.Add("@来源编号", sourceId);
                    ParamList.Add("@流程步骤状态", "待处理");
                    ParamList.Add("@流程步骤编号", Convert.ToInt32(tempSeialId) - 1);
                    ParamList.Add("@审批结果", "");
                    break;
                case "重新意见":
                    updateSql = SqlUtil.GetUpdatesql("审批记录表", "流程步骤状态=@流程步骤状态,审批意见=@审批意见,审批结果=@审批结果", "功能编号=@功能编号 and  审批人编号=@审批人编号 and  来源编号=@来源编号  and 流程步骤编号=@流程步骤编号");
                    ParamList.Clear();
                    ParamList.Add("@功能编号", functioinId);
                    ParamList.Add("@审批人编号", userId);
                    ParamList.Add("@来源编号", sourceId);
                    ParamList.Add("@流程步骤状态", "待处理");
                    ParamList.Add("@流程步骤编号", Convert.ToInt32(tempSeialId) - 1);
                    ParamList.Add("@审批意见", "");
                    ParamList.Add("@审批结果", "");
                    break;
            }
            DataAccess.ExecuteNonQuery(CommandType.Text, updateSql, ParamList);

            // Cleanup runs in this order: share list, then reminders, then the instance, which
            // also moves 当前节点编号 back by one.
            result = UpdateShareData(functioinId, sourceId, shareUserID);
            result = DeleteRemind(functioinId, sourceId, shareUserID);
            result = UpdateWFInstance(functioinId, sourceId, userId, shareUserID);
        }
        return result;
    }

    /// <summary>
    /// 删除共享的用户
    /// </summary>
    /// <param name="FuncID"></param>
    /// <param name="SourceID"></param>
    /// <param name="UserID"></param>
    private bool UpdateShareData(int FuncID, string SourceID, string UserID)
    {
        bool result = false;
        // REPLACE strips the user id text wherever it appears in 共享人编号, cast to nvarchar(1000).
        // Only the id text itself is removed, so with id U1 the value U1,U2 becomes ,U2.
        string sql = SqlUtil.GetUpdatesql("共享数据表", "共享人编号=REPLACE(CAST(共享人编号 AS nvarchar(1000)),@userid,'')", "功能编号=@功能编号 and 来源编号=@来源编号");
        ParamList.Clear();
        ParamList.Add("@功能编号", FuncID);
        ParamList.Add("@userid", UserID);
        ParamList.Add("@来源编号", SourceID);
        // Any non-negative row count counts as success, including 0 when no share row matched.
        result = DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) >= 0 ? true : false;
        return result;
    }
    /// <summary>
    /// 删除审批会签对象提醒信息
    /// </summary>
    /// <param name="FuncID"></param>
    /// <param name="SourceID"></param>
    /// <param name="UserID"></param>
    private bool DeleteRemind(int FuncID, string SourceID, string UserID)
    {
        bool result = false;
        // Deletes only reminders of category 审批会签提醒 for that user on this record.
        string sql = SqlUtil.GetDelsql("提醒信息表", "功能编号=@功能编号 and 来源编号=@来源编号 and 被提醒人编号=@被提醒人编号 and  提醒类别='审批会签提醒'");
        ParamList.Clear();
        ParamList.Add("@功能编号", FuncID);
        ParamList.Add("@被提醒人编号", UserID);
        ParamList.Add("@来源编号", SourceID);
        result = DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) >= 0 ? true : false;
        return result;
    }

    private bool UpdateWFInstance(int funID, string sourceID, string userID, string delShareUserID)
    {
        bool result = false;
        // Removes the shared user from the instance's share list, steps 当前节点编号 back by one (3
        // becomes 2), and makes userID the current approver.
        string sql = SqlUtil.GetUpdatesql("流程实例表", "共享人编号=REPLACE(CAST(共享人编号 AS nvarchar(1000)),@shareUserId,''),当前节点编号=当前节点编号-1, 当前审批人编号=@UserID", "功能编号=@功能编号 and 来源编号=@来源编号 ");
        ParamList.Clear();
        ParamList.Add("@功能编号", funID);
        ParamList.Add("@UserID", userID);
        ParamList.Add("@来源编号", sourceID);
        ParamList.Add("@shareUserId", delShareUserID);
        result = DataAccess.ExecuteNonQuery(CommandType.Text, sql, ParamList) >= 0 ? true : false;
        return result;


    }

}
