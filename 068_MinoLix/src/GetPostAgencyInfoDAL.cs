/*
 * Reads and writes post-agency records, in which one employee hands a post to another, through the
 * inherited ParamList and DataAccess helpers. Every method clears ParamList before adding its own
 * parameters, because the list belongs to the instance and values from an earlier call would
 * otherwise travel with the next query. A record starts in the state 代理中 on insert and moves to
 * 代理结束, with an end time, when it is ended. The current and history queries select by those two
 * states.
 */
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System;
using MinoLix.PostAgency;
/// <summary>
/// 岗位代理数据访问
/// </summary>
public class GetPostAgencyInfoDAL : MinoLix.DA.DAOBase
{
    /// <summary>
    /// 构造
    /// </summary>
    public GetPostAgencyInfoDAL()
    {
    
    }

    /// <summary>
    /// 查询代理信息
    /// </summary>
    /// <param name="PostAgencyUserID">代理人员编号</param>
    /// <returns>记录集数据DataSet</returns>
    public DataSet GetPostAgencyInfo(string PostAgencyUserID)
    {
        // The same user ID is bound to both placeholders, so the query returns rows where the user
        // is either receiver or initiator, limited to active agencies.
        string preSql = SqlUtil.GetSelSql("*", "代理岗位视图", "(代理接受人编号=@代理接受人编号 or 代理发起人编号=@代理发起人编号) and  代理状态=@代理中", "代理接受人编号");
        ParamList.Clear();
        ParamList.Add("@代理接受人编号", PostAgencyUserID);
        ParamList.Add("@代理发起人编号", PostAgencyUserID);
        ParamList.Add("@代理中", "代理中");
        return DataAccess.GetDBDataSet(preSql, ParamList);
    }

    public DataSet GetHisPostAgencyInfo(string PostAgencyUserID)
    {
        string preSql = SqlUtil.GetSelSql("*", "代理岗位视图", "代理发起人编号=@代理发起人编号 and  代理状态=@代理结束", "代理开始时间");
        ParamList.Clear();
        ParamList.Add("@代理接受人编号", PostAgencyUserID);
        ParamList.Add("@代理发起人编号", PostAgencyUserID);
        ParamList.Add("@代理结束", "代理结束");
        return DataAccess.GetDBDataSet(preSql, ParamList);
    }

    public int AddPostAgencyInfo(PostAgencyModel sm)
    {
        // The placeholder is named @审批中 but receives the value 代理中, so a new row matches
        // GetPostAgencyInfo at once. The start time comes from the server clock.
        string presql = SqlUtil.GetInsertsql("代理岗位表", "代理接受人编号,代理发起人编号,代理岗位编号,代理开始时间,代理状态", "@代理接受人编号,@代理发起人编号,@代理岗位编号,@代理开始时间,@审批中");
        ParamList.Clear();
        ParamList.Add("@代理接受人编号", sm.代理接受人编号);
        ParamList.Add("@代理发起人编号", sm.代理发起人编号);
        ParamList.Add("@代理岗位编号", sm.代理岗位编号);
        ParamList.Add("@代理开始时间", DateTime.Now);
        ParamList.Add("@审批中", "代理中");
        return DataAccess.ExecuteNonQuery(CommandType.Text, presql, ParamList);
    }

    public DataSet GetUserStation(string userID)
    {
        string presql = SqlUtil.GetSelSql("*", "员工表", "员工编号=@员工编号");
        ParamList.Clear();
        ParamList.Add("@员工编号", userID);
        return DataAccess.GetDBDataSet(presql, ParamList);
    }

    public int UpDateStation(PostAgencyModel sm)
    {
        int count = -1;
        try
        {
            // Ends one agency by ID, marking it 代理结束 with the current time so that
            // GetHisPostAgencyInfo returns it from then on.
            string presql = SqlUtil.GetUpdatesql("代理岗位表", "代理状态=@代理结束,代理结束时间=@代理结束时间", "ID=@ID");
            ParamList.Clear();
            ParamList.Add("@ID", sm.ID);
            ParamList.Add("@代理结束", "代理结束");
            ParamList.Add("@代理结束时间", DateTime.Now);

            count = DataAccess.ExecuteNonQuery(CommandType.Text, presql, ParamList);
        }
        catch (Exception ex)
        {
            throw ex;
        }
        return count;
    }

    /// <summary>
    /// 修改员工岗位
    /// </summary>
    /// <param name="userID"></param>
    /// <param name="stationCode"></param>
    /// <param name="stationName"></param>
    /// <returns></returns>
    public int ModifyPostAgencyUserStation(string userID, string stationCode, string stationName)
    {
        string preSql = SqlUtil.GetUpdatesql("员工表", "岗位编号=@岗位编号,岗位名称=@岗位名称", "员工编号=@userID");
        ParamList.Clear();
        ParamList.Add("@岗位编号", stationCode);
        ParamList.Add("@岗位名称", stationName);
        ParamList.Add("@userID", userID);

        return DataAccess.ExecuteNonQuery(CommandType.Text, preSql, ParamList);
    }
}
