/*
 * Adds no members; the supplier license check is inherited unchanged from BeforeSaveValation_303.
 */
using MinoLix.DataBaseClient;

namespace MinoLix.EMValidation
{
    /// <summary>
    /// 本验证插件用于客户保存时验证客户是否已经上传合同分类中设置的必须的资质文件
    /// </summary>
    public class ValidationContractBLL_3812: BeforeSaveValation_303 
    {
        public ValidationContractBLL_3812()
        {
        }
    }
}
