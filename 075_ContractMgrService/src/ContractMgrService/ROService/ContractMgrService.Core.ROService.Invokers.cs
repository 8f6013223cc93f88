/*
 * Unpacks remote calls to DataVindicateLoaderService. Each static Invoke_ method reads the
 * request's parameters from the incoming IMessage by name, casts the service object to
 * IDataVindicateLoaderService and calls the method of the same name. It then rebuilds the same
 * message as the reply: a boolean named Result plus the method's out and ref values, closed with
 * FinalizeMessage and reported with ResponseOptions.None. The steps run in a fixed order: read
 * every input, call the service, InitializeResponseMessage, write the outputs, finalize. The
 * methods share no state; everything they touch arrives through their arguments.
 */
namespace ContractMgrService.ROService {
	using System;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using RemObjects.SDK;
	using RemObjects.SDK.Server;


	/// <summary>
	/// Has no fields, so an instance holds nothing; all work is in the static Invoke_ methods, each
	/// named after the service method it calls and each with the same signature.
	/// </summary>
	[Invoker]
	public class DataVindicateLoaderService_Invoker : Invoker {


		/// <summary>
		/// The constructor does nothing. NoInlining, as on every member in this class, stops the
		/// JIT from inlining the method into its callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataVindicateLoaderService_Invoker() {
		}

		/// <summary>
		/// Reads funId as a 32-bit integer and userID as an ANSI string, then returns Result with
		/// dataXml and errMsg. The strings given to Read and Write are the names the values travel
		/// under, so they must match what the caller writes and reads, whatever the local variable
		/// is called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetDetailField(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			// Every request value is read before InitializeResponseMessage below, because from
			// that call on the same __Message object is being built into the reply.
			int funId = __Message.ReadInt32("funId");
			String userID = __Message.ReadAnsiString("userID");
			// The cast throws InvalidCastException if __Instance does not implement
			// IDataVindicateLoaderService; that exception, or one thrown by the service method,
			// leaves this method before any reply is written.
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetDetailField(funId, userID, out String dataXml, out String errMsg);
			// The last argument is the operation name and must name the method being invoked; a
			// copied block has to change it, as each Invoke_ method below does for its own
			// operation.
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetDetailField");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			// Closes the reply after the last write, so any added output value has to be written
			// above this line.
			__Message.FinalizeMessage();
			// C# requires the out parameter to be set before a normal return; None is passed here,
			// as in every method of this class.
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Same shape as Invoke_GetDetailField, but the string input is named srcID; dataXml and
		/// errMsg come back beside Result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetShareEmployeeID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			String srcID = __Message.ReadAnsiString("srcID");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetShareEmployeeID(funId, srcID, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetShareEmployeeID");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Reads three inputs, funId, sortID and stortName, and passes them to the service in that
		/// order. The wire name is stortName exactly as spelled, so changing that string alone
		/// would stop it matching what the caller writes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetSuperiorID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			String sortID = __Message.ReadAnsiString("sortID");
			String stortName = __Message.ReadAnsiString("stortName");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetSuperiorID(funId, sortID, stortName, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetSuperiorID");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Unlike the dataXml operations, the result string here travels under the name data, so
		/// the caller has to read it by that name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetSumNote(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			String keyValue = __Message.ReadAnsiString("keyValue");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetSumNote(funId, keyValue, out String data, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetSumNote");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("data", data);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Takes funId and a language string, hands both to the service unchanged, and returns the
		/// result under the name data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetTableSheetCaption(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			String language = __Message.ReadAnsiString("language");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetTableSheetCaption(funId, language, out String data, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetTableSheetCaption");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("data", data);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Takes only userID, with no funId, and returns data and errMsg beside Result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetDeptInfo(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			String userID = __Message.ReadAnsiString("userID");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetDeptInfo(userID, out String data, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetDeptInfo");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("data", data);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Keyed by contractID alone; the service's result comes back under the name data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetContractAndArrangeMoney(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			String contractID = __Message.ReadAnsiString("contractID");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetContractAndArrangeMoney(contractID, out String data, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetContractAndArrangeMoney");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("data", data);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Reads contractID and then arrangeID, in the same order the service method takes them,
		/// and returns data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetContractAboutMoney(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			String contractID = __Message.ReadAnsiString("contractID");
			String arrangeID = __Message.ReadAnsiString("arrangeID");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetContractAboutMoney(contractID, arrangeID, out String data, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetContractAboutMoney");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("data", data);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Returns its result under the name draftName rather than data or dataXml; the second
		/// input is read under the upper-case name GUID.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetContractDraftFileName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			String draftID = __Message.ReadAnsiString("draftID");
			String GUID = __Message.ReadAnsiString("GUID");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetContractDraftFileName(draftID, GUID, out String draftName, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetContractDraftFileName");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("draftName", draftName);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Returns no payload, only Result and errMsg. It reads funCode, srcID, appID and userCode;
		/// Invoke_UnLockData reads the same values except appID.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_LockData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funCode = __Message.ReadInt32("funCode");
			String srcID = __Message.ReadAnsiString("srcID");
			String appID = __Message.ReadAnsiString("appID");
			String userCode = __Message.ReadAnsiString("userCode");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).LockData(funCode, srcID, appID, userCode, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "LockData");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Reads funCode, srcID and userCode, with no appID, and returns only Result and errMsg.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_UnLockData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funCode = __Message.ReadInt32("funCode");
			String srcID = __Message.ReadAnsiString("srcID");
			String userCode = __Message.ReadAnsiString("userCode");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).UnLockData(funCode, srcID, userCode, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "UnLockData");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Both inputs, GNID and userID, are strings; the result travels under the name
		/// defaultValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_ManageDefaultValue(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			String GNID = __Message.ReadAnsiString("GNID");
			String userID = __Message.ReadAnsiString("userID");
			// The out value defaultValue is written back even when Result is false, since the
			// writes below do not depend on Result.
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).ManageDefaultValue(GNID, userID, out String defaultValue, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "ManageDefaultValue");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("defaultValue", defaultValue);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Needs only funId and returns dataXml; nothing else is read from the request.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetDetailGridUIControls(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetDetailGridUIControls(funId, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetDetailGridUIControls");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Takes funId and language, in that order, and returns dataXml.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetDetailFieldNameAndLanguage(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			String language = __Message.ReadAnsiString("language");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetDetailFieldNameAndLanguage(funId, language, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetDetailFieldNameAndLanguage");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Takes a detailTableName string instead of funId and returns dataXml.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetModuleDetailConfigFieldName(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			String detailTableName = __Message.ReadAnsiString("detailTableName");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetModuleDetailConfigFieldName(detailTableName, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetModuleDetailConfigFieldName");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Takes funId and keyValue and returns dataXml beside Result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetModuleDetailConfig(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			String keyValue = __Message.ReadAnsiString("keyValue");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetModuleDetailConfig(funId, keyValue, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetModuleDetailConfig");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Reads funId, fieldName and fieldVal, in that order, and passes all three straight to the
		/// service, returning dataXml.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetRelateConfigData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			String fieldName = __Message.ReadAnsiString("fieldName");
			String fieldVal = __Message.ReadAnsiString("fieldVal");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetRelateConfigData(funId, fieldName, fieldVal, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetRelateConfigData");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// The wire name here is contractId, spelled differently from contractID in the money
		/// operations above; each string has to stay as written to match its own caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_UpdateContractCompleteFlag(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			String contractId = __Message.ReadAnsiString("contractId");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).UpdateContractCompleteFlag(contractId, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "UpdateContractCompleteFlag");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Reads funId, keyFieldVal and ImgFieldName and returns no payload, only Result and
		/// errMsg.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_ClearImageField(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			String keyFieldVal = __Message.ReadAnsiString("keyFieldVal");
			String ImgFieldName = __Message.ReadAnsiString("ImgFieldName");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).ClearImageField(funId, keyFieldVal, ImgFieldName, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "ClearImageField");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Takes funId only and returns dataXml.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetEMModuleWordTemplateConfigData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetEMModuleWordTemplateConfigData(funId, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetEMModuleWordTemplateConfigData");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Takes funId only and returns dataXml, like Invoke_GetEMModuleWordTemplateConfigData but
		/// calling a different service method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetEMModuleHTMLTemplateConfigData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetEMModuleHTMLTemplateConfigData(funId, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetEMModuleHTMLTemplateConfigData");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Takes funId only and returns dataXml; it is the third funId-only config read in this
		/// class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetEMModuleBadgeConfigData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetEMModuleBadgeConfigData(funId, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetEMModuleBadgeConfigData");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// Takes funId and keyFieldVal and returns dataXml beside Result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetSQHQData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int funId = __Message.ReadInt32("funId");
			String keyFieldVal = __Message.ReadAnsiString("keyFieldVal");
			bool __loc1 = ((IDataVindicateLoaderService)__Instance).GetSQHQData(funId, keyFieldVal, out String dataXml, out String errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "GetSQHQData");
			__Message.WriteBoolean("Result", __loc1);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		/// <summary>
		/// The only operation here with a ref parameter and UTF-8 text: DestdataXml is read, passed
		/// by reference, and written back under the same name, so the reply carries whatever the
		/// service leaves in it, changed or not.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_UpdateExendFieldValue(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			// ObjectDisposer is sized for the two Add calls below, and its Dispose runs when the
			// using block ends, both on a normal return and when the service throws.
			using (var __Disposables = new ObjectDisposer(2)) {
				int funId = __Message.ReadInt32("funId");
				String DestdataXml = __Message.ReadUtf8String("DestdataXml");
				// Added before the call, so the value read from the request is held by the
				// disposer even if the service method throws.
				__Disposables.Add(DestdataXml);
				bool __loc1 = ((IDataVindicateLoaderService)__Instance).UpdateExendFieldValue(funId, ref DestdataXml, out String errMsg);
				// Added again after the call because, as a ref argument, DestdataXml may now refer
				// to a different string from the one read.
				__Disposables.Add(DestdataXml);
				__Message.InitializeResponseMessage(__ServerChannelInfo, "DataVindicateLoaderService", "DataVindicateLoaderService", "UpdateExendFieldValue");
				__Message.WriteBoolean("Result", __loc1);
				// Written with WriteUtf8String to match how it was read, while errMsg stays ANSI
				// like every other string written in this class.
				__Message.WriteUtf8String("DestdataXml", DestdataXml);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				__oResponseOptions = ResponseOptions.None;
			}
		}
	}

}
