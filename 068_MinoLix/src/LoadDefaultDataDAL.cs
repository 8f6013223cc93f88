/*
 * Reads the XML stored in DefaultConfig of EMDefaultDataConfig for one GNID and converts it into a
 * DataSet. It returns null when there is no row, the value is a database null, or the XML fails to
 * convert.
 */
using MinoLix.DA;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;

/// <summary>
/// 默认数据Load逻辑配置
/// </summary>
public class LoadDefaultDataDAL : DAOBase
{
    public LoadDefaultDataDAL()
    {
    }
    /// <summary>
    /// 获取默认数据配置
    /// </summary>
    public DataSet GetConfigDS(int gnid)
    {
        string sql = SqlUtil.GetSelSql("DefaultConfig", "EMDefaultDataConfig", "GNID=@GNID");
        ParamList.Clear();
        ParamList.Add("@GNID", gnid);
        object V = DaoService.ExecuteScalar(CommandType.Text, sql, ParamList);
        DataSet ds = null;
        if (V != System.DBNull.Value && V != null)
        {
            // Conversion errors are swallowed, so callers see only a null result.
            try
            {
                ds = DSXmlConvertor.GetDSFromXml(V.ToString());
            }
            catch
            {
            }
        }
        return ds;
    }

}
