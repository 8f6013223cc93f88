/*
 * Handles GetAssistanceData calls for the RemObjects SDK server. It reads GNID, SourceID and
 * userID from the request by name, then calls the service through IApproveRecordService.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.WorkFlow {
	[Invoker]
	public class ApproveRecordService_Invoker : Invoker {
		public ApproveRecordService_Invoker() {
		}

		public static void Invoke_GetAssistanceData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int GNID = __Message.ReadInt32("GNID");
			string sourceID = __Message.ReadAnsiString("SourceID");
			string userID = __Message.ReadAnsiString("userID");
			string dataXml;
			string errMsg;
			bool result = ((IApproveRecordService)__Instance).GetAssistanceData(GNID, sourceID, userID, out dataXml, out errMsg);
			// The response must be initialized before anything is written. It then carries Result,
			// dataXml and errMsg, and is finalized.
			__Message.InitializeResponseMessage(__ServerChannelInfo, "WorkFlowRem", "ApproveRecordService", "GetAssistanceData");
			__Message.WriteBoolean("Result", result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}
	}
}
