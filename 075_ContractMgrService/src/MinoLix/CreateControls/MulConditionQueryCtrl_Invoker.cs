/*
 * Server-side dispatcher for CreateControl. It reads the five request fields by name from the
 * incoming message, calls the service instance through IMulConditionQueryCtrl, and writes the
 * result and the three out values into a response built on the same message.
 */
using System;

using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.CreateControls
{
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class MulConditionQueryCtrl_Invoker : RemObjects.SDK.Server.Invoker
    {
        public static void Invoke_CreateControl(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out  RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Reads are by field name, so they must match what the client proxy writes.
            int EMGNID = __Message.ReadInt32("EMGNID");
            System.String language = __Message.ReadAnsiString("language");
            System.String userCode = __Message.ReadAnsiString("userCode");
            int currentPage = __Message.ReadInt32("currentPage");
            int colCount = __Message.ReadInt32("colCount");
            System.Boolean __RESULT;
            System.String controlXml;
            int rowCount;
            System.String errorMsg;
            // The cast throws InvalidCastException if __Instance does not implement
            // IMulConditionQueryCtrl.
            __RESULT = ((MinoLix.CreateControls.IMulConditionQueryCtrl)__Instance).CreateControl(EMGNID, language, userCode, currentPage, colCount, out controlXml, out rowCount, out errorMsg);
            // The response reuses __Message, so every request field has to be read before this
            // call.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "MulConditionQueryCtrl", "MulConditionQueryCtrl", "CreateControl");
            __Message.WriteBoolean("result", __RESULT);
            __Message.WriteAnsiString("controlXml",  controlXml);
            __Message.WriteInt32("rowCount",  rowCount);
            __Message.WriteAnsiString("errorMsg",  errorMsg);
            __Message.FinalizeMessage();
            // Assigned last; no response options are set if CreateControl throws.
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }
}
