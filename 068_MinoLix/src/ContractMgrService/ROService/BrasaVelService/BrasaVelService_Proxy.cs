/*
 * Client proxy for the remote BrasaVel service: each method packs its arguments into the
 * RemObjects SDK request message the base class holds, sends it through the client channel, and
 * unpacks the reply into a return value and out parameters. Every call goes through the same
 * steps: initialize the request, write named values, finalize, dispatch, read named results, then
 * clear. All methods on one proxy share that single message object, so one call must finish before
 * another starts on the same instance. CoBrasaVelService builds proxies and hands them back typed
 * as IBrasaVelService.
 */
namespace ContractMgrService.ROService.BrasaVelService 
{

	#region Interface Proxy
	/// <summary>
	/// Only marshals calls. It keeps no state of its own beyond what the RemObjects.SDK.Proxy base
	/// holds: the message, the channel and an optional override of the interface name.
	/// </summary>
	public class BrasaVelService_Proxy : RemObjects.SDK.Proxy, ContractMgrService.ROService.BrasaVelService.IBrasaVelService
	{


		// constructor
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BrasaVelService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
		{
		}

		// constructor
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BrasaVelService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}

		// constructor
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BrasaVelService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
		{
		}

		// constructor
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BrasaVelService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
		{
		}

		/// <summary>
		/// Supplies the default interface name. The constructors that take aOverrideInterfaceName
		/// let callers replace it, which is why the requests use __GetActiveInterfaceName rather
		/// than this value directly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string __GetInterfaceName()
		{
			return "BrasaVelService";
		}

		/// <summary>
		/// Sends a paged transform request and returns the server's success flag. The data, detail
		/// XML, page count and error text come back through the out parameters. Its wire shape
		/// matches DSTransform exactly and only the method name sent differs, so any difference in
		/// behaviour is decided on the server.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool DSTransformByAuthority(int funId, int schemaId, string searchGUID, int currentPage, out string dataXml, out string detailXml, out int pageCount, out string errMsg)
		{
			// The service name "BrasaVel" differs from the interface name; both must
			// match what the server registers or dispatch fails.
			base.__Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "DSTransformByAuthority");
			// These names and write calls are the wire contract with the server's declaration of
			// the method; renaming a string or changing a Write type breaks decoding there.
			base.__Message.WriteInt32("funId", funId);
			base.__Message.WriteInt32("schemaId", schemaId);
			base.__Message.WriteAnsiString("searchGUID", searchGUID);
			base.__Message.WriteInt32("currentPage", currentPage);
			// Finalizing must come after the last Write and before Dispatch; any value written
			// after it is not part of the request.
			base.__Message.FinalizeMessage();
			// Dispatch sends the request and, when it returns, the same message object holds the
			// server's reply. That is why the reads below go to base.__Message again.
			base.__ClientChannel.Dispatch(base.__Message);
			// Reads "Result" first and then each out value by name, assigning every out parameter
			// before returning. If Dispatch or any read throws, no out value is returned and the
			// Clear below is skipped, because there is no try/finally.
			bool __locRetVal = base.__Message.ReadBoolean("Result");
			dataXml = base.__Message.ReadAnsiString("dataXml");
			detailXml = base.__Message.ReadAnsiString("detailXml");
			pageCount = base.__Message.ReadInt32("pageCount");
			errMsg = base.__Message.ReadAnsiString("errMsg");
			// Clears the shared message so the next call on this proxy starts from an empty
			// request.
			base.__Message.Clear();
			return __locRetVal;
		}

		/// <summary>
		/// Same request and reply layout as DSTransformByAuthority, but it asks the server for
		/// "DSTransform".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool DSTransform(int funId, int schemaId, string searchGUID, int currentPage, out string dataXml, out string detailXml, out int pageCount, out string errMsg)
		{
			base.__Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "DSTransform");
			base.__Message.WriteInt32("funId", funId);
			base.__Message.WriteInt32("schemaId", schemaId);
			base.__Message.WriteAnsiString("searchGUID", searchGUID);
			base.__Message.WriteInt32("currentPage", currentPage);
			base.__Message.FinalizeMessage();
			base.__ClientChannel.Dispatch(base.__Message);
			bool __locRetVal = base.__Message.ReadBoolean("Result");
			dataXml = base.__Message.ReadAnsiString("dataXml");
			detailXml = base.__Message.ReadAnsiString("detailXml");
			pageCount = base.__Message.ReadInt32("pageCount");
			errMsg = base.__Message.ReadAnsiString("errMsg");
			base.__Message.Clear();
			return __locRetVal;
		}

		/// <summary>
		/// Asks for a report built from templateName. Besides the success flag, the file comes back
		/// as a RemObjects Binary in xlsData and any failure text in errMsg.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetTransformReport(int funId, int schemaId, string searchGUID, string templateName, out RemObjects.SDK.Types.Binary xlsData, out string errMsg)
		{
			base.__Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "GetTransformReport");
			base.__Message.WriteInt32("funId", funId);
			base.__Message.WriteInt32("schemaId", schemaId);
			base.__Message.WriteAnsiString("searchGUID", searchGUID);
			base.__Message.WriteAnsiString("templateName", templateName);
			base.__Message.FinalizeMessage();
			base.__ClientChannel.Dispatch(base.__Message);
			bool __locRetVal = base.__Message.ReadBoolean("Result");
			// Binary has no dedicated typed reader here, so it is fetched with the general Read by
			// its type and cast back. StreamingFormat.Undefined leaves the choice of encoding to
			// the message.
			xlsData = (RemObjects.SDK.Types.Binary)(base.__Message.Read("xlsData", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Undefined));
			errMsg = base.__Message.ReadAnsiString("errMsg");
			base.__Message.Clear();
			return __locRetVal;
		}

		/// <summary>
		/// Same layout as GetTransformReport; only the remote method name differs.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetTransformReportByAuthority(int funId, int schemaId, string searchGUID, string templateName, out RemObjects.SDK.Types.Binary xlsData, out string errMsg)
		{
			base.__Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "GetTransformReportByAuthority");
			base.__Message.WriteInt32("funId", funId);
			base.__Message.WriteInt32("schemaId", schemaId);
			base.__Message.WriteAnsiString("searchGUID", searchGUID);
			base.__Message.WriteAnsiString("templateName", templateName);
			base.__Message.FinalizeMessage();
			base.__ClientChannel.Dispatch(base.__Message);
			bool __locRetVal = base.__Message.ReadBoolean("Result");
			xlsData = (RemObjects.SDK.Types.Binary)(base.__Message.Read("xlsData", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Undefined));
			errMsg = base.__Message.ReadAnsiString("errMsg");
			base.__Message.Clear();
			return __locRetVal;
		}

		/// <summary>
		/// Unlike the other methods, no success flag comes back: "Result" is the template-name
		/// string itself, and any error is reported only through errMsg.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string GetTemplateNames(int funId, out string errMsg)
		{
			base.__Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "GetTemplateNames");
			base.__Message.WriteInt32("funId", funId);
			base.__Message.FinalizeMessage();
			base.__ClientChannel.Dispatch(base.__Message);
			string __locRetVal = base.__Message.ReadAnsiString("Result");
			errMsg = base.__Message.ReadAnsiString("errMsg");
			base.__Message.Clear();
			return __locRetVal;
		}

		/// <summary>
		/// Returns the success flag with the schema list as XML in dataXml, filtered on the server
		/// by funID and usePurpose.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetSchemas(int funID, string usePurpose, out string dataXml, out string errMsg)
		{
			base.__Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "GetSchemas");
			// The wire name here is "funID", not "funId" as in the other methods; it must keep
			// matching the server's parameter name exactly.
			base.__Message.WriteInt32("funID", funID);
			base.__Message.WriteAnsiString("usePurpose", usePurpose);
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
	/// Factory for proxies. Callers receive the IBrasaVelService interface, so they can be given
	/// another implementation without depending on BrasaVelService_Proxy.
	/// </summary>
	public class CoBrasaVelService
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ContractMgrService.ROService.BrasaVelService.IBrasaVelService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
		{
			// Binds the proxy to an explicit message and channel, using the default interface
			// name.
			return new ContractMgrService.ROService.BrasaVelService.BrasaVelService_Proxy(aMessage, aClientChannel);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ContractMgrService.ROService.BrasaVelService.IBrasaVelService Create(RemObjects.SDK.IRemoteService aRemoteService)
		{
			// Takes its message and channel from an existing IRemoteService.
			return new ContractMgrService.ROService.BrasaVelService.BrasaVelService_Proxy(aRemoteService);
		}
	}
	#endregion
}
