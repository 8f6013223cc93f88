using System.Linq;
using MinoLix.EMData;
using Mirono.DEO.Typed;

/// <summary>
/// 权限加载业务逻辑
/// </summary>
public class EMPopedomOperateLoad
{
    public EMPopedomOperateLoad() { }

    /// <summary>
    /// 加载权限表详细信息
    /// </summary>
    /// <param name="userId">员工号</param>
    /// <param name="FunctionID">功能编号</param>
    /// <returns>权限对象</returns>
    public EMPopedomOperateEntity LoadPopedomOperateData(string userId,int FunctionID)
    {
        // The query is filtered by user and function, and FindFirst then picks the row whose
        // FunctionID matches.
        EntitySet<PopedomOperate> popeds = new EntitySet<PopedomOperate>(new EMPopedomBiz().GetPopedomData(userId, FunctionID));
        PopedomOperate popedOperate = popeds.FindFirst("FunctionID", FunctionID);
        if (popedOperate == null)
        {
            return new EMPopedomOperateEntity();
        }
        // Every permission flag is copied from the first matching row. When no row is found,
        // an entity with no rights is returned instead.
        EMPopedomOperateEntity myOberatePopedom = new EMPopedomOperateEntity
        {
            Add = popedOperate.Add,
            Browse = popedOperate.Browse,
            Complement = popedOperate.Complement,
            Delete = popedOperate.Delete,
            Design = popedOperate.Design,
            DesignForm = popedOperate.DesignForm,
            Execute = popedOperate.Execute,
            FunctionID = popedOperate.FunctionID,
            Manage = popedOperate.Manage,
            Modify = popedOperate.Modify,
            Output = popedOperate.Output,
            OutputFile = popedOperate.OutputFile,
            OutputForm = popedOperate.OutputForm,
            PrintApplicationForm = popedOperate.PrintApplicationForm,
            PrintForm = popedOperate.PrintForm,
            Sum = popedOperate.Sum,
            UserID = popedOperate.UserID
        };
        return myOberatePopedom;
    }

}
