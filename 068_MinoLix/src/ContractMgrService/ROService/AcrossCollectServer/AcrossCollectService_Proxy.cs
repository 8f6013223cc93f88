/*
 * Client-side RemObjects SDK proxy that turns each IAcrossCollectService call into a remote
 * request. Every method runs the same sequence on the inherited __Message and __ClientChannel:
 * initialize the request, write the inputs by name, finalize, dispatch, read the Boolean "Result"
 * and any out strings from the reply, then clear the message. Because all methods share that one
 * message object, a call must finish before another starts on the same proxy instance. Callers
 * normally get an instance through CoAcrossCollectService and check both the returned Boolean and
 * errMsg.
 */
namespace ContractMgrService.ROService.AcrossCollectServer
{
	using RemObjects.SDK;
	using RemObjects.SDK.Types;

	public class AcrossCollectService_Proxy : Proxy, IAcrossCollectService
	{
		/// <summary>
		/// The constructors only forward to Proxy; the variants taking aOverrideInterfaceName hand
		/// the base a replacement interface name.
		/// </summary>
		public AcrossCollectService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
		{
		}

		public AcrossCollectService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}

		public AcrossCollectService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
		{
		}

		public AcrossCollectService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
		{
		}

		/// <summary>
		/// Supplies the default interface name to the base class. Each request header uses
		/// __GetActiveInterfaceName(), so an override passed to a constructor can replace this
		/// value there.
		/// </summary>
		protected override string __GetInterfaceName()
		{
			return "AcrossCollectService";
		}

		public virtual bool GetViewSchema(string viewName, out string outXml, out string errMsg)
		{
			// The third argument is the active interface name and the fourth selects the remote
			// method, so a typo in the method string sends the call to a different or missing
			// operation.
			__Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "GetViewSchema");
			__Message.WriteAnsiString("viewName", viewName);
			__Message.FinalizeMessage();
			// Dispatch performs the round trip, and the server's reply is then read back from this
			// same __Message object.
			__ClientChannel.Dispatch(__Message);
			// The Boolean result is read before the out strings, following the same order as the
			// declared signature.
			bool __result_ = __Message.ReadBoolean("Result");
			outXml = __Message.ReadAnsiString("outXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			// Clearing releases the reply contents so the shared message starts empty on the next
			// call.
			__Message.Clear();
			return __result_;
		}

		/// <summary>
		/// Sends both funId and userId, so the field list returned in outStr can depend on the user
		/// as well as the function.
		/// </summary>
		public virtual bool GetOutFieldList(string funId, string userId, out string outStr, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "GetOutFieldList");
			__Message.WriteAnsiString("funId", funId);
			__Message.WriteAnsiString("userId", userId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result_ = __Message.ReadBoolean("Result");
			outStr = __Message.ReadAnsiString("outStr");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result_;
		}

		/// <summary>
		/// Unlike GetOutFieldList, this call sends only funId, so its field list does not depend on
		/// the user.
		/// </summary>
		public virtual bool GetSearchFieldList(string funId, out string outStr, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "GetSearchFieldList");
			__Message.WriteAnsiString("funId", funId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result_ = __Message.ReadBoolean("Result");
			outStr = __Message.ReadAnsiString("outStr");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result_;
		}

		public virtual bool GetAcrossCollectProjectList(string funId, string userId, out string outXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "GetAcrossCollectProjectList");
			__Message.WriteAnsiString("funId", funId);
			__Message.WriteAnsiString("userId", userId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result_ = __Message.ReadBoolean("Result");
			outXml = __Message.ReadAnsiString("outXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result_;
		}

		/// <summary>
		/// Only a success flag and errMsg come back; no record data is returned.
		/// </summary>
		public virtual bool DeleteAcrossCollectProjectByID(string ID, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "DeleteAcrossCollectProjectByID");
			__Message.WriteAnsiString("ID", ID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result_ = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result_;
		}

		/// <summary>
		/// Sends the same ten inputs, written in the same order, as SaveAcrossCollectProjectByID;
		/// the two differ only in the remote method name. Flags such as isPublic and isCommonMark
		/// travel as strings, not Booleans.
		/// </summary>
		public virtual bool UpdateAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "UpdateAcrossCollectProjectByID");
			__Message.WriteAnsiString("ID", ID);
			__Message.WriteAnsiString("funCode", funCode);
			__Message.WriteAnsiString("x_axisFieldList", x_axisFieldList);
			__Message.WriteAnsiString("y_axisFieldList", y_axisFieldList);
			__Message.WriteAnsiString("countFieldList", countFieldList);
			__Message.WriteAnsiString("principalID", principalID);
			__Message.WriteAnsiString("projectName", projectName);
			__Message.WriteAnsiString("isPublic", isPublic);
			__Message.WriteAnsiString("note", note);
			__Message.WriteAnsiString("isCommonMark", isCommonMark);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result_ = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result_;
		}

		/// <summary>
		/// Mirrors UpdateAcrossCollectProjectByID field for field; only the remote operation name
		/// "SaveAcrossCollectProjectByID" changes.
		/// </summary>
		public virtual bool SaveAcrossCollectProjectByID(string ID, string funCode, string x_axisFieldList, string y_axisFieldList, string countFieldList, string principalID, string projectName, string isPublic, string note, string isCommonMark, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "AcrossCollectService", __GetActiveInterfaceName(), "SaveAcrossCollectProjectByID");
			__Message.WriteAnsiString("ID", ID);
			__Message.WriteAnsiString("funCode", funCode);
			__Message.WriteAnsiString("x_axisFieldList", x_axisFieldList);
			__Message.WriteAnsiString("y_axisFieldList", y_axisFieldList);
			__Message.WriteAnsiString("countFieldList", countFieldList);
			__Message.WriteAnsiString("principalID", principalID);
			__Message.WriteAnsiString("projectName", projectName);
			__Message.WriteAnsiString("isPublic", isPublic);
			__Message.WriteAnsiString("note", note);
			__Message.WriteAnsiString("isCommonMark", isCommonMark);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result_ = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result_;
		}
	}
}
