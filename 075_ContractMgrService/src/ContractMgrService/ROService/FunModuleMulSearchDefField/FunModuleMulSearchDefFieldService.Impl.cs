/*
 * Serves the module advanced-search field config as the RemObjects SDK service
 * FunModuleMulSearchDefFieldService. Each method hands its arguments to the BL and returns its
 * answer.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.Logic.FunModuleMulSearchDefField;

namespace ContractMgrService.ROService.FunModuleMulSearchDefField
{
    /// <summary>
    /// 模块高级检索字段配置服务
    /// </summary>
    [StandardClassFactory]
    [Service(Name = "FunModuleMulSearchDefFieldService", InvokerClass = typeof(FunModuleMulSearchDefFieldService_Invoker), ActivatorClass = typeof(FunModuleMulSearchDefFieldService_Activator))]
    public class FunModuleMulSearchDefFieldService : Service, IFunModuleMulSearchDefFieldService
    {
        /// <summary>
        /// One BL per service instance, shared by both methods.
        /// </summary>
        FunModuleMulSearchDefFieldBL bl = new FunModuleMulSearchDefFieldBL();

        /// <summary>
        /// The bool, dataXml and errMsg come straight from the BL's GetConfig.
        /// </summary>
        public virtual bool GetConfig(int funId, out string dataXml, out string errMsg)
        {
            return bl.GetConfig(funId, out dataXml, out errMsg);
        }

        /// <summary>
        /// searchFields goes to the BL as given; it alone decides the result and errMsg.
        /// </summary>
        public virtual bool UpdateConfig(int funId, string searchFields, out string errMsg)
        {
            return bl.UpdateConfig(funId, searchFields, out errMsg);
        }
    }
}
