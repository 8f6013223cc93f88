/*
 * Writes rows of the ProductsLib table through the inherited DaoService with one insert, one
 * update and one delete. Each one is a parameterized SQL text command run by ExecuteNonQuery. The
 * update and delete pick the row by its pid column, while the insert supplies only theId and
 * theName.
 */
using MinoLix.DataBaseClient; 

/// <summary>
///RalroRia11 的摘要说明
/// </summary>
public partial class EMCutomerContractBDAL : MinoLix.DA.DAOBase
{
    #region 添加项目 产品类型
    /// <summary>
    /// 添加项目 产品类型
    /// </summary>
    public void AddProducts(string theId,string theName)
    {

        string sql = "";

        sql = "insert into ProductsLib (theId,theName ) values(@theId,@theName)";


        // The inherited ParamList is reused by each call, so it is emptied first; otherwise
        // parameters left from an earlier query would be sent with this one.
        ParamList.Clear();
        ParamList.Add("@theId", theId);
        ParamList.Add("@theName", theName);

        DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sql, ParamList);
    }
    #endregion

    #region 修改项目 产品类型
    /// <summary>
    /// 修改项目 产品类型
    /// </summary>
    public void UpdateProducts(int pid,string theId,string theName)
    {

        string sql = "";

        sql = "update ProductsLib set  theId=@theId,theName = @theName  where pid =@pid ";


        ParamList.Clear();
        ParamList.Add("@pid", pid);
        ParamList.Add("@theId", theId);
        ParamList.Add("@theName", theName);

        DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sql, ParamList);
    }
    #endregion

    #region 删除 产品类型
    /// <summary>
    /// 删除 产品类型
    /// </summary>
    public void DeleteProducts(int pid )
    {

        string sql = "";

        sql = "delete from ProductsLib where pid =@pid ";


        ParamList.Clear();
        ParamList.Add("@pid", pid);

        DaoService.ExecuteNonQuery(System.Data.CommandType.Text, sql, ParamList);
    }

    #endregion
}
