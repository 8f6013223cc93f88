/*
 * Client-side RemObjects SDK proxy for the remote "ApplyBackService" interface, plus a factory
 * class and a remotable exception type. Every service method follows the same cycle on the shared
 * __Message and __ClientChannel. It initializes a request naming the service and method, writes
 * the inputs by name, finalizes and dispatches the message, and reads "Result" followed by each
 * out parameter from the reply. It then clears the message for the next call. Because every call
 * reuses one message object, calls on one proxy instance must run one after another.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;
		
namespace MinoLix.ApplyBack
{
	/// <summary>
	/// The Remotable attribute marks this ServerException subclass for the SDK. The FromServer flag
	/// is passed straight to the base class.
	/// </summary>
	[RemotableAttribute()]
	public class NewException : RemObjects.SDK.Types.ServerException
	{
			public NewException(string Message)
			:	base(Message)
			{
			}

			public NewException(string Message, bool FromServer)
			:	base(Message, FromServer)
			{
			}

	}
		
	/// <summary>
	/// Each constructor forwards to the SDK Proxy base, which supplies the __Message and
	/// __ClientChannel used by every call below.
	/// </summary>
	public class ApplyBackService_Proxy : RemObjects.SDK.Proxy, IApplyBackService, RemObjects.SDK.IROService
	{
		public ApplyBackService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
			    : base(aMessage, aClientChannel)
		{
		}

		public ApplyBackService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, String aOverrideInterfaceName)
			    : base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}

		public ApplyBackService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
			    : base(aRemoteService)
		{
		}

		public ApplyBackService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, String aOverrideInterfaceName)
			    : base(aRemoteService, aOverrideInterfaceName)
		{
		}

		/// <summary>
		/// This name is the default interface. The override name given to some constructors is used
		/// through __GetActiveInterfaceName when each request is initialized.
		/// </summary>
		protected override string __GetInterfaceName()
		{
				return "ApplyBackService";
		}

		///<summary>
		///Insert new ApplyBack
		///</summary>
		public virtual bool InsertApplyBack(String xml, out String errMsg)
		{
			// The first argument to InitializeRequestMessage is the channel, followed by the
			// service name, the active interface name and the remote method name the server
			// dispatches on.
			__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "InsertApplyBack");
			__Message.WriteAnsiString("xml", xml);
			__Message.FinalizeMessage();
			// Dispatch sends the request. Reads that follow take values from the reply now held in
			// the same message.
			__ClientChannel.Dispatch(__Message);
            // "Result" is read before the out parameters. Values are read in the order the reply
            // declares them.
            bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			// Clear resets the shared message so the next call starts with an empty request.
			__Message.Clear();
   			return __result;
		}

		///<summary>
		///Insert new ApplyBack for mind content
		///</summary>
		public virtual bool InsertApplyBackMindContent(String xml, out String errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "InsertApplyBackMindContent");
			__Message.WriteAnsiString("xml", xml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
   			return __result;
		}

		///<summary>
		///Get Get application data
		///</summary>
		public virtual bool GetSelType(String field, String table, out String dataXml, out String errMsg)
		{
			// Both the field and the table name are sent as ANSI strings. Matching rows come back
			// as XML in dataXml.
			__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "GetSelType");
			__Message.WriteAnsiString("field", field);
			__Message.WriteAnsiString("table", table);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
   			return __result;
		}

		///<summary>
		///Delete ApplyBack
		///</summary>
		public virtual bool DeleteApplyBack(String applyBackID, String sourceID, int Gnid, String ReminderID, String ApproveID, out String errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "DeleteApplyBack");
			__Message.WriteAnsiString("applyBackID", applyBackID);
			__Message.WriteAnsiString("sourceID", sourceID);
			// Gnid is the only non-string input here, so it is written with WriteInt32. ReminderID
			// and ApproveID are written after it, in the order given.
			__Message.WriteInt32("Gnid", Gnid);
			__Message.WriteAnsiString("ReminderID", ReminderID);
			__Message.WriteAnsiString("ApproveID", ApproveID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
   			return __result;
		}

		///<summary>
		///Get Get application data
		///</summary>
		public virtual bool GetApplyBackInfo(String ManID, int gnid, String sourceID, out String dataXml, out int FKNum, out int FKRowIndex, out String errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "GetApplyBackInfo");
			__Message.WriteAnsiString("ManID", ManID);
			__Message.WriteInt32("gnid", gnid);
			__Message.WriteAnsiString("sourceID", sourceID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
            // The reply carries two integers, FKNum and FKRowIndex, next to the XML data. They are
            // read after dataXml and before errMsg.
            bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			FKNum = __Message.ReadInt32("FKNum");
			FKRowIndex = __Message.ReadInt32("FKRowIndex");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
   			return __result;
		}

		///<summary>
		///Get field image
		///</summary>
		public virtual bool GetImageField(String guid, out RemObjects.SDK.Types.Binary imageField, out String errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ApplyBackService", __GetActiveInterfaceName(), "GetImageField");
			__Message.WriteAnsiString("guid", guid);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
			// The binary field is read with the general Read call and the Binary type, then cast,
			// because it is not a simple scalar value.
			imageField = (RemObjects.SDK.Types.Binary)__Message.Read("imageField", typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
   			return __result;
		}
	}

	/// <summary>
	/// For internal use only.
	/// <para>Contains a method to create an instance of the ApplyBackService_Proxy class.</para>
	/// </summary>
	public class CoApplyBackService
	{
		/// <summary>
		/// <para>Binds to a specific server. Creates and returns a ApplyBackService_Proxy instance.</para>
		/// </summary>
		public static IApplyBackService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
		{
			// Both overloads return the proxy through the IApplyBackService interface, so callers
			// depend only on the interface.
			return new ApplyBackService_Proxy(aMessage, aClientChannel);
		}

		/// <summary>
		/// <para>Binds to a client-state RemoteService. Creates and returns a ApplyBackService_Proxy instance.</para>
		/// </summary>
		public static IApplyBackService Create(RemObjects.SDK.IRemoteService aRemoteService)
		{
			return new ApplyBackService_Proxy(aRemoteService);
		}

	}
}
