using System;
using System.Web;
using RemObjects.SDK.Server;

namespace WorkFlowApproveBtnConfig
{
	[RemObjects.SDK.Activator]
#if DEBUG
	[System.Diagnostics.DebuggerStepThroughAttribute()]
#endif
	public class WorkFlowApproveBtnConfigService_Activator : ServiceActivator
	{
#if !WindowsCE
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
		public WorkFlowApproveBtnConfigService_Activator() : base () {}
	
		public override RemObjects.SDK.IROService CreateInstance()
		{
			RemObjects.SDK.IROService __Result = new WorkFlowApproveBtnConfigService();

			return __Result;
		}
	}
}
