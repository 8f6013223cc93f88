namespace MinoLix.ProjectTree
{
    /// <summary>
    /// 单位类型
    /// PTree:项目单位/公司/事业部
    /// CTree:分公司/客户
    /// PCTree:项目分公司/客户
    /// Other:其它
    /// None:未定义
    /// </summary>
    public enum ProjectTreeType
    {
        /// <summary>
        /// The members rely on default enum numbering, 0 to 4, so inserting or reordering members
        /// changes the stored and transmitted values.
        /// </summary>
        PTree, 
        CTree,
        PCTree,
        Other,
        None
    }
}
