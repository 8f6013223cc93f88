/*
 * Server-side dispatch for EmpRemService. Each static Invoke_ method reads its named request
 * parameters into locals and calls the matching IEmpRemService method on the given instance. It
 * then reinitializes the same message as the response for EmpService, EmpRemService and that
 * method, writes Result and the out values, finalizes, and reports no special response options.
 * All inputs are read before the response is initialized, because request and response share one
 * message object.
 */
using RemObjects.SDK.Server;
using MinoLix.Rem.Employee;
using RemObjects.SDK;

namespace MinoLix.Rem.Employee
{
    [Invoker()]
    public class EmpRemService_Invoker : Invoker
    {
        public static void Invoke_GetEmpInfoByPostID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string __Local_userID;
            __Local_userID = __Message.ReadAnsiString("userID");

            string __Local_postID;
            __Local_postID = __Message.ReadAnsiString("postID");

            bool __Local_Result__;
            string __Local_empInfo;
            string __Local_errorInfo;
            // The explicit cast throws InvalidCastException if the supplied instance does not
            // implement IEmpRemService.
            __Local_Result__ = ((IEmpRemService)__Instance).GetEmpInfoByPostID(__Local_userID, __Local_postID, out __Local_empInfo, out __Local_errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "EmpService", "EmpRemService", "GetEmpInfoByPostID");
            __Message.WriteBoolean("Result", __Local_Result__);
            __Message.WriteAnsiString("empInfo", __Local_empInfo);
            __Message.WriteAnsiString("errorInfo", __Local_errorInfo);

            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;

        }

        /// <summary>
        /// This call takes no request parameters, so it goes straight to the service call.
        /// </summary>
        public static void Invoke_GetEmpViewSchema(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            bool __Local_Result__;
            string __Local_empViewSchema;
            string __Local_errorInfo;
            __Local_Result__ = ((IEmpRemService)__Instance).GetEmpViewSchema(out __Local_empViewSchema, out __Local_errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "EmpService", "EmpRemService", "GetEmpViewSchema");
            __Message.WriteBoolean("Result", __Local_Result__);
            __Message.WriteAnsiString("empViewSchema", __Local_empViewSchema);
            __Message.WriteAnsiString("errorInfo", __Local_errorInfo);

            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;

        }
        public static void Invoke_GetApproveTimeLimit(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string __Local_userIDList;
            // The whole list arrives as one string and is passed on unparsed.
            __Local_userIDList = __Message.ReadAnsiString("userIDList");

            bool __Local_Result__;
            string __Local_dataXml;
            string __Local_errMsg;
            __Local_Result__ = ((IEmpRemService)__Instance).GetApproveTimeLimit(__Local_userIDList, out __Local_dataXml, out __Local_errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "EmpService", "EmpRemService", "GetApproveTimeLimit");
            __Message.WriteBoolean("Result", __Local_Result__);
            __Message.WriteAnsiString("dataXml", __Local_dataXml);
            __Message.WriteAnsiString("errMsg", __Local_errMsg);

            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }

        public static void Invoke_GetEmpByPostionID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // Unlike the other invokers, this one wraps its work in an ObjectDisposer, so the
            // cleanup in finally runs even when the call or the response writing throws.
            ObjectDisposer __objDisposer = new ObjectDisposer(1);
            try
            {
                string __Local_PostIDList;
                __Local_PostIDList = __Message.ReadAnsiString("PostIDList");

                bool __Local_Result__;
                string __Local_dataXml;
                string __Local_errMsg;
                __Local_Result__ = ((IEmpRemService)__Instance).GetEmpByPostionID(__Local_PostIDList, out __Local_dataXml, out __Local_errMsg);
                // dataXml is registered for disposal right after the call, before building the
                // response can fail.
                __objDisposer.Add(__Local_dataXml);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "EmpService", "EmpRemService", "GetEmpByPostionID");
                __Message.WriteBoolean("Result", __Local_Result__);
                // dataXml goes out as UTF-8 here, while every other string these invokers write is
                // ANSI.
                __Message.WriteUtf8String("dataXml", __Local_dataXml);
                __Message.WriteAnsiString("errMsg", __Local_errMsg);

                __Message.FinalizeMessage();
                __oResponseOptions = ResponseOptions.None;
            }
            finally
            {
                __objDisposer.Dispose();
            }
        }

    }
}
