/*
 * Connects RemObjects SDK messages to DataCacheService. Each Invoke_ method reads the ansi string
 * "type" from the request, casts the instance to IDataCacheService and calls the matching method.
 * It then opens a response under library "NewLibrary" and service "DataCacheService", writes the
 * boolean and dataXml, and finalizes the message. DataCacheService_Activator returns a new
 * DataCacheService each time CreateInstance is called.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

using System.Web;
using MinoLix.EMData;
using Mirono.DEO.Typed;
namespace MinoLix.DataCache {
    /// <summary>
    /// 数据缓存服务
    /// </summary>
    [InvokerAttribute()]
    public class DataCacheService_Invoker : Invoker {
        
        public DataCacheService_Invoker() {
        }
        
        public static void Invoke_Load(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            string type = __Message.ReadAnsiString("type");
            bool return_ = default(bool);
            string dataXml = default(string);
            // The cast throws InvalidCastException if the instance does not implement
            // IDataCacheService; no response is written in that case.
            return_ = ((IDataCacheService)(__Instance)).Load(type, out dataXml);
            // The response is opened only after the service call returns, so both values are
            // written into it, and FinalizeMessage comes last.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "DataCacheService", "Load");
            __Message.WriteBoolean("result", return_);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        public static void Invoke_Refresh(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
            string type = __Message.ReadAnsiString("type");
            bool Result = default(bool);
            string dataXml = default(string);
            Result = ((IDataCacheService)(__Instance)).Refresh(type, out dataXml);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "NewLibrary", "DataCacheService", "Refresh");
            // This response names the flag "Result", while Load writes "result", so a client must
            // read each name exactly as written here.
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }
    
    [ActivatorAttribute()]
    public class DataCacheService_Activator : ServiceActivator {
        
        public DataCacheService_Activator() {
        }
        
        public override IROService CreateInstance() {
            return new DataCacheService();
        }
    }
}
