/*
 * Forwards both permission lookups, with or without a function id, to a new EMPopedomDAL per call.
 */
using System.Data;
public class EMPopedomBiz
{
    public DataSet GetPopedomData(string userId, int funId)
    {
        return new EMPopedomDAL().GetPopedomData(userId, funId);
    }

    public DataSet GetPopedomData(string userId)
    {
        return new EMPopedomDAL().GetPopedomData(userId);
    }
}
