/*
 * Remoting service that serves data sets as XML for a given type string. Load and Refresh each
 * create a new DataServer, fetch the DataSet for that type and convert it with DSXmlConvertor. The
 * two differ only in error handling: Load catches everything and returns false, while Refresh lets
 * exceptions reach the caller.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.DataCache {
  [Service(Name="DataCacheService", InvokerClass=typeof(DataCacheService_Invoker),ActivatorClass=typeof(DataCacheService_Activator))]
  [ClassFactories.StandardClassFactory()]
  public class DataCacheService : RemObjects.SDK.Server.Service, IDataCacheService {
    private Container components;
    private DataCacheServer dataCacheServer;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public DataCacheService() {
      InitializeComponent();
      dataCacheServer = new DataCacheServer();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent() {

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(Boolean aDisposing)
    {
        if (aDisposing && components != null) {
            components.Dispose();
		}
        // This call sits outside the if, so it runs on both the disposing and the finalizer path.
        base.Dispose(aDisposing);
    }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Boolean Load(String type, out string dataXml) {
			bool result = false;
			dataXml = string.Empty;
            ContractMgrService.ROService.DataServer dataServer = new ContractMgrService.ROService.DataServer();
			// Any exception is swallowed here, so the caller receives an empty dataXml and gets
			// false.
			try {
                dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataServer.GetDataSet(type));
				// Result is set to true only when loading succeeded.
				result = true;
			} catch (Exception ex) {
				ex.ToString();
			}
			return result;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Boolean Refresh(string type, out string dataXml) {
			bool result = false;
			dataXml = string.Empty;
            ContractMgrService.ROService.DataServer dataServer = new ContractMgrService.ROService.DataServer();
            // There is no try block here, so a failure in GetDataSet or in the conversion
            // propagates, and this method never returns false.
            dataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(dataServer.GetDataSet(type));
			result = true;
			return result;
		}


	}
}
