using System;
using System.Diagnostics;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.RemindServer
{
	[Invoker]
#if DEBUG
	[System.Diagnostics.DebuggerStepThroughAttribute()]
#endif
	public class RemindService_Invoker : Invoker
	{
		public RemindService_Invoker() : base()
		{
		}
		
		public static void Invoke_GetWorkRemind( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string userId = __Message.ReadAnsiString("userId");
			Boolean __result = ((RemindService)__Instance).GetWorkRemind(userId, out var dataXml, out var errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "RemindService", "RemindService", "GetWorkRemind");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		
		public static void Invoke_GetNotifyRemind( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string userId = __Message.ReadAnsiString("userId");
			Boolean __result = ((RemindService)__Instance).GetNotifyRemind(userId, out var dataXml, out var errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "RemindService", "RemindService", "GetNotifyRemind");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
	}
}
