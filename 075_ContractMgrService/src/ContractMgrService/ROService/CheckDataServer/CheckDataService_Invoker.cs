/*
 * Handles server-side RemObjects SDK dispatch for CheckDataService. Each static Invoke_ method
 * reads the named request fields from the incoming message and calls the matching
 * ICheckDataService method on the service instance. It then turns the same message into the
 * response, carrying the boolean Result and the errMsg out value. The activator supplies that
 * instance by constructing a new CheckDataService each time CreateInstance is called.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.CheckDataServer
{
    /// <summary>
    /// Invoker class. This is the class that invokes operations
    /// against the service at runtime.
    /// </summary>
    [Invoker]
    public class CheckDataService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public CheckDataService_Invoker()
            : base()
        {
        }
  
        public static void Invoke_IsCheckDataModification(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // Field names and types here must match what the client writes for this call.
            int funId = __Message.ReadInt32("funId");
            string userCode = __Message.ReadAnsiString("userCode");
            string language = __Message.ReadAnsiString("language");
            string keyFieldValue = __Message.ReadAnsiString("keyFieldValue");
            string mode = __Message.ReadAnsiString("mode");
            string wfMode = __Message.ReadAnsiString("wfMode");
            // The cast requires the activator-created instance to implement ICheckDataService;
            // errMsg comes back through the out parameter and is sent even when Result is true.
            bool Result = ((ICheckDataService)__Instance).IsCheckDataModification(funId, userCode, language, keyFieldValue, mode, wfMode, out string errMsg);
            // Every request field has to be read before this call, because it reinitializes the
            // same message object as the response.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CheckDataService", "CheckDataService", "IsCheckDataModification");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }

        public static void Invoke_CanModifyData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string userId = __Message.ReadAnsiString("userId");
            string language = __Message.ReadAnsiString("language");
            string keyFieldVal = __Message.ReadAnsiString("keyFieldVal");
            // This operation takes four inputs: function id, user id, language and key value.
            bool Result = ((ICheckDataService)__Instance).CanModifyData(funId, userId, language, keyFieldVal, out string errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CheckDataService", "CheckDataService", "CanModifyData");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }

        public static void Invoke_IsApproveModifyData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string keyVal = __Message.ReadAnsiString("keyVal");
            string userId = __Message.ReadAnsiString("userId");
            // The service receives the key value before the user id, the same order in which they
            // are read.
            bool Result = ((ICheckDataService)__Instance).IsApproveModifyData(funId, keyVal, userId, out string errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CheckDataService", "CheckDataService", "IsApproveModifyData");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
    }

    /// <summary>
    /// Service Activator class. use this class to perform initialization or
    /// cleanup procedures for the service.
    /// </summary>
    [Activator]
    public class CheckDataService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public CheckDataService_Activator()
            : base()
        { 
        }
        
        /// <summary>
        /// Each call creates its own CheckDataService object, so activations do not share an
        /// instance through this method.
        /// </summary>
        public override IROService CreateInstance()
        {
            var __Instance = new CheckDataService();
            return __Instance;
        }
    }
}
