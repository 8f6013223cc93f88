/*
 * Returns a new WorkFlowRemAssistant every time the RemObjects SDK server asks this activator for
 * a service instance.
 */
using System;
using System.Windows.Forms;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.WorkFlow {
	[RemObjects.SDK.Activator]
	public class WorkFlowRemAssistant_Activator : ServiceActivator {
		public WorkFlowRemAssistant_Activator() {
		}
		
		public override IROService CreateInstance() {
			return new WorkFlowRemAssistant();
		}
	}
}
