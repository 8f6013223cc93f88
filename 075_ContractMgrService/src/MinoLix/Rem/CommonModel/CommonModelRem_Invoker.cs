/*
 * Dispatches remote calls for the CommonModelRem service through the RemObjects SDK. Each static
 * Invoke_ method reads named request values from the message and casts the service instance to
 * ICommonModelRem. It then calls the matching method and writes the bool result and the out
 * strings into the response. The activator supplies new CommonModelRem instances for these calls.
 * All request values are read before InitializeResponseMessage turns the same message object into
 * the reply.
 */
namespace MinoLix.Rem.CommonModel
{
    using System;
    using System.Runtime.CompilerServices;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using MinoLix.Util;

    /// <summary>
    /// Every field name read or written below must match, exactly as spelled, the names the client
    /// uses for the same call.
    /// </summary>
    [RemObjects.SDK.Server.Invoker()]
    public class CommonModelRem_Invoker : RemObjects.SDK.Server.Invoker
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CommonModelRem_Invoker() : 
                base()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetEmployeeInfoByPostID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Strings go both ways as ANSI strings, not wide strings.
            System.String PostID = __Message.ReadAnsiString("PostID");
            // The cast throws InvalidCastException if the instance does not implement
            // ICommonModelRem. If the service method throws, nothing below runs and no response is
            // built here.
            bool __Result = ((MinoLix.Rem.CommonModel.ICommonModelRem)(__Instance)).GetEmployeeInfoByPostID(PostID, out var outXml, out var ErrMsg);
            // The service and interface names passed here label the reply for the client; they
            // must name this call's service and method.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CommonModelRem", "CommonModelRem", "GetEmployeeInfoByPostID");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();
            // Every method here reports roDefault as its response option.
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetEmployeeInfoByXML(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Reads both condition strings in order, then returns three out strings, including the
            // view name chosen by the service.
            System.String SearchConditionXml = __Message.ReadAnsiString("SearchConditionXml");
            System.String OrderConditionXml = __Message.ReadAnsiString("OrderConditionXml");
            bool __Result = ((MinoLix.Rem.CommonModel.ICommonModelRem)(__Instance)).GetEmployeeInfoByXML(SearchConditionXml, OrderConditionXml, out var outXml, out var viewName, out var ErrMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CommonModelRem", "CommonModelRem", "GetEmployeeInfoByXML");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("viewName", viewName);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_NullDataSet(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // This input is spelled viewName, while GetDSFromBVFC below reads ViewName, so each
            // method's spelling must be kept.
            System.String viewName = __Message.ReadAnsiString("viewName");
            bool __Result = ((MinoLix.Rem.CommonModel.ICommonModelRem)(__Instance)).NullDataSet(viewName, out var outXml, out var ErrMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CommonModelRem", "CommonModelRem", "NullDataSet");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetAllEmployeeInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Takes no request values; only the result, outXml and ErrMsg are written.
            bool __Result = ((MinoLix.Rem.CommonModel.ICommonModelRem)(__Instance)).GetAllEmployeeInfo(out var outXml, out var ErrMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CommonModelRem", "CommonModelRem", "GetAllEmployeeInfo");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetDSFromBVFC(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            System.String ViewName = __Message.ReadAnsiString("ViewName");
            // Reads one field, ViewName, and returns the data as outXml plus an error text.
            bool __Result = ((MinoLix.Rem.CommonModel.ICommonModelRem)(__Instance)).GetDSFromBVFC(ViewName, out var outXml, out var ErrMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CommonModelRem", "CommonModelRem", "GetDSFromBVFC");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetDSFromDepartment(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The error output here is named errorInfo, not ErrMsg as in the methods above, and
            // the reply uses that name.
            bool __Result = ((MinoLix.Rem.CommonModel.ICommonModelRem)(__Instance)).GetDSFromDepartment(out var outXml, out var errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CommonModelRem", "CommonModelRem", "GetDSFromDepartment");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_SaveXmlConditionToDB(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            System.String xmlCondition = __Message.ReadAnsiString("xmlCondition");
            // Writes the returned identifier as a string field named GUID.
            bool __Result = ((MinoLix.Rem.CommonModel.ICommonModelRem)(__Instance)).SaveXmlConditionToDB(xmlCondition, out var GUID, out var errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CommonModelRem", "CommonModelRem", "SaveXmlConditionToDB");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("GUID", GUID);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetXmlCondition(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Reads a field named GUID, the same name SaveXmlConditionToDB writes in its reply.
            System.String GUID = __Message.ReadAnsiString("GUID");
            bool __Result = ((MinoLix.Rem.CommonModel.ICommonModelRem)(__Instance)).GetXmlCondition(GUID, out var xmlCondition, out var errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CommonModelRem", "CommonModelRem", "GetXmlCondition");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("xmlCondition", xmlCondition);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetDSByXmlCondition(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            System.String xmlCondition = __Message.ReadAnsiString("xmlCondition");
            // Takes a condition XML string in and returns the resulting data as outXml.
            bool __Result = ((MinoLix.Rem.CommonModel.ICommonModelRem)(__Instance)).GetDSByXmlCondition(xmlCondition, out var outXml, out var errorInfo);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CommonModelRem", "CommonModelRem", "GetDSByXmlCondition");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("outXml", outXml);
            __Message.WriteAnsiString("errorInfo", errorInfo);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke_GetSysModuleById(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The only integer input in this class: gnid is read with ReadInt32, so the client
            // must send it as a 32-bit integer.
            System.Int32 gnid = __Message.ReadInt32("gnid");
            bool __Result = ((MinoLix.Rem.CommonModel.ICommonModelRem)(__Instance)).GetSysModuleById(gnid, out var dataXml, out var errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CommonModelRem", "CommonModelRem", "GetSysModuleById");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// The activator is what the server uses to obtain a service object for the Invoke_ methods
    /// above.
    /// </summary>
    [RemObjects.SDK.ActivatorAttribute()]
    public class CommonModelRem_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CommonModelRem_Activator() : 
                base()
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance()
        {
            // Returns a new CommonModelRem on each call, so the instance holds no state from one
            // CreateInstance call to the next.
            return new CommonModelRem();
        }
    }
}
