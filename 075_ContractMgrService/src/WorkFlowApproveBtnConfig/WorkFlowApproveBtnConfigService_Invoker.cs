using System;
using System.Web;
using System.Diagnostics;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace WorkFlowApproveBtnConfig
{
	[Invoker]
#if DEBUG
	[System.Diagnostics.DebuggerStepThroughAttribute()]
#endif
	public class WorkFlowApproveBtnConfigService_Invoker : Invoker
	{
		public WorkFlowApproveBtnConfigService_Invoker() : base()
		{
		}
		
		public static void Invoke_GetWFAppBtnInfo( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			Int32 GNID = __Message.ReadInt32("GNID");
			string userID = __Message.ReadAnsiString("userID");
			Boolean __result = ((IWorkFlowApproveBtnConfigService)__Instance).GetWFAppBtnInfo(GNID, userID, out var dataXml, out var errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowApproveBtnConfig", "WorkFlowApproveBtnConfigService", "GetWFAppBtnInfo");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		
		public static void Invoke_InsertWFAppBtnInfo( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string dataXml = __Message.ReadAnsiString("dataXml");
			Boolean __result = ((IWorkFlowApproveBtnConfigService)__Instance).InsertWFAppBtnInfo(dataXml, out var errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowApproveBtnConfig", "WorkFlowApproveBtnConfigService", "InsertWFAppBtnInfo");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		
		public static void Invoke_DelWFAppBtnInfo( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			Int32 GNID = __Message.ReadInt32("GNID");
			string userID = __Message.ReadAnsiString("userID");
			string errMsg = __Message.ReadAnsiString("errMsg");
			Boolean __result = ((IWorkFlowApproveBtnConfigService)__Instance).DelWFAppBtnInfo(GNID, userID, errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowApproveBtnConfig", "WorkFlowApproveBtnConfigService", "DelWFAppBtnInfo");
			__Message.WriteBoolean("Result", __result);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		
		public static void Invoke_GeConfigWFBtnShow( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			string GNType = __Message.ReadAnsiString("GNType");
			string userID = __Message.ReadAnsiString("userID");
			Boolean __result = ((IWorkFlowApproveBtnConfigService)__Instance).GeConfigWFBtnShow(GNType, userID, out var dataXml, out var errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowApproveBtnConfig", "WorkFlowApproveBtnConfigService", "GeConfigWFBtnShow");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		
		public static void Invoke_SaveWFBtnConfigByFun( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			ObjectDisposer __ObjectDisposer = new ObjectDisposer(1);
			try
			{
				string userID = __Message.ReadAnsiString("userID");
				string dataXml = __Message.ReadUtf8String("dataXml");
				__ObjectDisposer.Add(dataXml);
				Boolean __result = ((IWorkFlowApproveBtnConfigService)__Instance).SaveWFBtnConfigByFun(userID, dataXml, out var errMsg);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowApproveBtnConfig", "WorkFlowApproveBtnConfigService", "SaveWFBtnConfigByFun");
				__Message.WriteBoolean("Result", __result);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				__oResponseOptions = ResponseOptions.None;
			}
			finally
			{
				__ObjectDisposer.Dispose();
			}
		}
	}
}
