/*
 * Server-side dispatch glue for a remote contract-template service: each static Invoke_ method
 * reads named request parameters from the incoming message, casts the service instance to
 * IContractTemplateService, calls the matching method, and rewrites the same message object as the
 * response. All reads happen before InitializeResponseMessage, because the request and the
 * response share one IMessage. Each response carries the Boolean result under "Result", then the
 * out values. Every method ends with FinalizeMessage and sets ResponseOptions.None. The activator
 * class at the end supplies the service object that these invokers cast, constructing a new
 * ContractTemplateService on each request.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.FormatDraft;
namespace MinoLix.FormatDraft
{
  /// <summary>
  /// The attribute lets the RemObjects server framework pick this class up as the invoker for
  /// ContractTemplateService, so the static methods are reached by the framework rather than by
  /// application code.
  /// </summary>
  [InvokerAttribute()]
  public class ContractTemplateService_Invoker : RemObjects.SDK.Server.Invoker
  {
    public ContractTemplateService_Invoker()
    {
    }

    /// <summary>
    /// Reads categoryID and GNID, calls GetTemplateByCategory, and writes errMsg before dataXml,
    /// which is the order of the interface's out parameters. Both strings are sent as Ansi here,
    /// unlike the later query methods, which send dataXml as UTF-8.
    /// </summary>
    public static void Invoke_GetTemplateByCategory(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // Parameter names must match the ones the client writes, and the read sequence follows the
      // request layout, so renaming or reordering these reads would misalign the values the client
      // sent.
      string categoryID = __Message.ReadAnsiString("categoryID");
      int GNID = __Message.ReadInt32("GNID");
      Boolean __oResult = ((IContractTemplateService)__Instance).GetTemplateByCategory(categoryID, GNID, out string errMsg, out string dataXml);
      // From here on the message holds the response, so no request value can be read after this
      // call; the library name, service name and method name identify the reply to the client.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "GetTemplateByCategory");
      __Message.WriteBoolean("Result", __oResult);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Reads 19 parameters: eight descriptive fields, PaperSize and Orientation as integers, eight
    /// decimal page measurements, and UsingGNID last. dataXml is written before errMsg in the
    /// reply.
    /// </summary>
    public static void Invoke_AddTemplate(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string templateName = __Message.ReadAnsiString("templateName");
      string categoryID = __Message.ReadAnsiString("categoryID");
      bool publicFlag = __Message.ReadBoolean("publicFlag");
      bool checkFlag = __Message.ReadBoolean("checkFlag");
      DateTime createTime = __Message.ReadDateTime("createTime");
      DateTime updateTime = __Message.ReadDateTime("updateTime");
      string person = __Message.ReadAnsiString("person");
      string remarks = __Message.ReadAnsiString("remarks");
      int PaperSize = __Message.ReadInt32("PaperSize");
      int Orientation = __Message.ReadInt32("Orientation");
      // Margins and paper dimensions are passed as decimal, so the values the client sent reach
      // the service without any conversion in this method.
      decimal TopMargin = __Message.ReadDecimal("TopMargin");
      decimal BottomMargin = __Message.ReadDecimal("BottomMargin");
      decimal LeftMargin = __Message.ReadDecimal("LeftMargin");
      decimal RightMargin = __Message.ReadDecimal("RightMargin");
      decimal HeaderDistance = __Message.ReadDecimal("HeaderDistance");
      decimal FooterDistance = __Message.ReadDecimal("FooterDistance");
      decimal PaperWidth = __Message.ReadDecimal("PaperWidth");
      decimal PaperHeight = __Message.ReadDecimal("PaperHeight");
      int UsingGNID = __Message.ReadInt32("UsingGNID");
      // The two out values come back in the order dataXml then errMsg, the reverse of
      // GetTemplateByCategory, and the writes below keep that order.
      Boolean __oResult = ((IContractTemplateService)__Instance).AddTemplate(templateName, categoryID, publicFlag, checkFlag, createTime, updateTime, person, remarks, PaperSize, Orientation, TopMargin, BottomMargin, LeftMargin, RightMargin, HeaderDistance, FooterDistance, PaperWidth, PaperHeight, UsingGNID, out string dataXml, out string errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "AddTemplate");
      __Message.WriteBoolean("Result", __oResult);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Takes the same fields as AddTemplate plus templateID, inserted after remarks and before
    /// PaperSize, for 20 parameters in all. The reply has only Result and errMsg, with no dataXml.
    /// </summary>
    public static void Invoke_UpdateTemplate(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string templateName = __Message.ReadAnsiString("templateName");
      string categoryID = __Message.ReadAnsiString("categoryID");
      bool publicFlag = __Message.ReadBoolean("publicFlag");
      bool checkFlag = __Message.ReadBoolean("checkFlag");
      DateTime createTime = __Message.ReadDateTime("createTime");
      DateTime updateTime = __Message.ReadDateTime("updateTime");
      string person = __Message.ReadAnsiString("person");
      string remarks = __Message.ReadAnsiString("remarks");
      // templateID sits in the middle of the parameter list, not at the start, so a client that
      // writes it elsewhere would shift every later value.
      string templateID = __Message.ReadAnsiString("templateID");
      int PaperSize = __Message.ReadInt32("PaperSize");
      int Orientation = __Message.ReadInt32("Orientation");
      decimal TopMargin = __Message.ReadDecimal("TopMargin");
      decimal BottomMargin = __Message.ReadDecimal("BottomMargin");
      decimal LeftMargin = __Message.ReadDecimal("LeftMargin");
      decimal RightMargin = __Message.ReadDecimal("RightMargin");
      decimal HeaderDistance = __Message.ReadDecimal("HeaderDistance");
      decimal FooterDistance = __Message.ReadDecimal("FooterDistance");
      decimal PaperWidth = __Message.ReadDecimal("PaperWidth");
      decimal PaperHeight = __Message.ReadDecimal("PaperHeight");
      int UsingGNID = __Message.ReadInt32("UsingGNID");
      Boolean __oResult = ((IContractTemplateService)__Instance).UpdateTemplate(templateName, categoryID, publicFlag, checkFlag, createTime, updateTime, person, remarks, templateID, PaperSize, Orientation, TopMargin, BottomMargin, LeftMargin, RightMargin, HeaderDistance, FooterDistance, PaperWidth, PaperHeight, UsingGNID, out string errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "UpdateTemplate");
      __Message.WriteBoolean("Result", __oResult);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Smallest write path: a single templateID in, Result and errMsg out.
    /// </summary>
    public static void Invoke_DeleteTemplate(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      string templateID = __Message.ReadAnsiString("templateID");
      Boolean __oResult = ((IContractTemplateService)__Instance).DeleteTemplate(templateID, out string errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "DeleteTemplate");
      __Message.WriteBoolean("Result", __oResult);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// The method name and the temolateID parameter are spelled this way in the wire contract; the
    /// strings passed to ReadAnsiString and InitializeResponseMessage must stay exactly as they are
    /// to match the client.
    /// </summary>
    public static void Invoke_SlectTemplateItem(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // The disposer is sized for one object and disposes what is added to it when the using block
      // ends, which comes after the response has been finalized.
      using (var __oDisposer = new ObjectDisposer(1))
      {
        int itemID = __Message.ReadInt32("itemID");
        string temolateID = __Message.ReadAnsiString("temolateID");
        Boolean __oResult = ((IContractTemplateService)__Instance).SlectTemplateItem(itemID, temolateID, out string dataXml, out string errMsg);
        // dataXml is registered after the service call returns, so the value the disposer holds is
        // the one written into the response below.
        __oDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "SlectTemplateItem");
        __Message.WriteBoolean("Result", __oResult);
        // dataXml goes out as UTF-8 while errMsg stays Ansi, so the client must read these two
        // fields with matching encodings.
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// SourceKeyVal is read as a variant, so its runtime type is whatever the client sent. It is
    /// passed to the service as object together with tid and GNID.
    /// </summary>
    public static void Invoke_InsertRecordToTemplateVariable(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using (var __oDisposer = new ObjectDisposer(1))
      {
        string tid = __Message.ReadAnsiString("tid");
        object SourceKeyVal = __Message.ReadVariant("SourceKeyVal");
        int GNID = __Message.ReadInt32("GNID");
        // The variant is registered with the disposer before the service call, so it is released
        // at the end of the using block even though it was created while reading the request.
        __oDisposer.Add(SourceKeyVal);
        Boolean __oResult = ((IContractTemplateService)__Instance).InsertRecordToTemplateVariable(tid, SourceKeyVal, GNID, out string errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "InsertRecordToTemplateVariable");
        __Message.WriteBoolean("Result", __oResult);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// GetHTDraft, GetHTDraftDetail and GetHTDraftProduct share one shape: a single did string in,
    /// then Result, errMsg and a UTF-8 dataXml out, in that order.
    /// </summary>
    public static void Invoke_GetHTDraft(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using (var __oDisposer = new ObjectDisposer(1))
      {
        string did = __Message.ReadAnsiString("did");
        Boolean __oResult = ((IContractTemplateService)__Instance).GetHTDraft(did, out string errMsg, out string dataXml);
        __oDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "GetHTDraft");
        __Message.WriteBoolean("Result", __oResult);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Differs from GetHTDraft only in the interface method it calls and the method name stamped on
    /// the response.
    /// </summary>
    public static void Invoke_GetHTDraftDetail(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using (var __oDisposer = new ObjectDisposer(1))
      {
        string did = __Message.ReadAnsiString("did");
        Boolean __oResult = ((IContractTemplateService)__Instance).GetHTDraftDetail(did, out string errMsg, out string dataXml);
        __oDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "GetHTDraftDetail");
        __Message.WriteBoolean("Result", __oResult);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Same request and reply layout as the two GetHTDraft methods above; only the called method
    /// and the response method name change.
    /// </summary>
    public static void Invoke_GetHTDraftProduct(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using (var __oDisposer = new ObjectDisposer(1))
      {
        string did = __Message.ReadAnsiString("did");
        Boolean __oResult = ((IContractTemplateService)__Instance).GetHTDraftProduct(did, out string errMsg, out string dataXml);
        __oDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "GetHTDraftProduct");
        __Message.WriteBoolean("Result", __oResult);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Reads nothing from the request. The message is still switched to a response, so a client
    /// must send the call with no parameters.
    /// </summary>
    public static void Invoke_GetDraftDetail(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using (var __oDisposer = new ObjectDisposer(1))
      {
        Boolean __oResult = ((IContractTemplateService)__Instance).GetDraftDetail(out string errMsg, out string dataXml);
        __oDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "GetDraftDetail");
        __Message.WriteBoolean("Result", __oResult);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Like GetDraftDetail, this takes no parameters and returns errMsg followed by a UTF-8
    /// dataXml.
    /// </summary>
    public static void Invoke_GetZebrenPerson(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using (var __oDisposer = new ObjectDisposer(1))
      {
        Boolean __oResult = ((IContractTemplateService)__Instance).GetZebrenPerson(out string errMsg, out string dataXml);
        __oDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "GetZebrenPerson");
        __Message.WriteBoolean("Result", __oResult);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Looks up by a single id string and answers with errMsg then a UTF-8 dataXml.
    /// </summary>
    public static void Invoke_GetTemplateById(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using (var __oDisposer = new ObjectDisposer(1))
      {
        string id = __Message.ReadAnsiString("id");
        Boolean __oResult = ((IContractTemplateService)__Instance).GetTemplateById(id, out string errMsg, out string dataXml);
        __oDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "GetTemplateById");
        __Message.WriteBoolean("Result", __oResult);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Here dataXml precedes errMsg in both the out parameters and the reply, the reverse of the
    /// GetHTDraft group, so clients must not assume one field order across methods.
    /// </summary>
    public static void Invoke_GetVarByTid(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using (var __oDisposer = new ObjectDisposer(1))
      {
        string tid = __Message.ReadAnsiString("tid");
        Boolean __oResult = ((IContractTemplateService)__Instance).GetVarByTid(tid, out string dataXml, out string errMsg);
        __oDisposer.Add(dataXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "GetVarByTid");
        __Message.WriteBoolean("Result", __oResult);
        __Message.WriteUtf8String("dataXml", dataXml);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Uses the same SourceKeyVal and GNID pair as InsertRecordToTemplateVariable but without tid,
    /// and replies with only Result and errMsg.
    /// </summary>
    public static void Invoke_ClearTemplate(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using (var __oDisposer = new ObjectDisposer(1))
      {
        object SourceKeyVal = __Message.ReadVariant("SourceKeyVal");
        int GNID = __Message.ReadInt32("GNID");
        __oDisposer.Add(SourceKeyVal);
        Boolean __oResult = ((IContractTemplateService)__Instance).ClearTemplate(SourceKeyVal, GNID, out string errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractTemplateService", "ClearTemplate");
        __Message.WriteBoolean("Result", __oResult);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }
  }

  /// <summary>
  /// The attribute lets the server framework use this activator to obtain ContractTemplateService
  /// instances for the invokers above.
  /// </summary>
  [ActivatorAttribute()]
  public class ContractTemplateService_Activator : RemObjects.SDK.Server.ServiceActivator
  {
    public ContractTemplateService_Activator()
    {
    }

    /// <summary>
    /// Constructs a new ContractTemplateService each time it is called, and each invoker casts that
    /// instance to IContractTemplateService. If the class stops implementing that interface, every
    /// call fails at the cast.
    /// </summary>
    public override IROService CreateInstance()
    {
      return new ContractTemplateService();
    }
  }
}
