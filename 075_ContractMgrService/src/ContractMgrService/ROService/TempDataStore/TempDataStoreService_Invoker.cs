/*
 * Serves remote calls for the temporary data store. Each static Invoke method reads the named
 * request arguments from the message and casts the service instance to ITempDataStoreService. It
 * calls the matching method, then turns the same message into the response by writing the boolean
 * result and the out strings before finalizing it. The activator supplies the TempDataStoreService
 * instances these methods run against.
 */
using System;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.TempDataStore
{
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class TempDataStoreService_Invoker : RemObjects.SDK.Server.Invoker
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TempDataStoreService_Invoker()
            : base()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_LoadDataSet(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Arguments are read by name, so "key" must match the name the client writes for this
            // operation.
            System.String strKey = __Message.ReadAnsiString("key");
            System.Boolean __vReturnValue;
            System.String dataXml;
            System.String errorMsg;
            // The cast throws InvalidCastException if the instance does not implement
            // ITempDataStoreService; dataXml and errorMsg are always assigned by the call because
            // they are out parameters.
            __vReturnValue = ((ITempDataStoreService)(__Instance)).LoadDataSet(strKey, out dataXml, out errorMsg);
            // All request arguments are read before this point, because the same message object is
            // reinitialized here as the response.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "TempDataStoreService", "TempDataStoreService", "LoadDataSet");
            __Message.WriteBoolean("result", __vReturnValue);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errorMsg", errorMsg);
            // The response is finalized only after the result and both out strings have been
            // written.
            __Message.FinalizeMessage();
            // The zero value of ResponseOptions is returned, with no flags combined into it.
            __oResponseOptions = ((RemObjects.SDK.Server.ResponseOptions)(0));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_SaveDataSet(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            System.String strKey = __Message.ReadAnsiString("key");
            // SaveDataSet needs two inputs, the key and the XML payload, and returns only an error
            // string besides the flag.
            System.String dataXml = __Message.ReadAnsiString("dataXml");
            System.Boolean __vReturnValue;
            System.String errorMsg;
            __vReturnValue = ((ITempDataStoreService)(__Instance)).SaveDataSet(strKey, dataXml, out errorMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "TempDataStoreService", "TempDataStoreService", "SaveDataSet");
            __Message.WriteBoolean("result", __vReturnValue);
            __Message.WriteAnsiString("errorMsg", errorMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ((RemObjects.SDK.Server.ResponseOptions)(0));
        }
    }

    [RemObjects.SDK.ActivatorAttribute()]
    public class TempDataStoreService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TempDataStoreService_Activator()
            : base()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance()
        {
            // Each call creates a new service instance, so no state carries over between calls
            // through the activator.
            return new TempDataStoreService();
        }
    }
}
