/*
 * Server-side glue for MulQueryFieldConfigService. For each remote method the invoker reads the
 * inputs from the request message by name, casts the service instance to
 * IMulQueryFieldConfigService and calls it. It then rewrites the same message as the response,
 * with Result followed by the out values. The activator is how the SDK gets a new
 * MulQueryFieldConfigService to run these calls against.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer
{
    [RemObjects.SDK.Server.Invoker()]
    public class MulQueryFieldConfigService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public MulQueryFieldConfigService_Invoker() : base()
        {
        }

        public static void Invoke_Update(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // Inputs are read in the order valuesList, funId, userID, which must match the order
            // the client proxy writes them.
            String valuesList = __Message.ReadAnsiString("valuesList");
            Int32 funId = __Message.ReadInt32("funId");
            String userID = __Message.ReadAnsiString("userID");
            // errMsg is declared without a value because the service fills it as an out argument
            // before it is written to the reply.
            String errMsg;
            Boolean Result = ((IMulQueryFieldConfigService)__Instance).Update(valuesList, funId, userID, out errMsg);
            // The same message object that carried the request is turned into the response, so all
            // inputs must be read before this line.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "MulQueryFieldConfigService", "MulQueryFieldConfigService", "Update");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetSchema(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            String tableName = __Message.ReadAnsiString("tableName");
            String dataXml;
            String errMsg;
            // tableName is the only input; dataXml and errMsg start unassigned and are set by
            // GetSchema before being written back.
            Boolean Result = ((IMulQueryFieldConfigService)__Instance).GetSchema(tableName, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "MulQueryFieldConfigService", "MulQueryFieldConfigService", "GetSchema");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetConfig(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            Int32 funId = __Message.ReadInt32("funId");
            String userID = __Message.ReadAnsiString("userID");
            String dataXml;
            String errMsg;
            Boolean Result = ((IMulQueryFieldConfigService)__Instance).GetConfig(funId, userID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "MulQueryFieldConfigService", "MulQueryFieldConfigService", "GetConfig");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    [RemObjects.SDK.Activator()]
    public class MulQueryFieldConfigService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public MulQueryFieldConfigService_Activator() : base()
        {
        }

        /// <summary>
        /// Builds a new MulQueryFieldConfigService each time the SDK asks this activator for an
        /// instance.
        /// </summary>
        public override IROService CreateInstance()
        {
            return new MulQueryFieldConfigService();
        }
    }
}
