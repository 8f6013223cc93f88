using RemObjects.SDK.Server;
namespace ContractMgrService.ROService.RelatedRecordServer
{
    /// <summary>
    /// Records related across modules.
    /// </summary>
    public interface IRelatedRecordService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// 获取根据语言区分的大类模块标题的配置；
        /// </summary>
        /// <param name="dataXml">对应数据集</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>bool</returns>
        bool GetCaptionConfig(string language, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取当前功能的设定属性，如：顶级模块，一级，二级，三级等等；
        /// </summary>
        /// <param name="funID">功能代码</param>
        /// <param name="dataXml">对应的数据集</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>bool</returns>
        bool GetCurrentFunction(int funID, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据用户ID获取可访问的大类模块(基本模块)；
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="dataXml">对应的数据集信息</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>bool</returns>
        bool GetRelateModule(string userID, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取当前单据和功能对应的备查信息；根据当前单据的唯一标识和手恶搞功能的代码
        /// </summary>
        /// <param name="sourceID">当前单据的唯一标识</param>
        /// <param name="funID">功能代码</param>
        /// <param name="dataXml">返回的结果集</param>
        /// <param name="errMsg">异常信息</param>
        bool GetRelateRecord(string sourceID, int funID, out string dataXml, out string errMsg);

        /// <summary>
        /// Links sourceID of funID to interactionKeyID of interactionFunCode.
        /// </summary>
        bool Save(int funID, string sourceID, int interactionFunCode, string interactionKeyID, out string errMsg);
        /// <summary>
        /// keyValue identifies the link row to remove.
        /// </summary>
        bool Delete(string keyValue, out string errMsg);
    }
}
