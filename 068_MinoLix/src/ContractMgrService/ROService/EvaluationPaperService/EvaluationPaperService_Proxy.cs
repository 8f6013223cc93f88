/*
 * Client-side stub that turns each call on the evaluation paper interface into a remote request,
 * using a RemObjects SDK message and client channel that the base Proxy class holds. Every method
 * runs the same fixed sequence on that one shared message. It initializes the request with the
 * literal service name, the active interface name and the method name, writes each input under its
 * parameter name, finalizes the message and dispatches it over the channel. It then reads the
 * boolean "Result" followed by each out value by name, clears the message and returns the boolean.
 * Nothing is checked on the client side, and no state lives in this class beyond what the
 * constructors hand to the base. GetTestExecID is the one call whose reply has no errMsg.
 */
namespace ContractMgrService.ROService.EvaluationPaperService {
    
    /// <summary>
    ///This is a Proxy class for RemObjects SDK.
    ///服务：EvaluationPaperService
    ///</summary>
    public class EvaluationPaperService_Proxy : RemObjects.SDK.Proxy, IEvaluationPaperService, RemObjects.SDK.IROService {
        
        /// <summary>
        /// Builds a proxy over a message and client channel supplied by the caller. The base class
        /// keeps both, and every remote call below reuses that same message object for its request
        /// and then for its reply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EvaluationPaperService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel) {
        }
        
        /// <summary>
        /// Same as the two-argument form, plus an interface name handed to the base class. Requests
        /// take their interface name from base.__GetActiveInterfaceName() rather than from the
        /// fixed name returned further down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EvaluationPaperService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// Builds the proxy from a remote service object instead of a separate message and channel.
        /// The methods still reach them only through base.__Message and base.__ClientChannel, so
        /// whatever the base derives from aRemoteService is what they use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EvaluationPaperService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService) {
        }
        
        /// <summary>
        /// Remote-service form with an interface name override passed straight to the base
        /// constructor.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EvaluationPaperService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName) {
        }
        
        /// <summary>
        /// Returns the fixed interface name. Each request also passes the literal
        /// "EvaluationPaperService" as its service name, so that string appears in every method as
        /// well as here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName() {
            return "EvaluationPaperService";
        }
        
        /// <summary>
        /// Sends idString and returns the server's boolean Result, filling dataXml and errMsg from
        /// the reply. Every other method repeats this step pattern, so the notes on these steps
        /// hold for the rest.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetQuestionsByIds(string idString, out string dataXml, out string errMsg) {
            // Starts a fresh request on the shared message with the channel, the service name, the
            // active interface name and the remote method name. The method name string is what
            // selects the operation on the server.
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetQuestionsByIds");
            // The string key "idString", not the C# variable, is what travels in the message, so
            // the key has to stay as the server names it.
            base.__Message.WriteAnsiString("idString", idString);
            // Ends the writing phase. Every Write call must come before this step, and every Read
            // call after Dispatch.
            base.__Message.FinalizeMessage();
            // After Dispatch returns, the same message object holds the server's reply. If the
            // channel throws, the exception leaves the method here, before the reads and before
            // Clear, and the caller gets no Result.
            base.__ClientChannel.Dispatch(base.__Message);
            // The boolean return value is read first, under the key "Result", before any out
            // parameter.
            bool __executionResult = base.__Message.ReadBoolean("Result");
            // Out values are read by key in declaration order. Each is read even when Result is
            // false, because C# requires every out parameter to be assigned before a normal
            // return.
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            // Clears the shared message so the next call on this proxy starts from empty. This
            // runs only on the normal path, after every read has succeeded.
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends one boolean under "flag", written with WriteBoolean instead of as a string. The
        /// reply has the same shape as GetQuestionsByIds: Result, then dataXml, then errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetAllQuestions(bool flag, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetAllQuestions");
            base.__Message.WriteBoolean("flag", flag);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            // As in every method, the message is cleared before the result is handed back, so
            // nothing from this reply remains for the next call.
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends qId as the only input and reads back Result, dataXml and errMsg. No value is
        /// checked before it goes into the message.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetQuestionItemsByQId(string qId, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetQuestionItemsByQId");
            base.__Message.WriteAnsiString("qId", qId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Lookup keyed by the single string written under "guid", with the usual reply of Result,
        /// dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetQuestionsByGUID(string guid, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetQuestionsByGUID");
            base.__Message.WriteAnsiString("guid", guid);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Writes two strings, paperId and then partId, in that order. The reply gives Result,
        /// dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetQuestionsByPartId(string paperId, string partId, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetQuestionsByPartId");
            base.__Message.WriteAnsiString("paperId", paperId);
            base.__Message.WriteAnsiString("partId", partId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Differs from GetQuestionsByPartId only in sending no partId. The reply layout is the
        /// same: Result, dataXml, errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetQuestionsByPaperId(string paperId, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetQuestionsByPaperId");
            base.__Message.WriteAnsiString("paperId", paperId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Takes the same two inputs as GetQuestionsByPartId and DeletePartQuestions, in the same
        /// order and under the same keys. It returns Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetPartAndQuestions(string paperId, string partId, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetPartAndQuestions");
            base.__Message.WriteAnsiString("paperId", paperId);
            base.__Message.WriteAnsiString("partId", partId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends one string under "inputData". The reply has no data field, only Result and errMsg,
        /// so the boolean and the message text are all the caller learns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool UpdatePartQuestions(string inputData, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "UpdatePartQuestions");
            base.__Message.WriteAnsiString("inputData", inputData);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends paperId and partId under the same keys as the lookups above and reads back only
        /// Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DeletePartQuestions(string paperId, string partId, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "DeletePartQuestions");
            base.__Message.WriteAnsiString("paperId", paperId);
            base.__Message.WriteAnsiString("partId", partId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends one evalProjId string. The reply carries only Result and errMsg, so nothing about
        /// what the server produced comes back beyond that boolean and text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GenerateProjResult(string evalProjId, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GenerateProjResult");
            base.__Message.WriteAnsiString("evalProjId", evalProjId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Uses the same "inputData" key as UpdatePartQuestions but a different remote method name.
        /// The reply again holds only Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool AddPaperPart(string inputData, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "AddPaperPart");
            base.__Message.WriteAnsiString("inputData", inputData);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Lists by paperId, reading Result, dataXml and errMsg from the reply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetPartsByPaperId(string paperId, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetPartsByPaperId");
            base.__Message.WriteAnsiString("paperId", paperId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends keys "testID" and "partID", spelled differently from the "paperId"/"partId" keys
        /// of DeletePartQuestions. Each key string is sent exactly as written, and only Result and
        /// errMsg come back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DeletePartAndQuestion(string testID, string partID, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "DeletePartAndQuestion");
            base.__Message.WriteAnsiString("testID", testID);
            base.__Message.WriteAnsiString("partID", partID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Has the widest string reply here. It reads Result, then partXml, testXml, selectXml and
        /// errMsg, in that order, from the one reply.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTestContent(string testID, out string partXml, out string testXml, out string selectXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetTestContent");
            base.__Message.WriteAnsiString("testID", testID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            partXml = base.__Message.ReadAnsiString("partXml");
            // testXml is read with ReadUtf8String, while the fields around it use ReadAnsiString.
            // The reader used for a key has to match how the server wrote that key, so changing
            // the encoding on one side alone leaves the two out of step.
            testXml = base.__Message.ReadUtf8String("testXml");
            selectXml = base.__Message.ReadAnsiString("selectXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends nine inputs in a fixed order: seven ANSI strings, one Int32 (testCount) and one
        /// DateTime (startTime). The reply carries only Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool UpdateTestResult(string itemID, string testID, string userID, string testObj, string testRelation, int testCount, string testObjName, System.DateTime startTime, string resultDetailXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "UpdateTestResult");
            base.__Message.WriteAnsiString("itemID", itemID);
            base.__Message.WriteAnsiString("testID", testID);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.WriteAnsiString("testObj", testObj);
            base.__Message.WriteAnsiString("testRelation", testRelation);
            // testCount goes out as a 32-bit integer, so its range is that of a C# int.
            base.__Message.WriteInt32("testCount", testCount);
            base.__Message.WriteAnsiString("testObjName", testObjName);
            // startTime is written with WriteDateTime, which leaves the wire form of the date to
            // the message class.
            base.__Message.WriteDateTime("startTime", startTime);
            // resultDetailXml is the last input written, after the date. It goes out as an ANSI
            // string, like the other text inputs of this call.
            base.__Message.WriteAnsiString("resultDetailXml", resultDetailXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Writes testID as ANSI but partXml as UTF-8, then reads back only Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool UpdatePart(string testID, string partXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "UpdatePart");
            base.__Message.WriteAnsiString("testID", testID);
            // partXml is the only input in this class written with WriteUtf8String. It pairs with
            // the UTF-8 read of testXml in GetTestContent.
            base.__Message.WriteUtf8String("partXml", partXml);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Takes testID and then itemID, and returns Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTestStandard(string testID, string itemID, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetTestStandard");
            base.__Message.WriteAnsiString("testID", testID);
            base.__Message.WriteAnsiString("itemID", itemID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Three string inputs go out, and five out values come back in this order: itemName,
        /// userName and realUserID as strings, then targetGNID as an Int32, then errMsg. All five
        /// are read whatever Result says.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTestInfo(string itemID, string testID, string userID, out string itemName, out string userName, out string realUserID, out int targetGNID, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetTestInfo");
            base.__Message.WriteAnsiString("itemID", itemID);
            base.__Message.WriteAnsiString("testID", testID);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            itemName = base.__Message.ReadAnsiString("itemName");
            userName = base.__Message.ReadAnsiString("userName");
            realUserID = base.__Message.ReadAnsiString("realUserID");
            // targetGNID is the only out value in this class read with ReadInt32. Every other out
            // value is a string.
            targetGNID = base.__Message.ReadInt32("targetGNID");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends itemID, userID and testID in that order, which differs from the testID-first order
        /// of GetTestExecInfo. It reads Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTestObj(string itemID, string userID, string testID, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetTestObj");
            base.__Message.WriteAnsiString("itemID", itemID);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.WriteAnsiString("testID", testID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Single string input under "testExecID", with the usual reply of Result, dataXml and
        /// errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTestResult(string testExecID, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetTestResult");
            base.__Message.WriteAnsiString("testExecID", testExecID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends evalProjId and sender as ANSI strings, and the reply holds only Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool SendRemindMsg(string evalProjId, string sender, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "SendRemindMsg");
            base.__Message.WriteAnsiString("evalProjId", evalProjId);
            base.__Message.WriteAnsiString("sender", sender);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends a string id and a boolean status written with WriteBoolean. UpdatePaperStatus, by
        /// contrast, sends its status as an Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool SetEvalProjStatus(string projId, bool status, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "SetEvalProjStatus");
            base.__Message.WriteAnsiString("projId", projId);
            base.__Message.WriteBoolean("status", status);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Three string inputs, with the key "EvalPaperId" capitalised as written, unlike the
        /// "evalPaperId" key in GetEvalProjDetail. The outputs are evalResultId, then errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEvalResultId(string evalProjId, string EvalPaperId, string targetId, out string evalResultId, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetEvalResultId");
            base.__Message.WriteAnsiString("evalProjId", evalProjId);
            base.__Message.WriteAnsiString("EvalPaperId", EvalPaperId);
            base.__Message.WriteAnsiString("targetId", targetId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            // evalResultId is this call's only data output. It is read before errMsg and assigned
            // even when Result is false.
            evalResultId = base.__Message.ReadAnsiString("evalResultId");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends sourceID and userID, the same two keys DeleteLockForReview uses, but to a
        /// different remote method name. The reply is Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DeleteEcecRemind(string sourceID, string userID, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "DeleteEcecRemind");
            base.__Message.WriteAnsiString("sourceID", sourceID);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Takes itemID and then itemResultID, and returns Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTestResultBrowse(string itemID, string itemResultID, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetTestResultBrowse");
            base.__Message.WriteAnsiString("itemID", itemID);
            base.__Message.WriteAnsiString("itemResultID", itemResultID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends itemID alone. No data field is read, so the answer is the boolean Result itself,
        /// with errMsg beside it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetCheckProjectEnable(string itemID, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetCheckProjectEnable");
            base.__Message.WriteAnsiString("itemID", itemID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Same request and reply shape as GetCheckProjectEnable, sent under a different remote
        /// method name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEnabledProject(string itemID, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetEnabledProject");
            base.__Message.WriteAnsiString("itemID", itemID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Takes no inputs, so the request carries only what InitializeRequestMessage sets before
        /// it is finalized.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTestOutSidePerson(out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetTestOutSidePerson");
            // With nothing to write, finalizing follows initialization directly.
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Another call with no inputs. It reads Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTimeLimitExpert(out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetTimeLimitExpert");
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Third call with no inputs, with the same reply layout as the two above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetModulePartakePerson(out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetModulePartakePerson");
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends evalProjId, and the outcome is reported only through Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool CheckEvalProjFinished(string evalProjId, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "CheckEvalProjFinished");
            base.__Message.WriteAnsiString("evalProjId", evalProjId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// The only lookup in this class keyed by an Int32 rather than a string. The reply carries
        /// Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEMExportAndSourceFieldRelate(int ID, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetEMExportAndSourceFieldRelate");
            // The integer goes out with WriteInt32 under the key "ID".
            base.__Message.WriteInt32("ID", ID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends evalProjId and evalPaperId, using a lower-case first letter in the second key, and
        /// reads Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEvalProjDetail(string evalProjId, string evalPaperId, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetEvalProjDetail");
            base.__Message.WriteAnsiString("evalProjId", evalProjId);
            base.__Message.WriteAnsiString("evalPaperId", evalPaperId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Four string inputs go out, and one string, testExecID, comes back. No errMsg is read
        /// here, so a false Result arrives with no accompanying text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTestExecID(string projectID, string userID, string testID, string objID, out string testExecID) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetTestExecID");
            base.__Message.WriteAnsiString("projectID", projectID);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.WriteAnsiString("testID", testID);
            base.__Message.WriteAnsiString("objID", objID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            // testExecID is assigned from the reply whatever Result is, as C# requires of an out
            // parameter on the normal return path.
            testExecID = base.__Message.ReadAnsiString("testExecID");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends evalProjId and reads Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetEvalTargets(string evalProjId, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetEvalTargets");
            base.__Message.WriteAnsiString("evalProjId", evalProjId);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends paperID, with a capital D in the key, and reads only Result and errMsg, so the
        /// boolean is the answer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool CheckPaperModifyEnable(string paperID, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "CheckPaperModifyEnable");
            base.__Message.WriteAnsiString("paperID", paperID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends paperId and qIdString, both as ANSI strings, and reads back Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool CheckPaperQuestionExist(string paperId, string qIdString, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "CheckPaperQuestionExist");
            base.__Message.WriteAnsiString("paperId", paperId);
            base.__Message.WriteAnsiString("qIdString", qIdString);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Five inputs: principalID, projectID, an Int32 GNID, userIDList and userNameList. Both
        /// list inputs travel as single strings, and the reply is Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool ModifyReviewUser(string principalID, string projectID, int GNID, string userIDList, string userNameList, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "ModifyReviewUser");
            base.__Message.WriteAnsiString("principalID", principalID);
            base.__Message.WriteAnsiString("projectID", projectID);
            // GNID is written as a 32-bit integer between the string inputs, keeping the declared
            // parameter order.
            base.__Message.WriteInt32("GNID", GNID);
            base.__Message.WriteAnsiString("userIDList", userIDList);
            base.__Message.WriteAnsiString("userNameList", userNameList);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends projectID and reads Result, dataXml and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetExeUserByProjectID(string projectID, out string dataXml, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetExeUserByProjectID");
            base.__Message.WriteAnsiString("projectID", projectID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            dataXml = base.__Message.ReadAnsiString("dataXml");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Writes the Int32 GNID first, then sourceID and userID. The reply holds only Result and
        /// errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool LockReviewUser(int GNID, string sourceID, string userID, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "LockReviewUser");
            base.__Message.WriteInt32("GNID", GNID);
            base.__Message.WriteAnsiString("sourceID", sourceID);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends testID, itemID and userID, and reads back itemName, userName and errMsg. It is a
        /// smaller form of GetTestInfo's reply, without realUserID or targetGNID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetTestExecInfo(string testID, string itemID, string userID, out string itemName, out string userName, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "GetTestExecInfo");
            base.__Message.WriteAnsiString("testID", testID);
            base.__Message.WriteAnsiString("itemID", itemID);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            itemName = base.__Message.ReadAnsiString("itemName");
            userName = base.__Message.ReadAnsiString("userName");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Six inputs: five strings, including questionXml, followed by an Int32 count. The remote
        /// method name keeps its lower-case first letter, and the reply is Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool reviewTestPaper(string testID, string execPaperID, string userID, string itemID, string questionXml, int count, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "reviewTestPaper");
            base.__Message.WriteAnsiString("testID", testID);
            base.__Message.WriteAnsiString("execPaperID", execPaperID);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.WriteAnsiString("itemID", itemID);
            base.__Message.WriteAnsiString("questionXml", questionXml);
            // count is the last value written, as a 32-bit integer.
            base.__Message.WriteInt32("count", count);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends sourceID and userID, and reads Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool DeleteLockForReview(string sourceID, string userID, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "DeleteLockForReview");
            base.__Message.WriteAnsiString("sourceID", sourceID);
            base.__Message.WriteAnsiString("userID", userID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends projID and paperID, and the answer is carried by Result, with errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool CheckEvalProjDetailFinished(string projID, string paperID, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "CheckEvalProjDetailFinished");
            base.__Message.WriteAnsiString("projID", projID);
            base.__Message.WriteAnsiString("paperID", paperID);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
        
        /// <summary>
        /// Sends paperID and an Int32 status, unlike the boolean status of SetEvalProjStatus. The
        /// reply is Result and errMsg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool UpdatePaperStatus(string paperID, int status, out string errMsg) {
            base.__Message.InitializeRequestMessage(base.__ClientChannel, "EvaluationPaperService", base.__GetActiveInterfaceName(), "UpdatePaperStatus");
            base.__Message.WriteAnsiString("paperID", paperID);
            // status is written with WriteInt32, so any int value the caller passes goes out
            // unchanged on the client side.
            base.__Message.WriteInt32("status", status);
            base.__Message.FinalizeMessage();
            base.__ClientChannel.Dispatch(base.__Message);
            bool __executionResult = base.__Message.ReadBoolean("Result");
            errMsg = base.__Message.ReadAnsiString("errMsg");
            base.__Message.Clear();
            return __executionResult;
        }
    }
}
