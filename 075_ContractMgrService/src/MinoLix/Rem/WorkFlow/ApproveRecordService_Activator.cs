/*
 * Creates a new ApproveRecordService every time the RemObjects SDK server asks this activator for
 * an instance.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.WorkFlow {
	[RemObjects.SDK.Activator]
	public class ApproveRecordService_Activator : ServiceActivator {
		public ApproveRecordService_Activator() {
		}

		public override IROService CreateInstance() {
			return new ApproveRecordService();
		}
	}
}
