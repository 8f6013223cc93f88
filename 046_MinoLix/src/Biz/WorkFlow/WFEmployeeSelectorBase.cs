namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 创建审批人相关对象表
    /// </summary>
    public class WFEmployeeSelectorBase
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public WFEmployeeSelectorBase()
        {
        }

        #endregion
    }
}
