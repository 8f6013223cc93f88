/*
 * Business layer for clause lookup: every method passes straight through to one ChooseClauseDal
 * created in the constructor and returns its DataSet. There is no filtering or checking of
 * searchval at this level.
 */
using System.Web;
using System.Data;
using MinoLix.Util;
using MinoLix.DataBaseClient;

public class GetClauseDataBLL
{
    private ChooseClauseDal _dal;

    public GetClauseDataBLL()
    {
        // Every instance owns a separate ChooseClauseDal, so nothing is shared between instances.
        _dal = new ChooseClauseDal();
    }

    /// <summary>
    /// 得到选择条款数据
    /// </summary>
    public DataSet GetSelectClauseData()
    {
        return _dal.GetSelectClauseData();
    }

    /// <summary>
    /// 得到条款对应条款大类数据
    /// </summary>
    public DataSet GetClauseTypeData()
    {
        return _dal.GetClauseTypeData();
    }

    /// <summary>
    /// 根据选择条款的模糊查询获取数据
    /// </summary>
    public DataSet GetSelectClauseDataByLikeSearch(string searchval)
    {
        return _dal.GetSelectClauseDataByLikeSearch(searchval);
    }

    /// <summary>
    /// 根据条款大类的模糊查询获取数据
    /// </summary>
    public DataSet GetSelectClauseDataByClauseType(string searchval)
    {
        return _dal.GetSelectClauseDataByClauseType(searchval);
    }
}
