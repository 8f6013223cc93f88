/*
 * Client proxy for the remote ComUseSentenceService, built on the RemObjects SDK Proxy base class,
 * plus a small factory that hands it out as IComUseSentenceService. Every call follows the same
 * order on the one inherited __Message: initialize the request with the service, active interface
 * and method names, write the arguments by name, finalize, and dispatch over __ClientChannel. It
 * then reads the Boolean Result followed by the out strings, and finally clears the message so the
 * next call starts from an empty one. The Boolean result and errMsg are returned as the server
 * sent them; nothing is checked or thrown here.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace MinoLix.BL.ROService.CommonUseSentenceServer
{
	public class ComUseSentenceService_Proxy : Proxy, IComUseSentenceService
	{
		public ComUseSentenceService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
		{
		}
		
		/// <summary>
		/// The override name is stored by the base Proxy; requests use __GetActiveInterfaceName
		/// rather than the fixed name below, so an override can redirect them.
		/// </summary>
		public ComUseSentenceService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
		{	
		}
	
		public ComUseSentenceService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
		{
		}
		
		public ComUseSentenceService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
		{	
		}

		
		protected override string __GetInterfaceName()
		{
			return "ComUseSentenceService";
		}
		
		public virtual bool GetCurrentUserSentence(int gNId, string userId, string sponsor, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ComUseSentenceService", __GetActiveInterfaceName(), "GetCurrentUserSentence");
			__Message.WriteInt32("gNId", gNId );
			__Message.WriteAnsiString("userId", userId);
			__Message.WriteAnsiString("sponsor", sponsor);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// Reply values are read only after Dispatch returns, starting with Result and then the
			// out parameters by name.
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml" );
			errMsg = __Message.ReadAnsiString("errMsg" );
			// Clearing the shared message here leaves it ready for the next call on this proxy.
			__Message.Clear();
			return __result;
		}
		
		public virtual bool GetBaseDataDict(string id, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ComUseSentenceService", __GetActiveInterfaceName(), "GetBaseDataDict");
			__Message.WriteAnsiString("id", id);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml" );
			errMsg = __Message.ReadAnsiString("errMsg" );
			__Message.Clear();
			return __result;
		}
		
		public virtual bool Load(string guid, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ComUseSentenceService", __GetActiveInterfaceName(), "Load");
			__Message.WriteAnsiString("guid", guid);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml" );
			errMsg = __Message.ReadAnsiString("errMsg" );
			__Message.Clear();
			return __result;
		}
		
		public virtual bool Update(string guid, bool isPublic, string sponsor, string description, string remark, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ComUseSentenceService", __GetActiveInterfaceName(), "Update");
			__Message.WriteAnsiString("guid", guid);
			__Message.WriteBoolean("isPublic", isPublic );
			__Message.WriteAnsiString("sponsor", sponsor);
			__Message.WriteAnsiString("description", description);
			__Message.WriteAnsiString("remark", remark);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			// Update, Delete and Insert return only errMsg besides the Boolean; no dataXml is
			// read.
			errMsg = __Message.ReadAnsiString("errMsg" );
			__Message.Clear();
			return __result;
		}
		
		public virtual bool Delete(string guid, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ComUseSentenceService", __GetActiveInterfaceName(), "Delete");
			__Message.WriteAnsiString("guid", guid);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg" );
			__Message.Clear();
			return __result;
		}
		
		public virtual bool Insert(string gNId, string userId, bool isPublic, string sponsor, string remark, string description, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ComUseSentenceService", __GetActiveInterfaceName(), "Insert");
			// Here gNId is written as an ANSI string, while GetCurrentUserSentence writes it as
			// Int32, so each must match the server's own parameter type.
			__Message.WriteAnsiString("gNId", gNId);
			__Message.WriteAnsiString("userId", userId);
			__Message.WriteBoolean("isPublic", isPublic );
			__Message.WriteAnsiString("sponsor", sponsor);
			__Message.WriteAnsiString("remark", remark);
			__Message.WriteAnsiString("description", description);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg" );
			__Message.Clear();
			return __result;
		}
		
	}
	
	public class CoComUseSentenceService
	{
		public static IComUseSentenceService Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			// Both factory overloads return a new proxy on every call, typed as the interface.
			return new ComUseSentenceService_Proxy(aMessage, aClientChannel);
		}

		public static IComUseSentenceService Create(IRemoteService aRemoteService)
		{
			return new ComUseSentenceService_Proxy(aRemoteService);
		}
	}
}
