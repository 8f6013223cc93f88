/*
 * Reads every EMAgiotage column for one function page, passing the page ID as the @funId parameter
 * of a GNID filter.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DA;
using MinoLix.DataBaseClient;
using MinoLix.Common.EmException;

public class EMAgiotageClientJsDAL : DAOBase
{
    /// <summary>
    ///档据函数ID获取客户端兑换率换算配置
    /// </summary>
    /// <param name="funId">功能页ID</param>
    /// <returns>客户端兑换率换算配置</returns>
    public DataSet GetAgiotageData(int funId)
    {
        string strSql = SqlUtil.GetSelSql("*", "EMAgiotage", "GNID=@funId");
        ParamList.Clear();
        ParamList.Add("@funId", funId);
        return DataAccess.GetDBDataSet(strSql, ParamList);
    }
}
