/*
 * Client-side proxy for a remote template service over the RemObjects SDK, plus a remotable
 * exception type and a small factory. Each proxy method follows the same path: it initializes the
 * proxy's one shared message for a named operation, writes the input parameters by name, finalizes
 * the message, and hands it to the client channel to dispatch. It then reads back a boolean
 * "Result" and the out strings before clearing the message. Because every call uses that single
 * message object from start to Clear, calls on one proxy instance have to run one at a time. Every
 * method returns the server's boolean and passes error text and payloads back through its out
 * strings.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;

namespace MinoLix.FormatDraft
{
  /// <summary>
  /// Remotable exception derived from ServerException, so the SDK can carry it between client and
  /// server; it adds no members of its own and only forwards to the base constructors.
  /// </summary>
  [RemObjects.SDK.RemotableAttribute()]
  public class NewException : RemObjects.SDK.Types.ServerException
  {
    /// <summary>
    /// Forwards only the message text to the base constructor.
    /// </summary>
    public NewException(string Message) : 
            base(Message)
    {
    }
    
    /// <summary>
    /// FromServer is passed unchanged to the base constructor.
    /// </summary>
    public NewException(string Message, bool FromServer) : 
            base(Message, FromServer)
    {
    }
  }
  
  public class ContractTemplateService_Proxy : RemObjects.SDK.Proxy, IContractTemplateService, RemObjects.SDK.IROService
  {
    /// <summary>
    /// Binds the proxy to an explicit message format and client channel; the other constructors
    /// either add an interface-name override or take both from an IRemoteService.
    /// </summary>
    public ContractTemplateService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
            base(aMessage, aClientChannel)
    {
    }
    
    /// <summary>
    /// aOverrideInterfaceName goes to the base class, which then supplies it through
    /// __GetActiveInterfaceName in place of the name from __GetInterfaceName.
    /// </summary>
    public ContractTemplateService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
            base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    public ContractTemplateService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
            base(aRemoteService)
    {
    }
    
    public ContractTemplateService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
            base(aRemoteService, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Default interface name sent with every request unless an override was given at construction;
    /// it has to match the name the server registers.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "ContractTemplateService";
    }
    
    public virtual bool GetTemplateByCategory(string categoryID, int GNID, out string errMsg, out string dataXml)
    {
      // The library name "FormatDraftService" and the interface name "ContractTemplateService"
      // both go into the request header, so renaming either string must be mirrored on the server.
      // __loc1 is only an alias of __Message, so the writes here and the later reads act on the
      // same object.
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetTemplateByCategory");
      // Parameters are written by name in the server's declared order, and the Write call chosen
      // (Ansi string here, Int32 next) sets the wire type, so changing a parameter's type needs
      // the matching Write call and a server change.
      __loc1.WriteAnsiString("categoryID", categoryID);
      __loc1.WriteInt32("GNID", GNID);
      __loc1.FinalizeMessage();
      // Sends the finished request, and on return __Message holds the response; an exception from
      // Dispatch propagates to the caller and skips the reads and the Clear below.
      __ClientChannel.Dispatch(__Message);
      // "Result" is read first, then the out parameters; their names and string encodings must
      // match what the server writes.
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      dataXml = __Message.ReadAnsiString("dataXml");
      // Clear empties the shared message so the next call starts from an empty message; the values
      // read above are already held in the local and the out parameters.
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// Writes all nineteen inputs in signature order: margins, distances and paper dimensions go as
    /// decimals, and PaperSize and Orientation as Int32. Unlike GetTemplateByCategory, dataXml is
    /// read before errMsg, following this operation's own response order.
    /// </summary>
    public virtual bool AddTemplate(string templateName, string categoryID, bool publicFlag, bool checkFlag, System.DateTime createTime, System.DateTime updateTime, string person, string remarks, int PaperSize, int Orientation, decimal TopMargin, decimal BottomMargin, decimal LeftMargin, decimal RightMargin, decimal HeaderDistance, decimal FooterDistance, decimal PaperWidth, decimal PaperHeight, int UsingGNID, out string dataXml, out string errMsg)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "AddTemplate");
      __loc1.WriteAnsiString("templateName", templateName);
      __loc1.WriteAnsiString("categoryID", categoryID);
      __loc1.WriteBoolean("publicFlag", publicFlag);
      __loc1.WriteBoolean("checkFlag", checkFlag);
      // Both timestamps travel as DateTime values set by the caller; the proxy does not fill them
      // in itself.
      __loc1.WriteDateTime("createTime", createTime);
      __loc1.WriteDateTime("updateTime", updateTime);
      __loc1.WriteAnsiString("person", person);
      __loc1.WriteAnsiString("remarks", remarks);
      __loc1.WriteInt32("PaperSize", PaperSize);
      __loc1.WriteInt32("Orientation", Orientation);
      __loc1.WriteDecimal("TopMargin", TopMargin);
      __loc1.WriteDecimal("BottomMargin", BottomMargin);
      __loc1.WriteDecimal("LeftMargin", LeftMargin);
      __loc1.WriteDecimal("RightMargin", RightMargin);
      __loc1.WriteDecimal("HeaderDistance", HeaderDistance);
      __loc1.WriteDecimal("FooterDistance", FooterDistance);
      __loc1.WriteDecimal("PaperWidth", PaperWidth);
      __loc1.WriteDecimal("PaperHeight", PaperHeight);
      __loc1.WriteInt32("UsingGNID", UsingGNID);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      // dataXml is read as an Ansi string here, while most of the later dataXml reads use
      // ReadUtf8String; each read has to use the encoding the server declares for that operation.
      dataXml = __Message.ReadAnsiString("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// Same layout as AddTemplate with templateID added, and only errMsg comes back besides Result.
    /// </summary>
    public virtual bool UpdateTemplate(string templateName, string categoryID, bool publicFlag, bool checkFlag, System.DateTime createTime, System.DateTime updateTime, string person, string remarks, string templateID, int PaperSize, int Orientation, decimal TopMargin, decimal BottomMargin, decimal LeftMargin, decimal RightMargin, decimal HeaderDistance, decimal FooterDistance, decimal PaperWidth, decimal PaperHeight, int UsingGNID, out string errMsg)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "UpdateTemplate");
      __loc1.WriteAnsiString("templateName", templateName);
      __loc1.WriteAnsiString("categoryID", categoryID);
      __loc1.WriteBoolean("publicFlag", publicFlag);
      __loc1.WriteBoolean("checkFlag", checkFlag);
      __loc1.WriteDateTime("createTime", createTime);
      __loc1.WriteDateTime("updateTime", updateTime);
      __loc1.WriteAnsiString("person", person);
      __loc1.WriteAnsiString("remarks", remarks);
      // templateID is written between remarks and PaperSize, matching its place in the signature.
      __loc1.WriteAnsiString("templateID", templateID);
      __loc1.WriteInt32("PaperSize", PaperSize);
      __loc1.WriteInt32("Orientation", Orientation);
      __loc1.WriteDecimal("TopMargin", TopMargin);
      __loc1.WriteDecimal("BottomMargin", BottomMargin);
      __loc1.WriteDecimal("LeftMargin", LeftMargin);
      __loc1.WriteDecimal("RightMargin", RightMargin);
      __loc1.WriteDecimal("HeaderDistance", HeaderDistance);
      __loc1.WriteDecimal("FooterDistance", FooterDistance);
      __loc1.WriteDecimal("PaperWidth", PaperWidth);
      __loc1.WriteDecimal("PaperHeight", PaperHeight);
      __loc1.WriteInt32("UsingGNID", UsingGNID);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// Sends only templateID; the boolean and errMsg make up the whole response.
    /// </summary>
    public virtual bool DeleteTemplate(string templateID, out string errMsg)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "DeleteTemplate");
      __loc1.WriteAnsiString("templateID", templateID);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// Takes an Int32 itemID with the string temolateID, and returns dataXml before errMsg.
    /// </summary>
    public virtual bool SlectTemplateItem(int itemID, string temolateID, out string dataXml, out string errMsg)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "SlectTemplateItem");
      __loc1.WriteInt32("itemID", itemID);
      __loc1.WriteAnsiString("temolateID", temolateID);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      // Read as UTF-8, unlike the Ansi read of errMsg in the same response.
      dataXml = __Message.ReadUtf8String("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// SourceKeyVal is typed object and written with WriteVariant, so the caller may pass any value
    /// the SDK can encode as a variant.
    /// </summary>
    public virtual bool InsertRecordToTemplateVariable(string tid, object SourceKeyVal, int GNID, out string errMsg)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "InsertRecordToTemplateVariable");
      __loc1.WriteAnsiString("tid", tid);
      __loc1.WriteVariant("SourceKeyVal", SourceKeyVal);
      __loc1.WriteInt32("GNID", GNID);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// GetHTDraft, GetHTDraftDetail and GetHTDraftProduct share one shape: a single did string goes
    /// out, and errMsg then UTF-8 dataXml come back; only the operation name sent differs.
    /// </summary>
    public virtual bool GetHTDraft(string did, out string errMsg, out string dataXml)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetHTDraft");
      __loc1.WriteAnsiString("did", did);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      dataXml = __Message.ReadUtf8String("dataXml");
      __Message.Clear();
      return __loc2;
    }
    
    public virtual bool GetHTDraftDetail(string did, out string errMsg, out string dataXml)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetHTDraftDetail");
      __loc1.WriteAnsiString("did", did);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      dataXml = __Message.ReadUtf8String("dataXml");
      __Message.Clear();
      return __loc2;
    }
    
    public virtual bool GetHTDraftProduct(string did, out string errMsg, out string dataXml)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetHTDraftProduct");
      __loc1.WriteAnsiString("did", did);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      dataXml = __Message.ReadUtf8String("dataXml");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// No inputs: the finalized request carries just the operation header, and the response gives
    /// errMsg then UTF-8 dataXml.
    /// </summary>
    public virtual bool GetDraftDetail(out string errMsg, out string dataXml)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetDraftDetail");
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      dataXml = __Message.ReadUtf8String("dataXml");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// Same no-input shape as GetDraftDetail, differing only in the operation name.
    /// </summary>
    public virtual bool GetZebrenPerson(out string errMsg, out string dataXml)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetZebrenPerson");
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      dataXml = __Message.ReadUtf8String("dataXml");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// Looks up by one id string and returns errMsg then UTF-8 dataXml.
    /// </summary>
    public virtual bool GetTemplateById(string id, out string errMsg, out string dataXml)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetTemplateById");
      __loc1.WriteAnsiString("id", id);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      dataXml = __Message.ReadUtf8String("dataXml");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// Returns dataXml before errMsg, the reverse of GetTemplateById's read order.
    /// </summary>
    public virtual bool GetVarByTid(string tid, out string dataXml, out string errMsg)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "GetVarByTid");
      __loc1.WriteAnsiString("tid", tid);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      dataXml = __Message.ReadUtf8String("dataXml");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __loc2;
    }
    
    /// <summary>
    /// Takes the same SourceKeyVal variant and GNID as InsertRecordToTemplateVariable but no tid,
    /// and returns only errMsg.
    /// </summary>
    public virtual bool ClearTemplate(object SourceKeyVal, int GNID, out string errMsg)
    {
      RemObjects.SDK.IMessage __loc1 = __Message; __loc1.InitializeRequestMessage(__ClientChannel, "FormatDraftService", __GetActiveInterfaceName(), "ClearTemplate");
      __loc1.WriteVariant("SourceKeyVal", SourceKeyVal);
      __loc1.WriteInt32("GNID", GNID);
      __loc1.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __loc2 = __Message.ReadBoolean("Result");
      errMsg = __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __loc2;
    }
  }
  
  /// <summary>
  /// Factory returning the proxy through the IContractTemplateService interface. It exposes only
  /// the two constructors without an interface-name override, so callers needing an override
  /// construct ContractTemplateService_Proxy directly.
  /// </summary>
  public class CoContractTemplateService
  {
    public static IContractTemplateService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      return new ContractTemplateService_Proxy(aMessage, aClientChannel);
    }
    
    /// <summary>
    /// Takes both the message and the channel from the supplied IRemoteService.
    /// </summary>
    public static IContractTemplateService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      return new ContractTemplateService_Proxy(aRemoteService);
    }
  }
}
