/*
 * Lists the database kinds accepted by ZALMETECFactory.CreateInstance.
 */
namespace MinoLix.DataBaseClient
{
    /// <summary>
    /// 数据库的类型
    /// </summary>
    public enum EnumDBType
    {
        SqlServer = 0,
        Oracle = 1,
        MySql = 2,
        DB2 = 3,
    }
}
