/*
 * Dispatches incoming remote calls for the ContractCategoryService interface: each static Invoke_
 * method takes the service instance and the request message, reads the named parameters from the
 * message, calls the matching IContractCategoryService method, then reuses the same message object
 * to build the reply. Every reply is opened with InitializeResponseMessage under the
 * "FormatDraftService" library and "ContractCategoryService" service names, writes the Boolean
 * "Result" first, then the out values, and is closed with FinalizeMessage. The methods share no
 * state; the only ordering they depend on is that all request reads finish before the response is
 * initialized on the same message.
 */
namespace MinoLix.FormatDraft
{
  #pragma warning disable 1591

  using System;

  using RemObjects.SDK;
  using RemObjects.SDK.Types;
  using RemObjects.SDK.Server;

  // BEWARE: Do not change the names and order of the classes and methods in the public interfaces

  [InvokerAttribute()]
  public class ContractCategoryService_Invoker : Invoker
  {
    /// <summary>
    /// Holds no state; the dispatch work is done only by the static Invoke_ methods, which receive
    /// the service instance as a parameter.
    /// </summary>
    public ContractCategoryService_Invoker()
    : base()
    {
    }

    /// <summary>
    /// Takes no request parameters, so nothing is read before the service call; the reply carries
    /// the Boolean result, then errMsg, then dataXml.
    /// </summary>
    public static void Invoke_GetContractCategory(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      // Objects added to the disposer are released when the using block ends, which is after
      // FinalizeMessage, so anything written into the reply is still alive while it is serialized.
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        String errMsg;
        String dataXml;
        // The cast assumes the activator supplied an object implementing IContractCategoryService;
        // any other instance type throws InvalidCastException before a reply is built.
        Boolean __Result = ((IContractCategoryService)__Instance).GetContractCategory(out errMsg, out dataXml);
        __Disposer.Add(dataXml);

        // Switches the message from request to response for this method; every read from the
        // request must already be done at this point.
        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetContractCategory");
        __Message.WriteBoolean("Result", __Result);
        // In this method errMsg is written before dataXml, the reverse of the order used by
        // GetDraftTemplate and GetHTDraftView.
        __Message.WriteAnsiString("errMsg", errMsg);
        // dataXml goes out as UTF-8 while errMsg goes as an ANSI string, so the client has to read
        // each field with the same string kind.
        __Message.WriteUtf8String("dataXml", dataXml );
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Reads "id" and "template" from the request, passes both to UpdateDraftTemplate, and returns
    /// only the result flag and errMsg.
    /// </summary>
    public static void Invoke_UpdateDraftTemplate(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        String id;
        String template;
        String errMsg;
        id = __Message.ReadAnsiString("id");
        // The template body arrives as UTF-8, unlike the ANSI "id", so non-ANSI characters in the
        // template survive the transfer.
        template = __Message.ReadUtf8String("template");
        __Disposer.Add(template);
        // Only the Boolean result and errMsg come back; the updated template is not echoed to the
        // caller.
        Boolean __Result = ((IContractCategoryService)__Instance).UpdateDraftTemplate(id, template, out errMsg);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "UpdateDraftTemplate");
        __Message.WriteBoolean("Result", __Result);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Follows the same read, call, reply pattern as Invoke_UpdateDraftTemplate, but with the
    /// variable list as the UTF-8 payload.
    /// </summary>
    public static void Invoke_UpdateDraftVarList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        String id;
        String varList;
        String errMsg;
        id = __Message.ReadAnsiString("id");
        varList = __Message.ReadUtf8String("varList");
        __Disposer.Add(varList);
        Boolean __Result = ((IContractCategoryService)__Instance).UpdateDraftVarList(id, varList, out errMsg);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "UpdateDraftVarList");
        __Message.WriteBoolean("Result", __Result);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Returns a template for an id; the service's out value named template travels under the wire
    /// field name "dataXml".
    /// </summary>
    public static void Invoke_GetDraftTemplate(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        String id;
        String template;
        String errMsg;
        id = __Message.ReadAnsiString("id");
        Boolean __Result = ((IContractCategoryService)__Instance).GetDraftTemplate(id, out template, out errMsg);
        __Disposer.Add(template);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetDraftTemplate");
        __Message.WriteBoolean("Result", __Result);
        // The client must read the template from "dataXml", not from a field called "template",
        // because that is the name used here.
        __Message.WriteUtf8String("dataXml", template );
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Field names in this reply are spelled "DataXml" and "ErrMsg" with capitals, unlike the
    /// lower-case names the other methods write, and the client reads them by exactly these names.
    /// </summary>
    public static void Invoke_GetDraftVarList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        String id;
        String dataXml;
        String errMsg;
        id = __Message.ReadAnsiString("id");
        Boolean __Result = ((IContractCategoryService)__Instance).GetDraftVarList(id, out dataXml, out errMsg);
        __Disposer.Add(dataXml);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetDraftVarList");
        __Message.WriteBoolean("Result", __Result);
        __Message.WriteUtf8String("DataXml", dataXml );
        __Message.WriteAnsiString("ErrMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Looks up by "draftID" and returns the result as UTF-8 "dataXml" followed by ANSI "errMsg".
    /// </summary>
    public static void Invoke_GetHTDraftView(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        String draftID;
        String dataXml;
        String errMsg;
        draftID = __Message.ReadAnsiString("draftID");
        Boolean __Result = ((IContractCategoryService)__Instance).GetHTDraftView(draftID, out dataXml, out errMsg);
        __Disposer.Add(dataXml);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetHTDraftView");
        __Message.WriteBoolean("Result", __Result);
        __Message.WriteUtf8String("dataXml", dataXml );
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Reads a contract id, the Int32 GNID and OpeatorType, in that order, and returns the
    /// generated document as a Binary.
    /// </summary>
    public static void Invoke_createDraftDocument(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        String draftContractId;
        Int32 GNID;
        String OpeatorType;
        Binary docByte;
        String errMsg;
        draftContractId = __Message.ReadAnsiString("draftContractId");
        GNID = __Message.ReadInt32("GNID");
        OpeatorType = __Message.ReadAnsiString("OpeatorType");
        Boolean __Result = ((IContractCategoryService)__Instance).createDraftDocument(draftContractId, GNID, OpeatorType, out docByte, out errMsg);
        // Binary holds stream data; adding it to the disposer frees it at the end of the using
        // block, after it has been copied into the reply.
        __Disposer.Add(docByte);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "createDraftDocument");
        __Message.WriteBoolean("Result", __Result);
        // Binary is written with the generic Write overload, typed as Binary with
        // StreamingFormat.None, rather than a typed string writer.
        __Message.Write("docByte", docByte, typeof(Binary), StreamingFormat.None);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Mirrors Invoke_createDraftDocument with the same three inputs, but calls CreateDraftPDF and
    /// returns the bytes under "PdfByte".
    /// </summary>
    public static void Invoke_CreateDraftPDF(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        String draftContractId;
        Int32 GNID;
        String OpeatorType;
        Binary PdfByte;
        String errMsg;
        draftContractId = __Message.ReadAnsiString("draftContractId");
        GNID = __Message.ReadInt32("GNID");
        OpeatorType = __Message.ReadAnsiString("OpeatorType");
        Boolean __Result = ((IContractCategoryService)__Instance).CreateDraftPDF(draftContractId, GNID, OpeatorType, out PdfByte, out errMsg);
        __Disposer.Add(PdfByte);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "CreateDraftPDF");
        __Message.WriteBoolean("Result", __Result);
        __Message.Write("PdfByte", PdfByte, typeof(Binary), StreamingFormat.None);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Needs no ObjectDisposer because it handles only strings and a Boolean; unlike the draft
    /// methods, dataXml here is written as ANSI rather than UTF-8.
    /// </summary>
    public static void Invoke_GetSysModuleList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      String dataXml;
      String errMsg;
      Boolean __Result = ((IContractCategoryService)__Instance).GetSysModuleList(out dataXml, out errMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetSysModuleList");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Same shape as Invoke_GetSysModuleList: no inputs, ANSI "dataXml" and "errMsg" out.
    /// </summary>
    public static void Invoke_GetSysMenuList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      String dataXml;
      String errMsg;
      Boolean __Result = ((IContractCategoryService)__Instance).GetSysMenuList(out dataXml, out errMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetSysMenuList");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Reads the Int32 "GNID" before declaring the out variables; the only input is that integer,
    /// so no disposer is used.
    /// </summary>
    public static void Invoke_GetSysModuleListByGNID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      Int32 GNID;
      GNID = __Message.ReadInt32("GNID");
      String dataXml;
      String errMsg;
      Boolean __Result = ((IContractCategoryService)__Instance).GetSysModuleListByGNID(GNID, out dataXml, out errMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetSysModuleListByGNID");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Same pattern as Invoke_GetSysModuleListByGNID, forwarding GNID to GetSysModuleDetailConfig.
    /// </summary>
    public static void Invoke_GetSysModuleDetailConfig(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      Int32 GNID;
      GNID = __Message.ReadInt32("GNID");
      String dataXml;
      String errMsg;
      Boolean __Result = ((IContractCategoryService)__Instance).GetSysModuleDetailConfig(GNID, out dataXml, out errMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetSysModuleDetailConfig");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Takes GNID, a field name and a variant search value, and returns both the data XML and the
    /// table name the service resolved.
    /// </summary>
    public static void Invoke_GetAppointTableDSByGNID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        Int32 GNID;
        String SearchField;
        Object SearchValue;
        GNID = __Message.ReadInt32("GNID");
        SearchField = __Message.ReadAnsiString("SearchField");
        // SearchValue is read as a Variant, so the client may send any supported scalar type; the
        // object is handed to the disposer as soon as it is read so it is released when the call
        // ends.
        SearchValue = __Message.ReadVariant("SearchValue");
        __Disposer.Add(SearchValue);
        String dataXml;
        String tableName;
        String errMsg;
        Boolean __Result = ((IContractCategoryService)__Instance).GetAppointTableDSByGNID(GNID, SearchField, SearchValue, out dataXml, out tableName, out errMsg);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetAppointTableDSByGNID");
        __Message.WriteBoolean("Result", __Result);
        __Message.WriteAnsiString("dataXml", dataXml);
        // tableName is written between dataXml and errMsg, matching the order of the out
        // parameters in the service call.
        __Message.WriteAnsiString("tableName", tableName);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Reverse lookup: takes a table name and returns the GNID data as XML; no disposer since all
    /// values are strings.
    /// </summary>
    public static void Invoke_GetTableGNIDByTabName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      String tableName;
      tableName = __Message.ReadAnsiString("tableName");
      String dataXml;
      String errMsg;
      Boolean __Result = ((IContractCategoryService)__Instance).GetTableGNIDByTabName(tableName, out dataXml, out errMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetTableGNIDByTabName");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Reads four inputs in order: Int32 EMGNID, variant keyFieldValue, then the ANSI operState and
    /// userId, and returns separate master and detail record-set XML strings.
    /// </summary>
    public static void Invoke_GetDataRecordByFunIdAndKeyVal(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        Int32 EMGNID;
        Object keyFieldValue;
        String operState;
        String userId;
        EMGNID = __Message.ReadInt32("EMGNID");
        keyFieldValue = __Message.ReadVariant("keyFieldValue");
        // keyFieldValue is the only variant in this call and the only object put in the disposer.
        __Disposer.Add(keyFieldValue);
        operState = __Message.ReadAnsiString("operState");
        userId = __Message.ReadAnsiString("userId");
        String masterRecordSetXML;
        String detailRecordSetXML;
        String errMsg;
        Boolean __Result = ((IContractCategoryService)__Instance).GetDataRecordByFunIdAndKeyVal(EMGNID, keyFieldValue, operState, userId, out masterRecordSetXML, out detailRecordSetXML, out errMsg);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetDataRecordByFunIdAndKeyVal");
        __Message.WriteBoolean("Result", __Result);
        // Master and detail record sets go out as two separate ANSI fields, master first, ahead of
        // errMsg.
        __Message.WriteAnsiString("masterRecordSetXML", masterRecordSetXML);
        __Message.WriteAnsiString("detailRecordSetXML", detailRecordSetXML);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Reads the variant FunKeyVal before the Int32 GNID, the reverse of the GNID-first order in
    /// Invoke_GetAppointTableDSByGNID.
    /// </summary>
    public static void Invoke_GetEMFromatTemplateVariablePacket(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      using(ObjectDisposer __Disposer = new ObjectDisposer(1))
      {
        Object FunKeyVal;
        Int32 GNID;
        FunKeyVal = __Message.ReadVariant("FunKeyVal");
        __Disposer.Add(FunKeyVal);
        GNID = __Message.ReadInt32("GNID");
        String dataXml;
        String errMsg;
        Boolean __Result = ((IContractCategoryService)__Instance).GetEMFromatTemplateVariablePacket(FunKeyVal, GNID, out dataXml, out errMsg);

        __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetEMFromatTemplateVariablePacket");
        __Message.WriteBoolean("Result", __Result);
        __Message.WriteAnsiString("dataXml", dataXml);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = ResponseOptions.None;
      }
    }

    /// <summary>
    /// Reads six request fields: SourceKeyVal, GNID, SaveField, SaveNameField, SaveNameRule and
    /// FilePostfix. Only SourceKeyVal and the four Save and file strings are ANSI; GNID is Int32.
    /// </summary>
    public static void Invoke_SaveTemplateDocument(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      String SourceKeyVal;
      Int32 GNID;
      String SaveField;
      String SaveNameField;
      String SaveNameRule;
      String FilePostfix;
      SourceKeyVal = __Message.ReadAnsiString("SourceKeyVal");
      GNID = __Message.ReadInt32("GNID");
      SaveField = __Message.ReadAnsiString("SaveField");
      SaveNameField = __Message.ReadAnsiString("SaveNameField");
      SaveNameRule = __Message.ReadAnsiString("SaveNameRule");
      FilePostfix = __Message.ReadAnsiString("FilePostfix");
      String errMsg;
      // No data comes back beyond the flag and errMsg; the caller learns of a failed save only
      // from a false Result and the message text.
      Boolean __Result = ((IContractCategoryService)__Instance).SaveTemplateDocument(SourceKeyVal, GNID, SaveField, SaveNameField, SaveNameRule, FilePostfix, out errMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "SaveTemplateDocument");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }

    /// <summary>
    /// Takes no inputs and returns the company data as ANSI "dataXml" plus "errMsg", with no
    /// disposer because only strings are involved.
    /// </summary>
    public static void Invoke_GetCompanyInfor(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
    {
      String dataXml;
      String errMsg;
      Boolean __Result = ((IContractCategoryService)__Instance).GetCompanyInfor(out dataXml, out errMsg);

      __Message.InitializeResponseMessage(__ServerChannelInfo, "FormatDraftService", "ContractCategoryService", "GetCompanyInfor");
      __Message.WriteBoolean("Result", __Result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = ResponseOptions.None;
    }
  }
}
