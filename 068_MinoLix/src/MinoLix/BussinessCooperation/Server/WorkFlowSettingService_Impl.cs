/*
 * Client-side RemObjects SDK proxy for the remote workflow-setting service, plus a static factory
 * that returns it as IWorkFlowSettingService. Every call goes through one cycle on the proxy's
 * shared message. It starts a request that names the library, the active interface and the method,
 * writes the arguments as ANSI strings and finalizes the message. It then dispatches the message
 * synchronously over the client channel, reads the Result field and clears the message for the
 * next call.
 */
using RemObjects.SDK;

namespace MinoLix.BussinessCooperation.Server
{
	public class WorkFlowSettingService_Proxy : Proxy, IWorkFlowSettingService, IROService
	{
		public WorkFlowSettingService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
			: base(aMessage, aClientChannel)
		{
		}

		/// <summary>
		/// These override-name constructors let requests go out under an interface name other than
		/// the default one returned by __GetInterfaceName.
		/// </summary>
		public WorkFlowSettingService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
			: base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}

		public WorkFlowSettingService_Proxy(IRemoteService aRemoteService)
			: base(aRemoteService)
		{
		}

		public WorkFlowSettingService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
			: base(aRemoteService, aOverrideInterfaceName)
		{
		}

		protected override string __GetInterfaceName()
		{
			return "WorkFlowSettingService";
		}

		public virtual string GetWorkFlowStep(string workFlowID)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperateServer", __GetActiveInterfaceName(), "GetWorkFlowStep");
			__Message.WriteAnsiString("workFlowID", workFlowID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// The reply is read back from the same message object that carried the request, which
			// Dispatch fills with the server's answer.
			string result = __Message.ReadAnsiString("Result");
			// Clearing after the read leaves the message empty for the next call on this proxy; if
			// Dispatch or the read throws, this step is skipped.
			__Message.Clear();
			return result;
		}

		public virtual bool RemoveWorkFlow(string workFlowID)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperateServer", __GetActiveInterfaceName(), "RemoveWorkFlow");
			__Message.WriteAnsiString("workFlowID", workFlowID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool result = __Message.ReadBoolean("Result");
			__Message.Clear();
			return result;
		}

		public virtual bool CloneWorkFlow(string workFlowID)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperateServer", __GetActiveInterfaceName(), "CloneWorkFlow");
			__Message.WriteAnsiString("workFlowID", workFlowID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool result = __Message.ReadBoolean("Result");
			__Message.Clear();
			return result;
		}

		public virtual bool SaveEntireFlow(string mainTableXml, string attachTable)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperateServer", __GetActiveInterfaceName(), "SaveEntireFlow");
			__Message.WriteAnsiString("mainTableXml", mainTableXml);
			// Both arguments are written as named ANSI strings, in the same order as the method's
			// parameters.
			__Message.WriteAnsiString("attachTable", attachTable);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool result = __Message.ReadBoolean("Result");
			__Message.Clear();
			return result;
		}

		public virtual string GetPositionToSelect(string workFlowID, string positionToSelect)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BussinessCooperateServer", __GetActiveInterfaceName(), "GetPositionToSelect");
			__Message.WriteAnsiString("workFlowID", workFlowID);
			__Message.WriteAnsiString("positionToSelect", positionToSelect);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			string result = __Message.ReadAnsiString("Result");
			__Message.Clear();
			return result;
		}
	}

	public class CoWorkFlowSettingService
	{
		public static IWorkFlowSettingService Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			// Both overloads build the proxy under the default interface name; the override-name
			// constructors cannot be reached through this factory.
			return new WorkFlowSettingService_Proxy(aMessage, aClientChannel);
		}

		public static IWorkFlowSettingService Create(IRemoteService aRemoteService)
		{
			return new WorkFlowSettingService_Proxy(aRemoteService);
		}
	}
}
