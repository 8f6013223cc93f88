using System;
using System.Diagnostics;
using RemObjects.SDK;

namespace Your.Namespaces.Goes.Here
{
	[InterfaceClass]
	public interface IWorkFlowWatch : RemObjects.SDK.IROService
	{
		Boolean UpdateRunStatus(string xml, out string errMsg);
		
		Boolean GetApproveRecords(string xml, out string dataXml, out string errMsg);
		
		Boolean UpdateApproveUser(string xml, out string errMsg);
		
		Boolean GetApproveModuleList(out string dataXml, out string errMsg);
		
		Boolean UpdateTimeLimit(string xml, out string errMsg);
		
		Boolean GetBindData(string field, string vlaue, string table, out string dataXml, out string errMsg);
		
		Boolean GetAppChangeApplication(string xml, out string dataXml, out string errMsg);
		
		Boolean RejectAppChange(string appChangeID, string rejectSay, string flowInstanceID, string approveID, out string errMsg);
	}
	
#if DEBUG
	[System.Diagnostics.DebuggerStepThroughAttribute()]
#endif
	public class WorkFlowWatch_Proxy : Proxy, IWorkFlowWatch
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WorkFlowWatch_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WorkFlowWatch_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WorkFlowWatch_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WorkFlowWatch_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string __GetInterfaceName()
		{
			return "WorkFlowWatch"; 
		}
		
		public virtual Boolean UpdateRunStatus(string xml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "UpdateRunStatus");
			__Message.WriteAnsiString("xml", xml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}
		
		public virtual Boolean GetApproveRecords(string xml, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "GetApproveRecords");
			__Message.WriteAnsiString("xml", xml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}
		
		public virtual Boolean UpdateApproveUser(string xml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "UpdateApproveUser");
			__Message.WriteAnsiString("xml", xml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}
		
		public virtual Boolean GetApproveModuleList(out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "GetApproveModuleList");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}
		
		public virtual Boolean UpdateTimeLimit(string xml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "UpdateTimeLimit");
			__Message.WriteAnsiString("xml", xml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}
		
		public virtual Boolean GetBindData(string field, string vlaue, string table, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "GetBindData");
			__Message.WriteAnsiString("field", field);
			__Message.WriteAnsiString("vlaue", vlaue);
			__Message.WriteAnsiString("table", table);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}
		
		public virtual Boolean GetAppChangeApplication(string xml, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "GetAppChangeApplication");
			__Message.WriteAnsiString("xml", xml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}
		
		public virtual Boolean RejectAppChange(string appChangeID, string rejectSay, string flowInstanceID, string approveID, out string errMsg)
		{
			__Message.InitializeRequestMessage(this.__ClientChannel, "WorkFlowWatch", __GetActiveInterfaceName(), "RejectAppChange");
			__Message.WriteAnsiString("appChangeID", appChangeID);
			__Message.WriteAnsiString("rejectSay", rejectSay);
			__Message.WriteAnsiString("flowInstanceID", flowInstanceID);
			__Message.WriteAnsiString("approveID", approveID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}
	}
	
	public class CoWorkFlowWatch
	{
#if !WindowsCE
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
#endif
		public static IWorkFlowWatch Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
		{
			return new WorkFlowWatch_Proxy(aMessage, aClientChannel);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IWorkFlowWatch Create(RemObjects.SDK.IRemoteService aRemoteService)
		{
			return new WorkFlowWatch_Proxy(aRemoteService);
		}
	}
}
