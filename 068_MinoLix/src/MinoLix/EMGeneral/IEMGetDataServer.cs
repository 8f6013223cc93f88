namespace MinoLix.EMGeneral
{
    /// <summary>
    /// 获取数据的服务（EMGetDataServer 实现）：关联功能页面经它取关联功能列表。
    /// </summary>
    public interface IEMGetDataServer
    {
        /// <summary>
        /// 获取关联功能
        /// </summary>
        string GetRelationFunctionList(int iFunCode, int iPage, string strUserCode, string slanguage, string relationmode, string relationOperate);
    }
}
