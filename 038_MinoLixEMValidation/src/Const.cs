namespace MinoLix.EMValidation
{
    /// <summary>
    /// 临时用途类
    /// </summary>
    public class Const
    {
        /// <summary>
        /// 资质编号
        /// </summary>
        public const string LICENSE_TYPE_ID = "分类编号";
        /// <summary>
        /// 资质名称
        /// </summary>
        public const string LICENSE_TYPE_NAME = "资质文件分类名称";

        /// <summary>
        /// 合同分类编号
        /// </summary>
        public const string CONTRACT_TYPE_ID = "分类编号";
        /// <summary>
        /// 合同分类名称
        /// </summary>
        public const string CONTRACT_TYPE_NAME = "分类名称";
        /// <summary>
        /// 上级编号
        /// </summary>
        public const string PARENT_CONTRACT_TYPE_ID = "上级分类编号";

    }
}
