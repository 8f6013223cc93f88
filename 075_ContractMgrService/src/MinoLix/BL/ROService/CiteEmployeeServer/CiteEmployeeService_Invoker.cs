/*
 * Connects RemObjects SDK messages to CiteEmployeeService. For each call the invoker reads any
 * inputs from the request message by name and casts the service instance to ICiteEmployeeService
 * to call the method. It then reuses the same message object for the response, in order:
 * InitializeResponseMessage, then Result, dataXml and errMsg, then FinalizeMessage. The activator
 * builds a new CiteEmployeeService whenever the class factory needs an instance.
 */
using System;
using MinoLix.DA.ROService.CiteEmployee;
using MinoLix.Common.EmException;
using MinoLix.Util.Xml;

namespace MinoLix.BL.ROService.CiteEmployeeServer
{
    [RemObjects.SDK.Server.Invoker()]
    public class CiteEmployeeService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public static void Invoke_GetDepartment(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            Boolean __Result;
            String dataXml;
            String errMsg;
            // The manager turns exceptions into errMsg, so a failure normally reaches the client
            // as Result false rather than as an exception.
            __Result = ((ICiteEmployeeService)(__Instance)).GetDepartment(out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CiteEmployeeService", "CiteEmployeeService", "GetDepartment");
            __Message.WriteBoolean("Result", __Result);
            // Written as ANSI strings under the names the client reads; names, types and order
            // here must match the service interface definition.
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            // Default options: no special response handling is requested.
            __oResponseOptions = default(RemObjects.SDK.Server.ResponseOptions);
        }

        public static void Invoke_GetAblePost(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            Boolean __Result;
            String dataXml;
            String errMsg;
            __Result = ((ICiteEmployeeService)(__Instance)).GetAblePost(out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "CiteEmployeeService", "CiteEmployeeService", "GetAblePost");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = default(RemObjects.SDK.Server.ResponseOptions);
        }
        
        public static void Invoke_GetCitedEmployeeInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Inputs are read before InitializeResponseMessage turns the same message into the
            // response.
            String outFieldList = __Message.ReadAnsiString("outFieldList");
            String conditionXml = __Message.ReadAnsiString("conditionXml");
            Boolean __Result;
            String dataXml;
            String errMsg;
			__Result = ((ICiteEmployeeService)(__Instance)).GetCitedEmployeeInfo(outFieldList, conditionXml, out dataXml, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "CiteEmployeeService", "CiteEmployeeService", "GetCitedEmployeeInfo");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = default(RemObjects.SDK.Server.ResponseOptions);
        }
    }

    [RemObjects.SDK.ActivatorAttribute()]
    public class CiteEmployeeService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        /// <summary>
        /// Each call returns a fresh service, and with it a new CiteEmployeeManager.
        /// </summary>
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new CiteEmployeeService();
        }
    }
}
