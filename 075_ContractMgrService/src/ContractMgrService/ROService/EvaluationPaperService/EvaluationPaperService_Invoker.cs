/*
 * Every invoker below casts to IEvaluationPaperService without qualifying it, so that interface
 * must be found in this namespace or an enclosing one; renaming or moving it breaks every method
 * here.
 */
namespace ContractMgrService.ROService.EvaluationPaperService {
  /// <summary>
  /// The RemObjects SDK invoker attribute marks this class as an invoker. Each public static
  /// Invoke_ method below handles one remote operation of EvaluationPaperService by reading its
  /// inputs from the message, calling IEvaluationPaperService and writing the outputs back into the
  /// same message.
  /// </summary>
  [global::RemObjects.SDK.Server.InvokerAttribute()]
  public class EvaluationPaperService_Invoker : global::RemObjects.SDK.Server.Invoker {
    /// <summary>
    /// The constructor is empty and every other member is static, so an instance holds no state and
    /// nothing carries over between calls. NoInlining, here and on every method, keeps the JIT from
    /// inlining these members into their callers.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public EvaluationPaperService_Invoker() {
    }
    
    /// <summary>
    /// Every method follows the same steps, and the order matters. First it reads each input
    /// parameter by name into a local. Then it casts the service instance and makes the call. After
    /// that it switches the message to a response, writes Result followed by the out values, and
    /// finalizes the message. Last, it sets the response options. If the service call throws, the
    /// steps after it never run and the exception leaves this method with no response written.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetQuestionsByIds(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // idString is passed through as one unparsed ANSI string. The invoker does no splitting,
      // trimming or validation of the ids it may contain.
      string _idString = __Message.ReadAnsiString("idString");
      bool __result;
      string dataXml;
      string errMsg;
      // Going through (object) lets the cast compile whatever the static type of __Instance is. At
      // runtime the cast throws InvalidCastException if the instance does not implement
      // IEvaluationPaperService, and that happens before any response is written.
      __result = ((IEvaluationPaperService)(object)__Instance).GetQuestionsByIds(_idString, out dataXml, out errMsg);
      // The same __Message object carries both the request and the response. That is why every
      // request value is read into a local before this call. The string arguments are the service
      // name, given twice, and the operation name, which must match the operation being answered.
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetQuestionsByIds");
      // Result is always the first field of the response, ahead of the out values, in every method
      // in this class.
      __Message.WriteBoolean("Result", __result);
      // C# requires the service to assign every out parameter before it returns normally. So
      // dataXml and errMsg are written even when Result is false. Callers should read errMsg to
      // learn why a call failed.
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      // FinalizeMessage completes the response. Any new output field has to be written above this
      // line.
      __Message.FinalizeMessage();
      // __oResponseOptions is an out parameter, so it must be assigned on every normal return.
      // Each method in this class sets roDefault and requests no special response handling.
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetAllQuestions(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // flag is the only input and is decoded as a boolean. The invoker passes it through
      // unchanged and leaves its meaning entirely to the service.
      bool _flag = __Message.ReadBoolean("flag");
      bool __result;
      string dataXml;
      string errMsg;
      // The response shape is the same as for GetQuestionsByIds: Result, then dataXml, then
      // errMsg, all as ANSI strings after the boolean.
      __result = ((IEvaluationPaperService)(object)__Instance).GetAllQuestions(_flag, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetAllQuestions");
      __Message.WriteBoolean("Result", __result);
      // dataXml is written with WriteAnsiString, like every XML payload here except testXml in
      // GetTestContent. Changing the encoding would require the client to read this field the same
      // way.
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetQuestionItemsByQId(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The question id travels as a string named qId. Clients must send exactly this name,
      // because each field is read by name.
      string _qId = __Message.ReadAnsiString("qId");
      bool __result;
      string dataXml;
      string errMsg;
      // The service receives qId unchanged. Any lookup of items, and any handling of an empty or
      // unknown id, happens behind the interface, and the outcome reaches the client through
      // Result and errMsg.
      __result = ((IEvaluationPaperService)(object)__Instance).GetQuestionItemsByQId(_qId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetQuestionItemsByQId");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetQuestionsByGUID(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // guid is read as a plain ANSI string, not as a Guid value. The invoker does not check its
      // format, so a malformed value reaches the service as-is.
      string _guid = __Message.ReadAnsiString("guid");
      bool __result;
      string dataXml;
      string errMsg;
      // The call fills dataXml and errMsg through out parameters. Those values are then copied
      // into the response in the same order they appear in the signature.
      __result = ((IEvaluationPaperService)(object)__Instance).GetQuestionsByGUID(_guid, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetQuestionsByGUID");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetQuestionsByPartId(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // This operation takes two inputs, paperId and partId, each read by its own field name.
      // Their order in the call must match the interface signature, where paperId comes first.
      string _paperId = __Message.ReadAnsiString("paperId");
      string _partId = __Message.ReadAnsiString("partId");
      bool __result;
      string dataXml;
      string errMsg;
      // Swapping _paperId and _partId here would still compile, because both are strings, but the
      // service would look up the wrong records. The argument order must follow the interface
      // exactly.
      __result = ((IEvaluationPaperService)(object)__Instance).GetQuestionsByPartId(_paperId, _partId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetQuestionsByPartId");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetQuestionsByPaperId(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // Only paperId is read. Unlike GetQuestionsByPartId, no part filter is passed, so the
      // service receives the whole paper's scope.
      string _paperId = __Message.ReadAnsiString("paperId");
      bool __result;
      string dataXml;
      string errMsg;
      // The result and the two out strings are returned without change. The invoker never inspects
      // dataXml, so an empty or null payload is passed to the client as the service produced it.
      __result = ((IEvaluationPaperService)(object)__Instance).GetQuestionsByPaperId(_paperId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetQuestionsByPaperId");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetPartAndQuestions(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // GetPartAndQuestions reads the same two inputs as GetQuestionsByPartId, under the same
      // names, so a client can build both requests the same way.
      string _paperId = __Message.ReadAnsiString("paperId");
      string _partId = __Message.ReadAnsiString("partId");
      bool __result;
      string dataXml;
      string errMsg;
      // The call signature matches GetQuestionsByPartId; only the operation differs. Keep the
      // operation name below in step with the method called here.
      __result = ((IEvaluationPaperService)(object)__Instance).GetPartAndQuestions(_paperId, _partId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetPartAndQuestions");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_UpdatePartQuestions(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // inputData arrives as a single ANSI string. Any structure inside it is parsed by the
      // service, not by this invoker.
      string _inputData = __Message.ReadAnsiString("inputData");
      bool __result;
      string errMsg;
      // Update operations return no data payload, only the boolean result and errMsg. So the
      // response for this method has two fields after initialization.
      __result = ((IEvaluationPaperService)(object)__Instance).UpdatePartQuestions(_inputData, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "UpdatePartQuestions");
      __Message.WriteBoolean("Result", __result);
      // errMsg is written even on success. Clients can get an empty or null message when Result is
      // true, depending on what the service assigns.
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_DeletePartQuestions(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The inputs are paperId and partId, the same names the read methods use for this pair of
      // identifiers.
      string _paperId = __Message.ReadAnsiString("paperId");
      string _partId = __Message.ReadAnsiString("partId");
      bool __result;
      string errMsg;
      // Deletion returns only Result and errMsg. Nothing in the response reports how many rows or
      // questions were removed.
      __result = ((IEvaluationPaperService)(object)__Instance).DeletePartQuestions(_paperId, _partId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "DeletePartQuestions");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GenerateProjResult(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // evalProjId is the only input. The invoker passes it through as a string and does not check
      // that it is non-empty.
      string _evalProjId = __Message.ReadAnsiString("evalProjId");
      bool __result;
      string errMsg;
      // The service does all the work of generating the project result. This method reports back
      // only whether it succeeded and any error text.
      __result = ((IEvaluationPaperService)(object)__Instance).GenerateProjResult(_evalProjId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GenerateProjResult");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_AddPaperPart(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The input is named inputData, the same field name UpdatePartQuestions uses. Both pass one
      // opaque ANSI string to the service.
      string _inputData = __Message.ReadAnsiString("inputData");
      bool __result;
      string errMsg;
      // AddPaperPart produces no identifier in the response. A caller that needs the new part must
      // query it afterwards, for example through GetPartsByPaperId.
      __result = ((IEvaluationPaperService)(object)__Instance).AddPaperPart(_inputData, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "AddPaperPart");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetPartsByPaperId(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The part list is keyed by paperId alone, read as an ANSI string.
      string _paperId = __Message.ReadAnsiString("paperId");
      bool __result;
      string dataXml;
      string errMsg;
      // The response carries Result, dataXml and errMsg, in that order, like every other
      // read-style operation here.
      __result = ((IEvaluationPaperService)(object)__Instance).GetPartsByPaperId(_paperId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetPartsByPaperId");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_DeletePartAndQuestion(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The field names here are testID and partID, with a capital ID. That differs from paperId
      // and partId in DeletePartQuestions, and clients must use these exact spellings for this
      // operation.
      string _testID = __Message.ReadAnsiString("testID");
      string _partID = __Message.ReadAnsiString("partID");
      bool __result;
      string errMsg;
      // The arguments are passed in wire-read order, testID then partID, which matches the
      // interface parameter order.
      __result = ((IEvaluationPaperService)(object)__Instance).DeletePartAndQuestion(_testID, _partID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "DeletePartAndQuestion");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTestContent(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // A using block guarantees that the disposer is disposed when the block exits, whether it
      // exits normally or through an exception thrown by the service call or by a write. The
      // disposer is created with a capacity of one, matching the single item added to it below.
      using (global::RemObjects.SDK.ObjectDisposer __Disposer = new RemObjects.SDK.ObjectDisposer(1)) {
        string _testID = __Message.ReadAnsiString("testID");
        bool __result;
        string partXml;
        string testXml;
        string selectXml;
        string errMsg;
        // This call returns three separate XML payloads plus errMsg, so the response ends up with
        // five fields after Result.
        __result = ((IEvaluationPaperService)(object)__Instance).GetTestContent(_testID, out partXml, out testXml, out selectXml, out errMsg);
        // testXml is added to the disposer right after the call and before any response is
        // written, so it is registered even if a later write throws.
        __Disposer.Add(testXml);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetTestContent");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteAnsiString("partXml", partXml);
        // testXml is the only output in this class written as UTF-8; partXml and selectXml next to
        // it are ANSI. Clients must decode each field with the matching encoding.
        __Message.WriteUtf8String("testXml", testXml);
        // selectXml is written after testXml. The field order in this block must stay as it is for
        // clients that read fields in sequence.
        __Message.WriteAnsiString("selectXml", selectXml);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
      }
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_UpdateTestResult(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // UpdateTestResult reads nine inputs. Seven are strings, one is testCount as a 32-bit
      // integer, and one is startTime as a DateTime, each by name.
      string _itemID = __Message.ReadAnsiString("itemID");
      string _testID = __Message.ReadAnsiString("testID");
      string _userID = __Message.ReadAnsiString("userID");
      string _testObj = __Message.ReadAnsiString("testObj");
      string _testRelation = __Message.ReadAnsiString("testRelation");
      // testCount is read as Int32, so the value is limited to the signed 32-bit range, from
      // -2147483648 to 2147483647. The invoker does not check its sign or size.
      int _testCount = __Message.ReadInt32("testCount");
      string _testObjName = __Message.ReadAnsiString("testObjName");
      // startTime is decoded as a DateTime by the message itself, not parsed from a string. So no
      // format conversion happens here.
      global::System.DateTime _startTime = __Message.ReadDateTime("startTime");
      // resultDetailXml is read as ANSI, unlike partXml in UpdatePart, which is read as UTF-8.
      string _resultDetailXml = __Message.ReadAnsiString("resultDetailXml");
      bool __result;
      string errMsg;
      // All nine values go to the service in the same order they were read. Because seven of them
      // are strings, a reordering here would compile without error and silently pass the wrong
      // fields.
      __result = ((IEvaluationPaperService)(object)__Instance).UpdateTestResult(_itemID, _testID, _userID, _testObj, _testRelation, _testCount, _testObjName, _startTime, _resultDetailXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "UpdateTestResult");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_UpdatePart(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // As in GetTestContent, the using block disposes the one-slot disposer on every exit path,
      // including an exception from UpdatePart.
      using (global::RemObjects.SDK.ObjectDisposer __Disposer = new RemObjects.SDK.ObjectDisposer(1)) {
        string _testID = __Message.ReadAnsiString("testID");
        // partXml is read as UTF-8, matching the UTF-8 testXml that GetTestContent returns. testID
        // next to it stays ANSI.
        string _partXml = __Message.ReadUtf8String("partXml");
        // The input string is registered with the disposer before the service call, so it is
        // included even if UpdatePart throws.
        __Disposer.Add(_partXml);
        bool __result;
        string errMsg;
        // The service gets the decoded UTF-8 text as an ordinary .NET string. Nothing about the
        // wire encoding reaches it.
        __result = ((IEvaluationPaperService)(object)__Instance).UpdatePart(_testID, _partXml, out errMsg);
        __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "UpdatePart");
        __Message.WriteBoolean("Result", __result);
        __Message.WriteAnsiString("errMsg", errMsg);
        __Message.FinalizeMessage();
        __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
      }
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTestStandard(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The inputs are testID and itemID, read in that order, and they are passed to the service
      // in the same order.
      string _testID = __Message.ReadAnsiString("testID");
      string _itemID = __Message.ReadAnsiString("itemID");
      bool __result;
      string dataXml;
      string errMsg;
      // The standard comes back as one dataXml string. The invoker writes it as ANSI without
      // looking at its content.
      __result = ((IEvaluationPaperService)(object)__Instance).GetTestStandard(_testID, _itemID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetTestStandard");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTestInfo(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // GetTestInfo reads itemID, testID and userID. The order differs from GetTestExecInfo, which
      // reads testID first, so each method's argument list must follow its own interface
      // signature.
      string _itemID = __Message.ReadAnsiString("itemID");
      string _testID = __Message.ReadAnsiString("testID");
      string _userID = __Message.ReadAnsiString("userID");
      bool __result;
      string itemName;
      string userName;
      string realUserID;
      int targetGNID;
      string errMsg;
      // Five out values come back: four strings and targetGNID as an integer. All are written
      // after Result in signature order.
      __result = ((IEvaluationPaperService)(object)__Instance).GetTestInfo(_itemID, _testID, _userID, out itemName, out userName, out realUserID, out targetGNID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetTestInfo");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("itemName", itemName);
      __Message.WriteAnsiString("userName", userName);
      // realUserID is returned separately from the userID the client sent. The invoker copies
      // whatever the service assigns and does not compare the two.
      __Message.WriteAnsiString("realUserID", realUserID);
      // targetGNID is the only Int32 output in this class. Clients must read it as a 32-bit
      // integer at this position in the response.
      __Message.WriteInt32("targetGNID", targetGNID);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTestObj(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // GetTestObj reads itemID, userID, testID in that order. That order differs from
      // GetTestInfo, and the call below uses this method's own order.
      string _itemID = __Message.ReadAnsiString("itemID");
      string _userID = __Message.ReadAnsiString("userID");
      string _testID = __Message.ReadAnsiString("testID");
      bool __result;
      string dataXml;
      string errMsg;
      // Only dataXml and errMsg come back. The three input identifiers are not echoed in the
      // response.
      __result = ((IEvaluationPaperService)(object)__Instance).GetTestObj(_itemID, _userID, _testID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetTestObj");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTestResult(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The one input is testExecID, the value that GetTestExecID returns as its out field, so a
      // client can chain the two calls.
      string _testExecID = __Message.ReadAnsiString("testExecID");
      bool __result;
      string dataXml;
      string errMsg;
      // The result detail is returned as one ANSI dataXml string, with Result and errMsg around it
      // as usual.
      __result = ((IEvaluationPaperService)(object)__Instance).GetTestResult(_testExecID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetTestResult");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_SendRemindMsg(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // sender is read as an ANSI string and passed through. The invoker does not relate it to the
      // calling channel or session.
      string _evalProjId = __Message.ReadAnsiString("evalProjId");
      string _sender = __Message.ReadAnsiString("sender");
      bool __result;
      string errMsg;
      // SendRemindMsg reports only success and errMsg. The response carries no count of messages
      // sent.
      __result = ((IEvaluationPaperService)(object)__Instance).SendRemindMsg(_evalProjId, _sender, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "SendRemindMsg");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_SetEvalProjStatus(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // status is read as a boolean here. UpdatePaperStatus reads its status as an Int32, so the
      // two status fields are not interchangeable on the wire.
      string _projId = __Message.ReadAnsiString("projId");
      bool _status = __Message.ReadBoolean("status");
      bool __result;
      string errMsg;
      // Any result of changing the project status is reported only through Result and errMsg.
      __result = ((IEvaluationPaperService)(object)__Instance).SetEvalProjStatus(_projId, _status, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "SetEvalProjStatus");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetEvalResultId(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      string _evalProjId = __Message.ReadAnsiString("evalProjId");
      // The field name is EvalPaperId with a capital E. GetEvalProjDetail uses evalPaperId, and
      // each operation reads its own spelling exactly as written here.
      string _EvalPaperId = __Message.ReadAnsiString("EvalPaperId");
      string _targetId = __Message.ReadAnsiString("targetId");
      bool __result;
      string evalResultId;
      string errMsg;
      // Three identifiers go in, and evalResultId comes out as a string. It is written between
      // Result and errMsg.
      __result = ((IEvaluationPaperService)(object)__Instance).GetEvalResultId(_evalProjId, _EvalPaperId, _targetId, out evalResultId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetEvalResultId");
      __Message.WriteBoolean("Result", __result);
      // evalResultId is written even when Result is false. Its content in that case is whatever
      // the service assigned.
      __Message.WriteAnsiString("evalResultId", evalResultId);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_DeleteEcecRemind(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // DeleteEcecRemind takes sourceID and userID, the same pair of field names that
      // DeleteLockForReview reads.
      string _sourceID = __Message.ReadAnsiString("sourceID");
      string _userID = __Message.ReadAnsiString("userID");
      bool __result;
      string errMsg;
      // The operation name is used exactly as spelled, both in this call and in the response
      // initialization below. The two must stay identical.
      __result = ((IEvaluationPaperService)(object)__Instance).DeleteEcecRemind(_sourceID, _userID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "DeleteEcecRemind");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTestResultBrowse(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The inputs are itemID and itemResultID, read in that order. No user or test identifier is
      // involved.
      string _itemID = __Message.ReadAnsiString("itemID");
      string _itemResultID = __Message.ReadAnsiString("itemResultID");
      bool __result;
      string dataXml;
      string errMsg;
      // Like the other browse and read operations, this one returns dataXml and errMsg after
      // Result.
      __result = ((IEvaluationPaperService)(object)__Instance).GetTestResultBrowse(_itemID, _itemResultID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetTestResultBrowse");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetCheckProjectEnable(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // Only itemID is read. The yes or no answer travels in Result itself, with no separate out
      // flag.
      string _itemID = __Message.ReadAnsiString("itemID");
      bool __result;
      string errMsg;
      // Here Result carries the answer to the check. So false can mean either "not enabled" or a
      // failure, and errMsg is the only way to tell them apart.
      __result = ((IEvaluationPaperService)(object)__Instance).GetCheckProjectEnable(_itemID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetCheckProjectEnable");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetEnabledProject(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // GetEnabledProject has the same one-input shape as GetCheckProjectEnable. It returns
      // nothing but Result and errMsg.
      string _itemID = __Message.ReadAnsiString("itemID");
      bool __result;
      string errMsg;
      // No project data comes back in the response. The invoker forwards only the boolean and the
      // error text.
      __result = ((IEvaluationPaperService)(object)__Instance).GetEnabledProject(_itemID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetEnabledProject");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTestOutSidePerson(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // No input fields are read. The request for this operation carries no parameters, so a
      // client sends only the call itself.
      bool __result;
      string dataXml;
      string errMsg;
      // With no inputs, the service decides by itself what dataXml contains. The invoker only
      // relays it.
      __result = ((IEvaluationPaperService)(object)__Instance).GetTestOutSidePerson(out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetTestOutSidePerson");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTimeLimitExpert(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // Like GetTestOutSidePerson, this operation reads no parameters before calling the service.
      bool __result;
      string dataXml;
      string errMsg;
      // The response shape is Result, dataXml, errMsg, the same as other parameterless list calls.
      __result = ((IEvaluationPaperService)(object)__Instance).GetTimeLimitExpert(out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetTimeLimitExpert");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetModulePartakePerson(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // This is the third operation with no inputs. Message initialization follows the call
      // directly.
      bool __result;
      string dataXml;
      string errMsg;
      // dataXml and errMsg are relayed unchanged. A null from the service is passed on to
      // WriteAnsiString as-is.
      __result = ((IEvaluationPaperService)(object)__Instance).GetModulePartakePerson(out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetModulePartakePerson");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_CheckEvalProjFinished(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // Only evalProjId is read. Result is the finished/not-finished answer, with errMsg for
      // context.
      string _evalProjId = __Message.ReadAnsiString("evalProjId");
      bool __result;
      string errMsg;
      // As with other check operations, a false Result here does not tell by itself whether the
      // project is unfinished or the check failed.
      __result = ((IEvaluationPaperService)(object)__Instance).CheckEvalProjFinished(_evalProjId, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "CheckEvalProjFinished");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetEMExportAndSourceFieldRelate(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // ID is read as Int32, unlike the string identifiers everywhere else in this class. Clients
      // must send it as a 32-bit integer under the exact name ID.
      int _ID = __Message.ReadInt32("ID");
      bool __result;
      string dataXml;
      string errMsg;
      // The integer is passed straight through. The invoker does not range-check it, so zero or
      // negative values reach the service.
      __result = ((IEvaluationPaperService)(object)__Instance).GetEMExportAndSourceFieldRelate(_ID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetEMExportAndSourceFieldRelate");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetEvalProjDetail(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The inputs are evalProjId and evalPaperId (lowercase e), read in that order.
      string _evalProjId = __Message.ReadAnsiString("evalProjId");
      string _evalPaperId = __Message.ReadAnsiString("evalPaperId");
      bool __result;
      string dataXml;
      string errMsg;
      // The detail is returned as one ANSI dataXml string with Result and errMsg.
      __result = ((IEvaluationPaperService)(object)__Instance).GetEvalProjDetail(_evalProjId, _evalPaperId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetEvalProjDetail");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTestExecID(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // Four string inputs are read: projectID, userID, testID, objID. They are passed to the
      // service in that same order.
      string _projectID = __Message.ReadAnsiString("projectID");
      string _userID = __Message.ReadAnsiString("userID");
      string _testID = __Message.ReadAnsiString("testID");
      string _objID = __Message.ReadAnsiString("objID");
      bool __result;
      string testExecID;
      // This is the only operation here without an errMsg out parameter. A failure shows up only
      // as a false Result.
      __result = ((IEvaluationPaperService)(object)__Instance).GetTestExecID(_projectID, _userID, _testID, _objID, out testExecID);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetTestExecID");
      __Message.WriteBoolean("Result", __result);
      // The response has just two fields, Result and testExecID. A client expecting an errMsg
      // field after them will not find one.
      __Message.WriteAnsiString("testExecID", testExecID);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetEvalTargets(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // Targets are listed for one evalProjId, read as an ANSI string.
      string _evalProjId = __Message.ReadAnsiString("evalProjId");
      bool __result;
      string dataXml;
      string errMsg;
      // dataXml carries the targets. The invoker does not count or inspect them.
      __result = ((IEvaluationPaperService)(object)__Instance).GetEvalTargets(_evalProjId, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetEvalTargets");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_CheckPaperModifyEnable(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The input name is paperID with a capital ID, which differs from paperId in the question
      // operations. Clients must send this exact spelling for this call.
      string _paperID = __Message.ReadAnsiString("paperID");
      bool __result;
      string errMsg;
      // Result is the answer to whether the paper may be modified. errMsg explains a refusal or an
      // error.
      __result = ((IEvaluationPaperService)(object)__Instance).CheckPaperModifyEnable(_paperID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "CheckPaperModifyEnable");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_CheckPaperQuestionExist(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // qIdString carries the question ids as one ANSI string, in the same unparsed form
      // GetQuestionsByIds accepts for idString.
      string _paperId = __Message.ReadAnsiString("paperId");
      string _qIdString = __Message.ReadAnsiString("qIdString");
      bool __result;
      string errMsg;
      // The paper id and the id string are passed in read order. Result reports the existence
      // check, and no data payload comes back.
      __result = ((IEvaluationPaperService)(object)__Instance).CheckPaperQuestionExist(_paperId, _qIdString, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "CheckPaperQuestionExist");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_ModifyReviewUser(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // ModifyReviewUser reads five inputs: two strings, GNID as Int32, and two list strings.
      // userIDList and userNameList are passed as raw strings, and the invoker does not check that
      // their entries line up.
      string _principalID = __Message.ReadAnsiString("principalID");
      string _projectID = __Message.ReadAnsiString("projectID");
      int _GNID = __Message.ReadInt32("GNID");
      string _userIDList = __Message.ReadAnsiString("userIDList");
      string _userNameList = __Message.ReadAnsiString("userNameList");
      bool __result;
      string errMsg;
      // The six arguments, five inputs plus errMsg, follow the interface order. _GNID is the only
      // non-string input, so a type error would catch it being misplaced, but not the strings
      // being swapped.
      __result = ((IEvaluationPaperService)(object)__Instance).ModifyReviewUser(_principalID, _projectID, _GNID, _userIDList, _userNameList, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "ModifyReviewUser");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetExeUserByProjectID(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // Executing users are looked up by projectID alone.
      string _projectID = __Message.ReadAnsiString("projectID");
      bool __result;
      string dataXml;
      string errMsg;
      // The user list comes back as dataXml. Result and errMsg follow the usual pattern.
      __result = ((IEvaluationPaperService)(object)__Instance).GetExeUserByProjectID(_projectID, out dataXml, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetExeUserByProjectID");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_LockReviewUser(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // GNID is read first, as Int32, ahead of sourceID and userID. That order matches the
      // LockReviewUser signature.
      int _GNID = __Message.ReadInt32("GNID");
      string _sourceID = __Message.ReadAnsiString("sourceID");
      string _userID = __Message.ReadAnsiString("userID");
      bool __result;
      string errMsg;
      // Locking reports only success and errMsg. No lock token or identifier is returned, and
      // DeleteLockForReview takes only sourceID and userID.
      __result = ((IEvaluationPaperService)(object)__Instance).LockReviewUser(_GNID, _sourceID, _userID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "LockReviewUser");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_GetTestExecInfo(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // GetTestExecInfo reads testID, itemID, userID, in an order different from GetTestInfo's.
      string _testID = __Message.ReadAnsiString("testID");
      string _itemID = __Message.ReadAnsiString("itemID");
      string _userID = __Message.ReadAnsiString("userID");
      bool __result;
      string itemName;
      string userName;
      string errMsg;
      // itemName, userName and errMsg come back. This is a reduced form of GetTestInfo's outputs,
      // without realUserID or targetGNID.
      __result = ((IEvaluationPaperService)(object)__Instance).GetTestExecInfo(_testID, _itemID, _userID, out itemName, out userName, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "GetTestExecInfo");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("itemName", itemName);
      __Message.WriteAnsiString("userName", userName);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_reviewTestPaper(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // reviewTestPaper reads five strings and an Int32 count. The method name starts with a
      // lowercase r, and that spelling is used unchanged in the call and in the response name
      // below.
      string _testID = __Message.ReadAnsiString("testID");
      string _execPaperID = __Message.ReadAnsiString("execPaperID");
      string _userID = __Message.ReadAnsiString("userID");
      string _itemID = __Message.ReadAnsiString("itemID");
      string _questionXml = __Message.ReadAnsiString("questionXml");
      // count is a 32-bit signed integer. The invoker passes it unchecked, so zero or negative
      // values reach the service.
      int _count = __Message.ReadInt32("count");
      bool __result;
      string errMsg;
      // The six inputs go to the service in read order, and errMsg is the only out value.
      __result = ((IEvaluationPaperService)(object)__Instance).reviewTestPaper(_testID, _execPaperID, _userID, _itemID, _questionXml, _count, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "reviewTestPaper");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_DeleteLockForReview(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // DeleteLockForReview reads the same sourceID and userID pair as DeleteEcecRemind.
      string _sourceID = __Message.ReadAnsiString("sourceID");
      string _userID = __Message.ReadAnsiString("userID");
      bool __result;
      string errMsg;
      // Result and errMsg report the outcome. Deleting a lock that does not exist is handled by
      // the service, not here.
      __result = ((IEvaluationPaperService)(object)__Instance).DeleteLockForReview(_sourceID, _userID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "DeleteLockForReview");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_CheckEvalProjDetailFinished(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      // The inputs are projID and paperID, spelled differently from evalProjId and evalPaperId in
      // GetEvalProjDetail. Each operation reads its own names.
      string _projID = __Message.ReadAnsiString("projID");
      string _paperID = __Message.ReadAnsiString("paperID");
      bool __result;
      string errMsg;
      // Result is the finished check itself, with errMsg for context, as in CheckEvalProjFinished.
      __result = ((IEvaluationPaperService)(object)__Instance).CheckEvalProjDetailFinished(_projID, _paperID, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "CheckEvalProjDetailFinished");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
    
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void Invoke_UpdatePaperStatus(global::RemObjects.SDK.IROService __Instance, global::RemObjects.SDK.IMessage __Message, global::RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out global::RemObjects.SDK.Server.ResponseOptions __oResponseOptions) {
      string _paperID = __Message.ReadAnsiString("paperID");
      // status is read as Int32 here. SetEvalProjStatus reads a boolean status, so each status
      // field must be sent with its own type.
      int _status = __Message.ReadInt32("status");
      bool __result;
      string errMsg;
      // The integer status is passed to the service without any range check. Which values are
      // accepted is decided behind the interface, and the outcome comes back through Result and
      // errMsg.
      __result = ((IEvaluationPaperService)(object)__Instance).UpdatePaperStatus(_paperID, _status, out errMsg);
      __Message.InitializeResponseMessage(__ServerChannelInfo, "EvaluationPaperService", "EvaluationPaperService", "UpdatePaperStatus");
      __Message.WriteBoolean("Result", __result);
      __Message.WriteAnsiString("errMsg", errMsg);
      __Message.FinalizeMessage();
      __oResponseOptions = global::RemObjects.SDK.Server.ResponseOptions.roDefault;
    }
  }
}
