/*
 * Server-side dispatch for the shortcut and quick-add configuration service. Each static Invoke_
 * method reads its inputs by name from the incoming message and calls the matching method on the
 * service instance. It then turns the same message into the response and writes the boolean Result
 * and out strings into it. Inputs are read into locals before InitializeResponseMessage, because
 * from that point the message holds the reply. The activator supplies the service object, building
 * a new EMShortcutFunAndAddConfigServerService each time CreateInstance is called.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
namespace EMShortcutFunAndAddConfig {
	[Invoker]
	public class EMShortcutFunAndAddConfigServerService_Invoker : RemObjects.SDK.Server.Invoker {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EMShortcutFunAndAddConfigServerService_Invoker():base() {}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static void Invoke_GetPopedomList(RemObjects.SDK.IROService __Instance,RemObjects.SDK.IMessage __Message,RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      string @userId = __Message.@ReadAnsiString("userId");
      string /* dataXml */ @M_dataXml;
      string /* ErrMsg */ @M_ErrMsg;
      // The cast to the interface throws InvalidCastException if the instance does not implement
      // it. The out values are held in locals so they can be written after the message is reset.
      bool @M_Result = ((IEMShortcutFunAndAddConfigServerService)__Instance).@GetPopedomList(@userId,out @M_dataXml,out @M_ErrMsg);
      // From here the message is the GetPopedomList response, filled in the order Result, dataXml,
      // ErrMsg.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EMShortcutFunAndAddConfig","EMShortcutFunAndAddConfigServerService", "GetPopedomList");
      __Message.@WriteBoolean("Result",@M_Result);
      __Message.@WriteAnsiString("dataXml",@M_dataXml);
      __Message.@WriteAnsiString("ErrMsg",@M_ErrMsg);
      __Message.FinalizeMessage();
      // Default response options, so nothing special is requested for this reply.
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static void Invoke_GetShortcutData(RemObjects.SDK.IROService __Instance,RemObjects.SDK.IMessage __Message,RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      string @userId = __Message.@ReadAnsiString("userId");
      string /* dataXml */ @M_dataXml;
      string /* ErrMsg */ @M_ErrMsg;
      bool @M_Result = ((IEMShortcutFunAndAddConfigServerService)__Instance).@GetShortcutData(@userId,out @M_dataXml,out @M_ErrMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EMShortcutFunAndAddConfig","EMShortcutFunAndAddConfigServerService", "GetShortcutData");
      __Message.@WriteBoolean("Result",@M_Result);
      __Message.@WriteAnsiString("dataXml",@M_dataXml);
      __Message.@WriteAnsiString("ErrMsg",@M_ErrMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static void Invoke_SaveShortcutData(RemObjects.SDK.IROService __Instance,RemObjects.SDK.IMessage __Message,RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      string @userId = __Message.@ReadAnsiString("userId");
      string @configXml = __Message.@ReadAnsiString("configXml");
      string /* ErrMsg */ @M_ErrMsg;
      bool @M_Result = ((IEMShortcutFunAndAddConfigServerService)__Instance).@SaveShortcutData(@userId,@configXml,out @M_ErrMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EMShortcutFunAndAddConfig","EMShortcutFunAndAddConfigServerService", "SaveShortcutData");
      __Message.@WriteBoolean("Result",@M_Result);
      __Message.@WriteAnsiString("ErrMsg",@M_ErrMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static void Invoke_GetSysModuleListDS(RemObjects.SDK.IROService __Instance,RemObjects.SDK.IMessage __Message,RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      string /* dataXml */ @M_dataXml;
      string /* ErrMsg */ @M_ErrMsg;
      bool @M_Result = ((IEMShortcutFunAndAddConfigServerService)__Instance).@GetSysModuleListDS(out @M_dataXml,out @M_ErrMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EMShortcutFunAndAddConfig","EMShortcutFunAndAddConfigServerService", "GetSysModuleListDS");
      __Message.@WriteBoolean("Result",@M_Result);
      __Message.@WriteAnsiString("dataXml",@M_dataXml);
      __Message.@WriteAnsiString("ErrMsg",@M_ErrMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
  }
	[Activator]
	public class EMShortcutFunAndAddConfigServerService_Activator : RemObjects.SDK.Server.ServiceActivator {
   	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public EMShortcutFunAndAddConfigServerService_Activator() : base() {}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public override RemObjects.SDK.IROService CreateInstance() {
      return new EMShortcutFunAndAddConfigServerService();
    }
  }
}
