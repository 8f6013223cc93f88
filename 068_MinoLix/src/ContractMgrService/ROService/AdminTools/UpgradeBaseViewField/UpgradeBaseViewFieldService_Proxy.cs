/*
 * Client-side RemObjects SDK proxy for the remote UpgradeBaseViewFieldRem service. Each method
 * starts the shared request message with the service, active interface and method names, writes
 * its inputs as named ANSI strings, then finalizes and dispatches the message on the client
 * channel. It then reads the Boolean Result and its out strings from the reply and clears the
 * message. Every call writes to and reads from the same __Message, so calls on one proxy instance
 * should not run at the same time. CoUpgradeBaseViewFieldRem creates the proxy and hands it back
 * typed as the interface.
 */
using System;
using System.Data.OleDb;
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.UpgradeBaseViewField
{
	public class UpgradeBaseViewFieldRem_Proxy : RemObjects.SDK.Proxy, IUpgradeBaseViewFieldRem, RemObjects.SDK.IROService
	{

		public UpgradeBaseViewFieldRem_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
		{
		}
		
		/// <summary>
		/// The override name goes to the base class; requests use __GetActiveInterfaceName, not the
		/// fixed name below.
		/// </summary>
		public UpgradeBaseViewFieldRem_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		public UpgradeBaseViewFieldRem_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
		{
		}
		
		public UpgradeBaseViewFieldRem_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
		{
		}
		
		protected override string __GetInterfaceName()
		{
			// The same name is also written literally as the service name in each request below.
			return "UpgradeBaseViewFieldRem";
		}
		
		public virtual bool UpGradeViewField(String GNID, String viewName, out String ErrMsg)
		{
			// Order is fixed: initialize, write parameters, FinalizeMessage, then Dispatch; the
			// reply is only readable after Dispatch returns.
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "UpgradeBaseViewFieldRem", this.__GetActiveInterfaceName(), "UpGradeViewField");
			this.__Message.WriteAnsiString("GNID", GNID);
			this.__Message.WriteAnsiString("viewName", viewName);

			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			
			// Result is read before ErrMsg, and both come from the reply now held in the same
			// message object.
			bool __result = this.__Message.ReadBoolean("Result");

			ErrMsg = this.__Message.ReadAnsiString("ErrMsg");

			// Clear empties the shared message so the next call starts from a blank request.
			this.__Message.Clear();
			
			return __result;
		}
		
		public virtual bool GetBaseViewFieldInfo(String GNID, out String outXml, out String ErrMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "UpgradeBaseViewFieldRem", this.__GetActiveInterfaceName(), "GetBaseViewFieldInfo");
			this.__Message.WriteAnsiString("GNID", GNID);

			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			
			bool __result = this.__Message.ReadBoolean("Result");

			outXml = this.__Message.ReadAnsiString("outXml");
			ErrMsg = this.__Message.ReadAnsiString("ErrMsg");

			this.__Message.Clear();
			
			return __result;
		}
		
		/// <summary>
		/// Takes no input, so the request carries only the service, interface and method names.
		/// </summary>
		public virtual bool GetAllBaseViewInfo(out String outXml, out String ErrMsg)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "UpgradeBaseViewFieldRem", this.__GetActiveInterfaceName(), "GetAllBaseViewInfo");

			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			
			bool __result = this.__Message.ReadBoolean("Result");

			outXml = this.__Message.ReadAnsiString("outXml");
			ErrMsg = this.__Message.ReadAnsiString("ErrMsg");

			this.__Message.Clear();
			
			return __result;
		}
		
	}
	/// <summary>
	/// Factory whose overloads match the two base constructors that take no override interface
	/// name.
	/// </summary>
	public class CoUpgradeBaseViewFieldRem
	{
		
		public static IUpgradeBaseViewFieldRem Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
		{
			return new UpgradeBaseViewFieldRem_Proxy(aMessage, aClientChannel);
		}

		public static IUpgradeBaseViewFieldRem Create(RemObjects.SDK.IRemoteService aRemoteService)
		{
			return new UpgradeBaseViewFieldRem_Proxy(aRemoteService);
		}
	}		
}
