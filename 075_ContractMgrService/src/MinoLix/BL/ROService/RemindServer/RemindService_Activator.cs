using System;
using System.Web;
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.RemindServer
{
	[RemObjects.SDK.Activator]
	public class RemindService_Activator : ServiceActivator
	{
#if !WindowsCE
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
		public RemindService_Activator() : base () {}
	
		public override RemObjects.SDK.IROService CreateInstance()
		{
			RemObjects.SDK.IROService __Result = new RemindService();

			return __Result;
		}
	}
}
