namespace MinoLix.EntityClass.EntityTordeDexWorkFlow {
    /// <summary>
    /// 岗位信息实体类
    /// </summary>
    public class PostCN {
        #region PostCN属性

        /// <summary>
        /// 岗位编号
        /// </summary>
        public string 岗位编号 { get; set; }


        /// <summary>
        /// 岗位名称
        /// </summary>
        public string 岗位名称 { get; set; }


        /// <summary>
        /// 说明
        /// </summary>
        public string 说明 { get; set; }


        /// <summary>
        /// 岗位职责
        /// </summary>
        public string 岗位职责 { get; set; }


        /// <summary>
        /// 启用标志
        /// </summary>
        public bool 启用标志 { get; set; }


        /// <summary>
        /// 审批时限
        /// </summary>
        public int 审批时限 { get; set; }


        /// <summary>
        /// 选择
        /// </summary>
        public bool 选择 { get; set; }


        /// <summary>
        /// 流程步骤号
        /// </summary>
        public int 流程步骤号 { get; set; }


        /// <summary>
        /// 默认选中
        /// </summary>
        public bool 默认选中 { get; set; }


        /// <summary>
        /// 可用标志
        /// </summary>
        public bool 可用标志 { get; set; }


        #endregion
    }
}
