/*
 * Gives client code typed calls to a remote service by passing each call through a RemObjects
 * message and client channel. Every operation follows one sequence on the shared __Message. It
 * initializes a request naming library "BrasaVel", the active interface and the operation, then
 * writes the arguments under fixed field names. It then finalizes and dispatches the message,
 * reads the reply fields by name, and clears the message for the next call. The field names
 * written here must match the ones the server reads, and the reply is read only after Dispatch
 * returns. CoBrasaVelService wraps construction so callers receive only the interface.
 */
namespace ContractMgrService.ROService.BrasaVelService
{
  using RemObjects.SDK;
  using RemObjects.SDK.Types;

  using RemObjects.SDK.Server;


  /// <summary>
  /// Client-side proxy for the BrasaVel service. Each call writes its parameters into the
  /// shared message, dispatches it over the client channel, then reads the reply fields back by
  /// name.
  /// </summary>
  public class BrasaVelService_Proxy : RemObjects.SDK.Proxy, IBrasaVelService
  {
    /// <summary>
    /// The message and channel given here back __Message and __ClientChannel, which every operation
    /// below reuses.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BrasaVelService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }
    /// <summary>
    /// Passes aOverrideInterfaceName to the base class, so calls can go out under that name rather
    /// than the default returned by __GetInterfaceName.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BrasaVelService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string  aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    /// <summary>
    /// Builds the proxy from an IRemoteService, which supplies the message and channel instead of
    /// taking them as arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BrasaVelService_Proxy(RemObjects.SDK.IRemoteService  aRemoteService) : base(aRemoteService)
    {
    }
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public BrasaVelService_Proxy(RemObjects.SDK.IRemoteService  aRemoteService, string  aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool DSTransformByAuthority(int funId, int schemaId, string searchGUID, int currentPage, out string dataXml, out string detailXml, out int pageCount, out string errMsg)
    {
      // The request header carries the library name, the active interface name and the operation
      // name. DSTransform below differs on the wire only in this operation string.
      __Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "DSTransformByAuthority");
      __Message.WriteInt32("funId", funId);
      __Message.WriteInt32("schemaId", schemaId);
      __Message.WriteAnsiString("searchGUID", searchGUID);
      __Message.WriteInt32("currentPage", currentPage);
      // All four arguments must be written before FinalizeMessage and Dispatch; the reply fields
      // are then read back from this same message object.
      __Message.FinalizeMessage();
      // When Dispatch returns, __Message holds the reply, which is why the reads follow it
      // directly. If it throws, the exception reaches the caller before any out parameter is
      // assigned.
      __ClientChannel.Dispatch(__Message);
      bool Result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      detailXml = __Message.ReadAnsiString("detailXml");
      pageCount = __Message.ReadInt32("pageCount");
      errMsg = __Message.ReadAnsiString("errMsg");
      // Clear empties the shared message so the next operation on this proxy starts from a fresh
      // request.
      __Message.Clear();
      return Result;
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool DSTransform(int funId, int schemaId, string searchGUID, int currentPage, out string dataXml, out string detailXml, out int pageCount, out string errMsg)
    {
      // Same argument and reply layout as DSTransformByAuthority; only the operation name differs.
      __Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "DSTransform");
      __Message.WriteInt32("funId", funId);
      __Message.WriteInt32("schemaId", schemaId);
      __Message.WriteAnsiString("searchGUID", searchGUID);
      __Message.WriteInt32("currentPage", currentPage);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool Result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      detailXml = __Message.ReadAnsiString("detailXml");
      pageCount = __Message.ReadInt32("pageCount");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return Result;
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetTransformReport(int funId, int schemaId, string searchGUID, string templateName, out RemObjects.SDK.Types.Binary xlsData, out string errMsg)
    {
      // searchGUID and templateName both go out as ANSI strings, and the reply carries the report
      // as Binary rather than as a string.
      __Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "GetTransformReport");
      __Message.WriteInt32("funId", funId);
      __Message.WriteInt32("schemaId", schemaId);
      __Message.WriteAnsiString("searchGUID", searchGUID);
      __Message.WriteAnsiString("templateName", templateName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool Result = __Message.ReadBoolean("Result");
      // The Binary reply is read through the generic Read with its type and the default streaming
      // format, and the returned object is cast back to Binary.
      xlsData = (RemObjects.SDK.Types.Binary)__Message.Read("xlsData", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return Result;
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetTransformReportByAuthority(int funId, int schemaId, string searchGUID, string templateName, out RemObjects.SDK.Types.Binary xlsData, out string errMsg)
    {
      // Same layout as GetTransformReport, sent under the GetTransformReportByAuthority operation
      // name.
      __Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "GetTransformReportByAuthority");
      __Message.WriteInt32("funId", funId);
      __Message.WriteInt32("schemaId", schemaId);
      __Message.WriteAnsiString("searchGUID", searchGUID);
      __Message.WriteAnsiString("templateName", templateName);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool Result = __Message.ReadBoolean("Result");
      xlsData = (RemObjects.SDK.Types.Binary)__Message.Read("xlsData", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return Result;
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual string GetTemplateNames(int funId, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "GetTemplateNames");
      __Message.WriteInt32("funId", funId);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Unlike the other operations, the main result here is a string read from the Result field,
      // not a bool.
      string Result = __Message.ReadAnsiString("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return Result;
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual bool GetSchemas(int funID, string usePurpose, out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "BrasaVel", __GetActiveInterfaceName(), "GetSchemas");
      // This operation writes its id under "funID" with a capital D, unlike "funId" in the others;
      // the server side must read exactly this name.
      __Message.WriteInt32("funID", funID);
      __Message.WriteAnsiString("usePurpose", usePurpose);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool Result = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return Result;
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override string __GetInterfaceName()
    {
      // Default interface name, used when no override name was given to a constructor.
      return "BrasaVelService";
    }
  }
  
  /// <summary>
  /// Factory that hands out the proxy typed as IBrasaVelService, so callers depend only on
  /// the interface.
  /// </summary>
  public class CoBrasaVelService
  {
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IBrasaVelService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      // Binds the new proxy to the given message and channel, which all of its later calls share.
      return new BrasaVelService_Proxy(aMessage, aClientChannel);
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static IBrasaVelService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      // The remote service supplies the message and channel here instead.
      return new BrasaVelService_Proxy(aRemoteService);
    }
    
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public CoBrasaVelService()
    {
    }
  }
}
