using System;
using System.Web;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.EMBudgetService
{
	[RemObjects.SDK.Activator]
	public class EMBudgetService_Activator : ServiceActivator
	{
#if !WindowsCE
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
		public EMBudgetService_Activator() : base () {}
	
		public override RemObjects.SDK.IROService CreateInstance()
		{
			RemObjects.SDK.IROService __Result = new EMBudgetService();

			return __Result;
		}
	}
}
