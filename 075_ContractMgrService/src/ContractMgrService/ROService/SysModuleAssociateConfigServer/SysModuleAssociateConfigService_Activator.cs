/*
 * RemObjects SDK activator, marked with ActivatorAttribute, whose CreateInstance returns a new
 * SysModuleAssociateConfigService on every call.
 */
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.Common.EmException;
using ContractMgrService.Logic;


namespace ContractMgrService.ROService.SysModuleAssociateConfigServer
{
	using RemObjects.SDK.Server;

	[ActivatorAttribute] public class SysModuleAssociateConfigService_Activator : ServiceActivator
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new SysModuleAssociateConfigService();
        }
	}
}
