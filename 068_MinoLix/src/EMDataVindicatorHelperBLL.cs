/*
 * Answers yes/no questions about plan task configuration by asking the data access object for a
 * DataSet and checking whether it holds any rows. The alter check also returns a mapped key read
 * from that data. Each instance creates its own data access object in the constructor.
 */
using MinoLix.DataVindicator.DAL;
using System.Data;
using Mirono.DEO.Typed;
using System.Web;

/// <summary>
/// EMDataVindicatorHelperBLL 数据验证助手业务类
/// </summary>
public class EMDataVindicatorHelperBLL
{
    EMDataVindicatorHelperDAL DAO = null;
    public EMDataVindicatorHelperBLL()
    {
        DAO = new EMDataVindicatorHelperDAL();
    }

    /// <summary>
    /// 检查计划GNID关联任务配置
    /// </summary>
    /// <param name="gnid"></param>
    /// <returns></returns>
    public bool CheckPlanTaskConfig(int gnid)
    {
        return !(DAO.GetPlanTaskTurnOnCfgByPlanGNID(gnid).IsEmptyRows());
    }

    /// <summary>
    /// 检查计划调整GNID配置(主题库三层级)
    /// </summary>
    /// <param name="gnid"></param>
    /// <param name="mapKey"></param>
    /// <returns></returns>
    public bool CheckPlanTaskAlterConfig(int gnid, out string mapKey)
    {
        //获取关联的计划KEY
        DataSet ds = DAO.GetPlanTaskTurnOnCfgByAlterGNID(gnid);
        if (ds.IsEmptyRows())
        {
            // When there are no rows, mapKey is set to an empty string, because an out parameter
            // must be assigned on every return path.
            mapKey = "";
            return false;
        }

        // Only the first row of the first table is read, and any further rows are ignored.
        mapKey = ds.Tables[0].Rows[0].EMGet<string>("A_P_KeyMapField");
        return true;

    }

}
