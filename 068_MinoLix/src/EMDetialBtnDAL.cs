/*
 * Reads every column of the EMModuleDetailCiteDataBtnConfig rows whose funId matches, builds the
 * select with SqlUtil, and returns the rows as a DataSet.
 */
using System.Data;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Util;
using MinoLix.Util.Str;

public class EMDetialBtnDAL : DAOBase
{
    /// <summary>
    /// 明细项目表操作类
    /// </summary>
    public EMDetialBtnDAL()
    {}

    //查询生成配置项
    public DataSet getDetailBtnConfig(int funId)
    {
        ParamList.Clear();
        ParamList.Add("@funId", funId);
        return DaoService.GetDBDataSet(SqlUtil.GetSelSql("*", "EMModuleDetailCiteDataBtnConfig", "funId=@funId"), ParamList );
    }

}
