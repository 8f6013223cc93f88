/*
 * Fetches rows of 数据交互转发表 either by its GUID column or by its FK column. Each call clears and
 * refills the inherited ParamList before handing a parameterized select to DataAccess. No
 * exception is caught here, so database errors reach the caller directly.
 */
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Common;
using MinoLix.Util.Str;
using MinoLix.Common.EmException;
using MinoLix.ExtendButton;
using MinoLix.Util.DS;
using MinoLix.DA;

public class EMSOADAL : DAOBase
{

    /// <summary>
    /// 构造函数
    /// </summary>
    public EMSOADAL()
    {
    }

    /// <summary>
    /// 按GUID获取数据交互转发数据
    /// </summary>
    /// <returns>数据交互转发数据</returns>
    public DataSet GetSOAData(string sguid)
    {
        string strSql = SqlUtil.GetSelSql("*", "数据交互转发表", "GUID=@GUID");
        ParamList.Clear();
        ParamList.Add("@GUID", sguid);
        return DataAccess.GetDBDataSet(strSql, ParamList);
    }

    /// <summary>
    /// 按FK获取数据交互转发数据
    /// </summary>
    /// <returns>数据交互转发数据</returns>
    public DataSet GetSOADataByFK(string FK)
    {
        string strSql = SqlUtil.GetSelSql("*", "数据交互转发表", "FK=@FK");
        ParamList.Clear();
        ParamList.Add("@FK", FK);
        return DataAccess.GetDBDataSet(strSql, ParamList);
    }

}
