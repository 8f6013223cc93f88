/*
 * Bridges the RemObjects SDK message layer and ILogManagerRem for the log manager service. Each
 * static Invoke_ method reads its named inputs from the incoming message, casts the service
 * instance to ILogManagerRem, and calls the matching method. It then turns the same message into a
 * response, writes Result followed by any out values, and finalizes it. The activator supplies a
 * new LogManagerRem object on each CreateInstance call.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.SystemTools
{
    /// <summary>
    /// 日志管理服务的调用器
    /// </summary>
    [InvokerAttribute]
    public class LogManagerRem_Invoker : Invoker
    {
        /// <summary>
        /// Inputs are read by name as ANSI strings, so "searchType" and "searchWay" must match the
        /// names the client writes.
        /// </summary>
        public static void Invoke_GetLogByCategory(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string searchType = __Message.ReadAnsiString("searchType");
            string searchWay = __Message.ReadAnsiString("searchWay");
            bool result;
            string outXml;
            string errMsg;
            // The cast throws InvalidCastException if the instance passed in does not implement
            // ILogManagerRem.
            result = ((ILogManagerRem)__Instance).GetLogByCategory(searchType, searchWay, out outXml, out errMsg);
            // All reads happen before this call because the same message object is then
            // reinitialized as the response for library "LogManager", service "LogManagerRem" and
            // this method name.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "LogManager", "LogManagerRem", "GetLogByCategory");
            // Result is written first, then the out parameters in declaration order, each under
            // the name the client reads it back by.
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetLogByPeriod(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string searchType = __Message.ReadAnsiString("searchType");
            // The dates are read as DateTime values; nothing here checks that startDate is not
            // after endDate.
            DateTime startDate = __Message.ReadDateTime("startDate");
            DateTime endDate = __Message.ReadDateTime("endDate");
            bool result;
            string outXml;
            string errMsg;
            result = ((ILogManagerRem)__Instance).GetLogByPeriod(searchType, startDate, endDate, out outXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "LogManager", "LogManagerRem", "GetLogByPeriod");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetLogSchema(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string searchType = __Message.ReadAnsiString("searchType");
            bool result;
            string outXml;
            string errMsg;
            result = ((ILogManagerRem)__Instance).GetLogSchema(searchType, out outXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "LogManager", "LogManagerRem", "GetLogSchema");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_DeleteSingleLog(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string deleteType = __Message.ReadAnsiString("deleteType");
            // The log ID travels as an ANSI string and is passed on as text, not converted to a
            // number.
            string ID = __Message.ReadAnsiString("ID");
            bool result;
            string errMsg;
            result = ((ILogManagerRem)__Instance).DeleteSingleLog(deleteType, ID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "LogManager", "LogManagerRem", "DeleteSingleLog");
            __Message.WriteBoolean("Result", result);
            // Delete calls have no outXml, so only Result and errMsg are written back.
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_DeleteSearchLog(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string deleteType = __Message.ReadAnsiString("deleteType");
            // deleteCondition is read as free text and passed on unchanged to DeleteSearchLog.
            string deleteCondition = __Message.ReadAnsiString("deleteCondition");
            bool result;
            string errMsg;
            result = ((ILogManagerRem)__Instance).DeleteSearchLog(deleteType, deleteCondition, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "LogManager", "LogManagerRem", "DeleteSearchLog");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_DeleteLogByPeriod(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string deleteType = __Message.ReadAnsiString("deleteType");
            DateTime startDate = __Message.ReadDateTime("startDate");
            DateTime endDate = __Message.ReadDateTime("endDate");
            bool result;
            string errMsg;
            result = ((ILogManagerRem)__Instance).DeleteLogByPeriod(deleteType, startDate, endDate, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "LogManager", "LogManagerRem", "DeleteLogByPeriod");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// 日志管理服务的激活器
    /// </summary>
    [ActivatorAttribute]
    public class LogManagerRem_Activator : ServiceActivator
    {
        public override IROService CreateInstance()
        {
            // Each call returns a fresh service object, so LogManagerRem state, including its
            // LogManager, is not shared between activations.
            return new LogManagerRem();
        }
    }
}
