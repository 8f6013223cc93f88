/*
 * Marks, through the Activator attribute, a ServiceActivator whose CreateInstance builds a new
 * DataVindicateLoaderService on every call and hands it back as IROService.
 */
namespace ContractMgrService.ROService {
	using System;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using RemObjects.SDK;
	using RemObjects.SDK.Server;


	[RemObjects.SDK.Activator]
	public class DataVindicateLoaderService_Activator : ServiceActivator {

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataVindicateLoaderService_Activator() {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IROService CreateInstance() {
			return new DataVindicateLoaderService();
		}
	}
}
