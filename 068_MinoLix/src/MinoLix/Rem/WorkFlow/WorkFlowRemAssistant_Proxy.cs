/*
 * Client-side stub that turns each call on the workflow service interface into a remote request
 * and turns the reply back into a return value and out parameters. Every method runs the same
 * sequence on the message and channel held by the base proxy: initialize a request naming the
 * "WorkFlowRem" service, the active interface name and the method, write each input by name,
 * finalize, dispatch through the client channel, read "Result" and then each output by name, and
 * clear the message. One message object belongs to the proxy instance and is reused by every call
 * on it, so the Clear at the end of each method resets it for the next request. Nothing is checked
 * or transformed locally beyond casts; return values and error strings pass through exactly as
 * read from the reply.
 */
using RemObjects.SDK;
namespace MinoLix.Rem.WorkFlow
{
	/// <summary>
	/// The base Proxy supplies __Message, __ClientChannel and __GetActiveInterfaceName, which every
	/// operation below depends on; the interface list means instances can be handed out as
	/// IWorkFlowRemAssistant.
	/// </summary>
	public class WorkFlowRemAssistant_Proxy : RemObjects.SDK.Proxy, IWorkFlowRemAssistant, RemObjects.SDK.IROService
	{
		/// <summary>
		/// The first two constructors take the message and the client channel separately; the last
		/// two take them together as an IRemoteService and pass it to the base unchanged.
		/// </summary>
		public WorkFlowRemAssistant_Proxy (RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base (aMessage, aClientChannel){ }
		/// <summary>
		/// The extra name is only passed on to the base; every request below takes its interface
		/// name from __GetActiveInterfaceName, not from the literal in __GetInterfaceName.
		/// </summary>
		public WorkFlowRemAssistant_Proxy (RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base (aMessage, aClientChannel, aOverrideInterfaceName){ }
		public WorkFlowRemAssistant_Proxy (RemObjects.SDK.IRemoteService aRemoteService) : base (aRemoteService){ }
		public WorkFlowRemAssistant_Proxy (RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base (aRemoteService, aOverrideInterfaceName){ }
		
		/// <summary>
		/// Default interface name given to the base; it differs from the "WorkFlowRem" service name
		/// that each request also sends, and both strings have to match what the server publishes
		/// or the call will not resolve there.
		/// </summary>
		protected override string __GetInterfaceName () { return "WorkFlowRemAssistant"; }
		
		/// <summary>
		/// The sign object is written as a complex value with its declared type and the default
		/// streaming format, not as a string; the reply carries a success flag, an XML string and
		/// an error string.
		/// </summary>
		public virtual bool GetApproveResult (RemWorkFlowSign workFlowSign, out string appResultXml, out string errorInfo) {
			// Initialization must come first for each call, because the message is shared;
			// FinalizeMessage has to follow all writes and come before Dispatch.
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetApproveResult");
			__Message.Write("workFlowSign", workFlowSign, typeof(MinoLix.Rem.WorkFlow.RemWorkFlowSign), RemObjects.SDK.StreamingFormat.Default);
			__Message.FinalizeMessage();
			// Once Dispatch returns, __Message holds the server's reply, so the reads that follow
			// take values from the response, not the request just written.
			__ClientChannel.Dispatch(__Message);
			// Result is read first and the outputs follow in signature order; keep both the order
			// and the exact field names in step with the service definition when adding or
			// renaming parameters.
			bool __result = __Message.ReadBoolean("Result");
			appResultXml = __Message.ReadAnsiString("appResultXml");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			// Clear runs only after every value has been copied into locals and out parameters, so
			// nothing read here depends on the message afterwards.
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// The template id goes out as an ANSI string; the image comes back through the generic
		/// Read with the Binary type and is cast, unlike the string outputs which use typed
		/// readers.
		/// </summary>
		public virtual bool GetWorkFLowImage (string workFlowTemplateID, out RemObjects.SDK.Types.Binary WFImage, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetWorkFLowImage");
			__Message.WriteAnsiString("workFlowTemplateID", workFlowTemplateID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			WFImage = (RemObjects.SDK.Types.Binary)__Message.Read("WFImage", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Same request shape as GetApproveResult: only the sign object goes out, and the XML comes
		/// back in "resultXml" rather than "appResultXml".
		/// </summary>
		public virtual bool GetApprovedResultReport (RemWorkFlowSign workFlowSign, out string resultXml, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetApprovedResultReport");
			__Message.Write("workFlowSign", workFlowSign, typeof(MinoLix.Rem.WorkFlow.RemWorkFlowSign), RemObjects.SDK.StreamingFormat.Default);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			resultXml = __Message.ReadAnsiString("resultXml");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Identical wire shape to GetApprovedResultReport; only the method name sent in the
		/// request differs, so the two calls are told apart by the server alone.
		/// </summary>
		public virtual bool GetApproveLog (RemWorkFlowSign workFlowSign, out string resultXml, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetApproveLog");
			__Message.Write("workFlowSign", workFlowSign, typeof(MinoLix.Rem.WorkFlow.RemWorkFlowSign), RemObjects.SDK.StreamingFormat.Default);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			resultXml = __Message.ReadAnsiString("resultXml");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Three ANSI strings are written in the order userID, mindType, mind; the only output
		/// besides the flag is the error string.
		/// </summary>
		public virtual bool AddMindTemplateData (string userID, string mindType, string mind, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "AddMindTemplateData");
			__Message.WriteAnsiString("userID", userID);
			__Message.WriteAnsiString("mindType", mindType);
			__Message.WriteAnsiString("mind", mind);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Keyed by user id; the whole template set comes back as one string in "mindTemplateData".
		/// </summary>
		public virtual bool GetMindTemplateData (string userID, out string mindTemplateData, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetMindTemplateData");
			__Message.WriteAnsiString("userID", userID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			mindTemplateData = __Message.ReadAnsiString("mindTemplateData");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Unlike the add call, which sends a user id, this one identifies the entry by an Int32
		/// mindId and resends both mindType and mind.
		/// </summary>
		public virtual bool ModifyMindTemplateData (int mindId, string mindType, string mind, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ModifyMindTemplateData");
			__Message.WriteInt32("mindId", mindId);
			__Message.WriteAnsiString("mindType", mindType);
			__Message.WriteAnsiString("mind", mind);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Sends just the Int32 mindId; the flag and error string are all that comes back.
		/// </summary>
		public virtual bool DeleteMindTemplateData (int mindId, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "DeleteMindTemplateData");
			__Message.WriteInt32("mindId", mindId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Six outputs follow Result in this exact order: two typed values read through the generic
		/// Read and cast, then four ANSI strings, with the error string last. The out parameter
		/// names double as wire names, so workFlowOperateStatue and NextNodeEmpInfo must stay
		/// spelled as they are.
		/// </summary>
		public virtual bool GetWorkFlowOperateState (RemWorkFlowSign workFlowSign, out RemWorkFlowOperateState workFlowOperateStatue, out RemExecOperation execOperation, out string workFlowType, out string NextNodeEmpInfo, out string wfTempId, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetWorkFlowOperateState");
			__Message.Write("workFlowSign", workFlowSign, typeof(MinoLix.Rem.WorkFlow.RemWorkFlowSign), RemObjects.SDK.StreamingFormat.Default);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			workFlowOperateStatue = (MinoLix.Rem.WorkFlow.RemWorkFlowOperateState)__Message.Read("workFlowOperateStatue", typeof(MinoLix.Rem.WorkFlow.RemWorkFlowOperateState), RemObjects.SDK.StreamingFormat.Default);
			execOperation = (MinoLix.Rem.WorkFlow.RemExecOperation)__Message.Read("execOperation", typeof(MinoLix.Rem.WorkFlow.RemExecOperation), RemObjects.SDK.StreamingFormat.Default);
			workFlowType = __Message.ReadAnsiString("workFlowType");
			NextNodeEmpInfo = __Message.ReadAnsiString("NextNodeEmpInfo");
			wfTempId = __Message.ReadAnsiString("wfTempId");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Takes no inputs, so the request goes straight from initialization to finalize before
		/// dispatch.
		/// </summary>
		public virtual bool GetAllUseAblePostInfo (out string postInfo, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetAllUseAblePostInfo");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			postInfo = __Message.ReadAnsiString("postInfo");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// The only call here whose Result is a string rather than a bool; there is no separate
		/// success flag or error string, so the caller receives just that one value.
		/// </summary>
		public virtual string GetSPRecord (int GNID, string SourceID) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetSPRecord");
			__Message.WriteInt32("GNID", GNID);
			__Message.WriteAnsiString("SourceID", SourceID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			string __result = __Message.ReadAnsiString("Result");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Sends the sign object and reads the history into "xmlMindHistory", with the error string
		/// after it.
		/// </summary>
		public virtual bool GetMindHistory (RemWorkFlowSign workFlowSign, out string xmlMindHistory, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetMindHistory");
			__Message.Write("workFlowSign", workFlowSign, typeof(MinoLix.Rem.WorkFlow.RemWorkFlowSign), RemObjects.SDK.StreamingFormat.Default);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			xmlMindHistory = __Message.ReadAnsiString("xmlMindHistory");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Keyed by a user id string; returns "remindInfo" and the error string.
		/// </summary>
		public virtual bool GetRemindInfo (string userId, out string remindInfo, out string errorInfo) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetRemindInfo");
			__Message.WriteAnsiString("userId", userId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			remindInfo = __Message.ReadAnsiString("remindInfo");
			errorInfo = __Message.ReadAnsiString("errorInfo");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// From here the error output is named "errMsg" on the wire instead of "errorInfo"; the
		/// reader must use the exact name for each call.
		/// </summary>
		public virtual bool GetNotDelExpSPHQ (RemWorkFlowSign workFlowSign, out string outXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetNotDelExpSPHQ");
			__Message.Write("workFlowSign", workFlowSign, typeof(MinoLix.Rem.WorkFlow.RemWorkFlowSign), RemObjects.SDK.StreamingFormat.Default);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			outXml = __Message.ReadAnsiString("outXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Same request and reply fields as GetNotDelExpSPHQ; only the method name differs.
		/// </summary>
		public virtual bool GetAllExpSPHQApplay (RemWorkFlowSign workFlowSign, out string outXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetAllExpSPHQApplay");
			__Message.Write("workFlowSign", workFlowSign, typeof(MinoLix.Rem.WorkFlow.RemWorkFlowSign), RemObjects.SDK.StreamingFormat.Default);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			outXml = __Message.ReadAnsiString("outXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// The span comes back as a double via ReadDouble; the cast leaves the value unchanged.
		/// </summary>
		public virtual bool GetTimeSpanByPostId (string postId, out double span, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetTimeSpanByPostId");
			__Message.WriteAnsiString("postId", postId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			span = (double)__Message.ReadDouble("span");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Sends one ANSI GUID string and gets back only the flag and error string.
		/// </summary>
		public virtual bool RecordWFUrlSign (string strGUID, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "RecordWFUrlSign");
			__Message.WriteAnsiString("strGUID", strGUID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Two booleans come back: Result, returned by the method, and isUseable, read next from
		/// the reply; they are separate values and a caller needs to look at both.
		/// </summary>
		public virtual bool ValidateUrlIsUseAble (string strGUID, out bool isUseable, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ValidateUrlIsUseAble");
			__Message.WriteAnsiString("strGUID", strGUID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			isUseable = __Message.ReadBoolean("isUseable");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// The sign object goes first, then three ANSI strings; here flowStepID is a string,
		/// whereas GetSPHQNodeType sends a field of the same name as Int32.
		/// </summary>
		public virtual bool AddDeleteFlowStep (RemWorkFlowSign workFlowSign, string deleteType, string flowStepID, string note, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "AddDeleteFlowStep");
			__Message.Write("workFlowSign", workFlowSign, typeof(MinoLix.Rem.WorkFlow.RemWorkFlowSign), RemObjects.SDK.StreamingFormat.Default);
			__Message.WriteAnsiString("deleteType", deleteType);
			__Message.WriteAnsiString("flowStepID", flowStepID);
			__Message.WriteAnsiString("note", note);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// flowStepID goes out as Int32; like ValidateUrlIsUseAble, the reply carries a second
		/// boolean, "isHQ", besides Result.
		/// </summary>
		public virtual bool GetSPHQNodeType (RemWorkFlowSign workFlowSign, int flowStepID, out bool isHQ, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetSPHQNodeType");
			__Message.Write("workFlowSign", workFlowSign, typeof(MinoLix.Rem.WorkFlow.RemWorkFlowSign), RemObjects.SDK.StreamingFormat.Default);
			__Message.WriteInt32("flowStepID", flowStepID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			isHQ = __Message.ReadBoolean("isHQ");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Sends the Int32 GNID; "IsShowEndBtn" is a second boolean returned alongside Result.
		/// </summary>
		public virtual bool GetAbleEndFlowInFree (int GNID, out bool IsShowEndBtn, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetAbleEndFlowInFree");
			__Message.WriteInt32("GNID", GNID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			IsShowEndBtn = __Message.ReadBoolean("IsShowEndBtn");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Here errMsg is read before dataXml, matching this signature's order, and dataXml is read
		/// as UTF-8 rather than ANSI; both differences must match the server definition.
		/// </summary>
		public virtual bool GetDataSetByID (string remindID, out string errMsg, out string dataXml) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetDataSetByID");
			__Message.WriteAnsiString("remindID", remindID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			dataXml = __Message.ReadUtf8String("dataXml");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Three inputs, then five outputs after Result: two ANSI strings, two booleans and the
		/// error string, read in that sequence.
		/// </summary>
		public virtual bool GetExecuteRemindFlag (int gnid, string sourceID, string userID, out string approveDataXml, out string approveStep, out bool tempApprove, out bool tempRemind, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetExecuteRemindFlag");
			__Message.WriteInt32("gnid", gnid);
			__Message.WriteAnsiString("sourceID", sourceID);
			__Message.WriteAnsiString("userID", userID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			approveDataXml = __Message.ReadAnsiString("approveDataXml");
			approveStep = __Message.ReadAnsiString("approveStep");
			tempApprove = __Message.ReadBoolean("tempApprove");
			tempRemind = __Message.ReadBoolean("tempRemind");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Writes gnid as Int32 followed by four ANSI strings in signature order; one XML string
		/// and the error string come back.
		/// </summary>
		public virtual bool GetChangeWF (int gnid, string sourceID, string approverID, string principalID, string wfID, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetChangeWF");
			__Message.WriteInt32("gnid", gnid);
			__Message.WriteAnsiString("sourceID", sourceID);
			__Message.WriteAnsiString("approverID", approverID);
			__Message.WriteAnsiString("principalID", principalID);
			__Message.WriteAnsiString("wfID", wfID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Despite its name, everything returned here is a string: a name and two XML strings, then
		/// the error string, with no Binary involved.
		/// </summary>
		public virtual bool GetWFRunImage (int gnid, string sourceID, out string WFName, out string dsAppXml, out string dsWFStep, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetWFRunImage");
			__Message.WriteInt32("gnid", gnid);
			__Message.WriteAnsiString("sourceID", sourceID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			WFName = __Message.ReadAnsiString("WFName");
			dsAppXml = __Message.ReadAnsiString("dsAppXml");
			dsWFStep = __Message.ReadAnsiString("dsWFStep");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// The reply carries only the flag and error string, so the answer to the query is the
		/// boolean returned.
		/// </summary>
		public virtual bool GetLastInstanceUser (string userID, int gnID, string sourceID, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetLastInstanceUser");
			__Message.WriteAnsiString("userID", userID);
			__Message.WriteInt32("gnID", gnID);
			__Message.WriteAnsiString("sourceID", sourceID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// The out parameter userid sits between the inputs in the signature but is not sent: only
		/// gnid and sourceid are written, and userid is read right after Result, before errMsg.
		/// </summary>
		public virtual bool GetIsFirstAppUser (int gnid, out string userid, string sourceid, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetIsFirstAppUser");
			__Message.WriteInt32("gnid", gnid);
			__Message.WriteAnsiString("sourceid", sourceid);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			userid = __Message.ReadAnsiString("userid");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Sends an Int32 followed by two ANSI strings; returns XML in "dataXml" plus the error
		/// string.
		/// </summary>
		public virtual bool GetWFInstanceInfo (int Gnid, string sourceID, string WFID, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetWFInstanceInfo");
			__Message.WriteInt32("Gnid", Gnid);
			__Message.WriteAnsiString("sourceID", sourceID);
			__Message.WriteAnsiString("WFID", WFID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// strXml is sent as UTF-8 while most string inputs here go as ANSI; the error string in
		/// the reply is still ANSI.
		/// </summary>
		public virtual bool InsertChangeApp (string strXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "InsertChangeApp");
			__Message.WriteUtf8String("strXml", strXml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Same UTF-8 input as InsertChangeApp, but the returned "dataXml" is read as ANSI.
		/// </summary>
		public virtual bool GetChangeAppData (string strXml, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetChangeAppData");
			__Message.WriteUtf8String("strXml", strXml);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// One of the calls with no error output: only Result and "runStatus" are read back.
		/// </summary>
		public virtual bool GetFlowRunStatus (string WFInstanceID, out string runStatus) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetFlowRunStatus");
			__Message.WriteAnsiString("WFInstanceID", WFInstanceID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			runStatus = __Message.ReadAnsiString("runStatus");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// The document bytes come back as Binary through the generic Read and cast; the error
		/// field is "ErrMsg" with a capital E on the wire.
		/// </summary>
		public virtual bool CreateWFAppHistoryPdf (int gnid, string sourceid, out RemObjects.SDK.Types.Binary bytes, out string ErrMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "CreateWFAppHistoryPdf");
			__Message.WriteInt32("gnid", gnid);
			__Message.WriteAnsiString("sourceid", sourceid);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			bytes = (RemObjects.SDK.Types.Binary)__Message.Read("bytes", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
			ErrMsg = __Message.ReadAnsiString("ErrMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Three inputs and only the error string back, so whether the start is allowed is the
		/// boolean returned.
		/// </summary>
		public virtual bool CanStartApp (int gnid, string sourceID, string currentUserID, out string ErrMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "CanStartApp");
			__Message.WriteInt32("gnid", gnid);
			__Message.WriteAnsiString("sourceID", sourceID);
			__Message.WriteAnsiString("currentUserID", currentUserID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			ErrMsg = __Message.ReadAnsiString("ErrMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Five inputs written as one Int32 and four ANSI strings; "regectid" is the wire name and
		/// must stay spelled exactly as written.
		/// </summary>
		public virtual bool rejectDeleteStep (int gnid, string sourceID, string principalID, string regectid, string rejectRemind, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "rejectDeleteStep");
			__Message.WriteInt32("gnid", gnid);
			__Message.WriteAnsiString("sourceID", sourceID);
			__Message.WriteAnsiString("principalID", principalID);
			__Message.WriteAnsiString("regectid", regectid);
			__Message.WriteAnsiString("rejectRemind", rejectRemind);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// The error field here is all lowercase, "errmsg", and the HTML comes back as an ANSI
		/// string.
		/// </summary>
		public virtual bool GetWFChartHTMLByWFID (string wfid, out string htmlstr, out string errmsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetWFChartHTMLByWFID");
			__Message.WriteAnsiString("wfid", wfid);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			htmlstr = __Message.ReadAnsiString("htmlstr");
			errmsg = __Message.ReadAnsiString("errmsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Single wfid input; returns "dataXml" and "errMsg" in that order.
		/// </summary>
		public virtual bool GetWFPostionUser (string wfid, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetWFPostionUser");
			__Message.WriteAnsiString("wfid", wfid);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// Mixes encodings in one request: wfid as ANSI, argXml as UTF-8, then insetPostion as
		/// Int32, in that order.
		/// </summary>
		public virtual bool AddWFStep (string wfid, string argXml, int insetPostion, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "AddWFStep");
			__Message.WriteAnsiString("wfid", wfid);
			__Message.WriteUtf8String("argXml", argXml);
			__Message.WriteInt32("insetPostion", insetPostion);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// After Result come two ANSI strings, the step posts and the in-use posts, then the error
		/// string.
		/// </summary>
		public virtual bool GetWFMootNodePosts (string workFlowID, int flowStep, out string WFStepPost, out string WFUsingPost, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "GetWFMootNodePosts");
			__Message.WriteAnsiString("workFlowID", workFlowID);
			__Message.WriteInt32("flowStep", flowStep);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			WFStepPost = __Message.ReadAnsiString("WFStepPost");
			WFUsingPost = __Message.ReadAnsiString("WFUsingPost");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
		/// <summary>
		/// gnid is a string in this signature and goes out as ANSI, unlike the Int32 gnid in the
		/// other calls, so the server side must declare it as a string for this method.
		/// </summary>
		public virtual bool ModifyMootNodePostion (string workFlowID, int flowStep, string postionList, string postionNameList, string gnid, string sourceID, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowRem", __GetActiveInterfaceName(), "ModifyMootNodePostion");
			__Message.WriteAnsiString("workFlowID", workFlowID);
			__Message.WriteInt32("flowStep", flowStep);
			__Message.WriteAnsiString("postionList", postionList);
			__Message.WriteAnsiString("postionNameList", postionNameList);
			__Message.WriteAnsiString("gnid", gnid);
			__Message.WriteAnsiString("sourceID", sourceID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
		}
	}
}
