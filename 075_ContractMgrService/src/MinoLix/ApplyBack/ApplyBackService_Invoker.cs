/*
 * Turns incoming RemObjects SDK messages into calls on IApplyBackService and writes the results
 * back into the same message object. Each static Invoke_ method reads the named request
 * parameters, casts the service instance to the interface and calls the matching method. It then
 * initialises the response, writes Result followed by each out value, and finalises the message.
 * The activator builds a new ApplyBackService each time the framework asks for an instance, and
 * that service passes each call to its ApplyBackBL.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;

namespace MinoLix.ApplyBack
{
    /// <summary>
    /// The attribute marks this class as an invoker; the Service attribute on ApplyBackService
    /// names it as that service's InvokerClass.
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute]
    public class ApplyBackService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public ApplyBackService_Invoker()
        {
        }

        public static void Invoke_InsertApplyBack(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The name given to each Read call is the parameter name in the request and must match
            // what the client sends.
            string xml = __Message.ReadAnsiString("xml");
            string errMsg;
            bool Result = ((IApplyBackService)__Instance).InsertApplyBack(xml, out errMsg);
            // The response is started only after the call returns, on the same message object.
            // Result and then errMsg are written before FinalizeMessage closes it, and the client
            // reads them by those names.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ApplyBackService", "ApplyBackService", "InsertApplyBack");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            // roDefault leaves the framework's standard response handling in place.
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        public static void Invoke_InsertApplyBackMindContent(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            string xml = __Message.ReadAnsiString("xml");
            string errMsg;
            bool Result = ((IApplyBackService)__Instance).InsertApplyBackMindContent(xml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ApplyBackService", "ApplyBackService", "InsertApplyBackMindContent");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        public static void Invoke_GetSelType(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // field and table are read in signature order; after the call, both out strings follow
            // Result in the response.
            string field = __Message.ReadAnsiString("field");
            string table = __Message.ReadAnsiString("table");
            string dataXml;
            string errMsg;
            bool Result = ((IApplyBackService)__Instance).GetSelType(field, table, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ApplyBackService", "ApplyBackService", "GetSelType");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        public static void Invoke_DeleteApplyBack(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Gnid is the only integer here, and the four string identifiers around it are read as
            // ANSI strings in the order of the interface signature.
            string applyBackID = __Message.ReadAnsiString("applyBackID");
            string sourceID = __Message.ReadAnsiString("sourceID");
            int Gnid = __Message.ReadInt32("Gnid");
            string ReminderID = __Message.ReadAnsiString("ReminderID");
            string ApproveID = __Message.ReadAnsiString("ApproveID");
            string errMsg;
            bool Result = ((IApplyBackService)__Instance).DeleteApplyBack(applyBackID, sourceID, Gnid, ReminderID, ApproveID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ApplyBackService", "ApplyBackService", "DeleteApplyBack");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        public static void Invoke_GetApplyBackInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            string ManID = __Message.ReadAnsiString("ManID");
            int gnid = __Message.ReadInt32("gnid");
            string sourceID = __Message.ReadAnsiString("sourceID");
            string dataXml;
            // Besides errMsg, three out values come back: dataXml as a string and FKNum and
            // FKRowIndex as 32-bit integers, written in signature order.
            int FKNum;
            int FKRowIndex;
            string errMsg;
            bool Result = ((IApplyBackService)__Instance).GetApplyBackInfo(ManID, gnid, sourceID, out dataXml, out FKNum, out FKRowIndex, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ApplyBackService", "ApplyBackService", "GetApplyBackInfo");
            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteInt32("FKNum", FKNum);
            __Message.WriteInt32("FKRowIndex", FKRowIndex);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        public static void Invoke_GetImageField(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The disposer is sized for the single Binary returned, so the image stream is
            // released once the response has been written.
            RemObjects.SDK.ObjectDisposer __ObjectDisposer = new RemObjects.SDK.ObjectDisposer(1);
            try
            {
                string guid = __Message.ReadAnsiString("guid");
                Binary imageField;
                string errMsg;
                bool Result = ((IApplyBackService)__Instance).GetImageField(guid, out imageField, out errMsg);
                // The stream is registered before any writing, so the finally block disposes it
                // even if a later write throws.
                __ObjectDisposer.Add(imageField);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "ApplyBackService", "ApplyBackService", "GetImageField");
                __Message.WriteBoolean("Result", Result);
                // The Binary is written through the general Write call, with its type and the
                // default streaming format.
                __Message.Write("imageField", imageField, typeof(Binary), RemObjects.SDK.StreamingFormat.Default);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally
            {
                // Runs even when the call or a write throws, disposing whatever has been added so
                // far.
                __ObjectDisposer.Dispose();
            }
        }
    }

    [RemObjects.SDK.ActivatorAttribute]
    public class ApplyBackService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public ApplyBackService_Activator()
        {
        }

        /// <summary>
        /// Each requested instance is a new ApplyBackService with its own ApplyBackBL; whether
        /// instances are reused across calls depends on the class factory, not on this method.
        /// </summary>
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new ApplyBackService();
        }
    }
}
