/*
 * Client proxy for the remote CiteDataService, which returns data as XML strings. Each method
 * writes its arguments into the RemObjects SDK message the base class holds, sends it through the
 * client channel, then reads back a "Result" success flag plus dataXml and errMsg. All methods use
 * that one shared message and clear it once the reply has been read, so calls on one instance must
 * not overlap. CoCiteDataService creates proxies typed as ICiteDataService.
 */
namespace MinoLix.BL.ROService.CiteDataServer 
{

	#region Interface Proxy
	/// <summary>
	/// Keeps no fields of its own; the message, channel and optional override of the interface name
	/// live in the RemObjects.SDK.Proxy base.
	/// </summary>
	public class CiteDataService_Proxy : RemObjects.SDK.Proxy, MinoLix.BL.ROService.CiteDataServer.ICiteDataService
	{


		// constructor
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CiteDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
		{
		}

		// constructor
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CiteDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}

		// constructor
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CiteDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
		{
		}

		// constructor
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CiteDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
		{
		}

		/// <summary>
		/// Default interface name, used unless a constructor was given aOverrideInterfaceName;
		/// requests send __GetActiveInterfaceName, which takes the override into account.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string __GetInterfaceName()
		{
			return "CiteDataService";
		}

		/// <summary>
		/// Requests one record from the source function citeSourceFunId. The record is keyed by
		/// keyValueXml and the request says which field and function ask for it; the reply carries
		/// dataXml and errMsg.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetSingleCiteData(int citeSourceFunId, string initiateField, int initiateFunId, string keyValueXml, string extFieldList, out string dataXml, out string errMsg)
		{
			// Here the service name sent matches the interface name, whereas the BrasaVel proxy
			// sends a different service name.
			base.__Message.InitializeRequestMessage(__ClientChannel, "CiteDataService", __GetActiveInterfaceName(), "GetSingleCiteData");
			base.__Message.WriteInt32("citeSourceFunId", citeSourceFunId);
			base.__Message.WriteAnsiString("initiateField", initiateField);
			base.__Message.WriteInt32("initiateFunId", initiateFunId);
			base.__Message.WriteAnsiString("keyValueXml", keyValueXml);
			// extFieldList is the only argument that GetSingleCiteData sends and GetMoreCiteData
			// does not.
			base.__Message.WriteAnsiString("extFieldList", extFieldList);
			base.__Message.FinalizeMessage();
			base.__ClientChannel.Dispatch(base.__Message);
			// The flag and both out strings are read by name after Dispatch has replaced the
			// request with the reply.
			bool __locRetVal = base.__Message.ReadBoolean("Result");
			dataXml = base.__Message.ReadAnsiString("dataXml");
			errMsg = base.__Message.ReadAnsiString("errMsg");
			base.__Message.Clear();
			return __locRetVal;
		}

		/// <summary>
		/// Same request as GetSingleCiteData without extFieldList, sent as "GetMoreCiteData".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetMoreCiteData(int citeSourceFunId, string initiateField, int initiateFunId, string keyValueXml, out string dataXml, out string errMsg)
		{
			base.__Message.InitializeRequestMessage(__ClientChannel, "CiteDataService", __GetActiveInterfaceName(), "GetMoreCiteData");
			base.__Message.WriteInt32("citeSourceFunId", citeSourceFunId);
			base.__Message.WriteAnsiString("initiateField", initiateField);
			base.__Message.WriteInt32("initiateFunId", initiateFunId);
			base.__Message.WriteAnsiString("keyValueXml", keyValueXml);
			base.__Message.FinalizeMessage();
			base.__ClientChannel.Dispatch(base.__Message);
			bool __locRetVal = base.__Message.ReadBoolean("Result");
			dataXml = base.__Message.ReadAnsiString("dataXml");
			errMsg = base.__Message.ReadAnsiString("errMsg");
			base.__Message.Clear();
			return __locRetVal;
		}

		/// <summary>
		/// The only input is a boolean, written with WriteBoolean; the department data comes back
		/// as XML in dataXml.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetDeptData(bool isOpen, out string dataXml, out string errMsg)
		{
			base.__Message.InitializeRequestMessage(__ClientChannel, "CiteDataService", __GetActiveInterfaceName(), "GetDeptData");
			// Name and type must match the server's declaration, or the server cannot decode the
			// request.
			base.__Message.WriteBoolean("isOpen", isOpen);
			base.__Message.FinalizeMessage();
			base.__ClientChannel.Dispatch(base.__Message);
			bool __locRetVal = base.__Message.ReadBoolean("Result");
			dataXml = base.__Message.ReadAnsiString("dataXml");
			errMsg = base.__Message.ReadAnsiString("errMsg");
			base.__Message.Clear();
			return __locRetVal;
		}

		/// <summary>
		/// Same layout as GetDeptData, sent as "GetPositionData".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetPositionData(bool isOpen, out string dataXml, out string errMsg)
		{
			base.__Message.InitializeRequestMessage(__ClientChannel, "CiteDataService", __GetActiveInterfaceName(), "GetPositionData");
			base.__Message.WriteBoolean("isOpen", isOpen);
			base.__Message.FinalizeMessage();
			base.__ClientChannel.Dispatch(base.__Message);
			bool __locRetVal = base.__Message.ReadBoolean("Result");
			dataXml = base.__Message.ReadAnsiString("dataXml");
			errMsg = base.__Message.ReadAnsiString("errMsg");
			base.__Message.Clear();
			return __locRetVal;
		}
	}

	/// <summary>
	/// Factory for proxies; callers depend only on the ICiteDataService interface.
	/// </summary>
	public class CoCiteDataService
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static MinoLix.BL.ROService.CiteDataServer.ICiteDataService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
		{
			// Binds the proxy to an explicit message and channel.
			return new MinoLix.BL.ROService.CiteDataServer.CiteDataService_Proxy(aMessage, aClientChannel);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static MinoLix.BL.ROService.CiteDataServer.ICiteDataService Create(RemObjects.SDK.IRemoteService aRemoteService)
		{
			// Takes its message and channel from an existing IRemoteService.
			return new MinoLix.BL.ROService.CiteDataServer.CiteDataService_Proxy(aRemoteService);
		}
	}
	#endregion
}
