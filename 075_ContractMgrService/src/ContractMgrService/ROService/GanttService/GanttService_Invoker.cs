/*
 * Unpacks a GetGanttDS request, calls the service instance through IGanttService, and reuses the
 * same message object as the response. The request carries only NodePlanID. The response carries
 * Result, then the three XML strings, then errMsg.
 */
using System;
using System.Web;

namespace ContractMgrService.ROService.GanttService
{
	[RemObjects.SDK.Server.InvokerAttribute()]
	public class GanttService_Invoker : RemObjects.SDK.Server.Invoker
	{
		
		public static void Invoke_GetGanttDS(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Naming pattern for Result variables: replace dots with underlines
			// e.g. Information.Version => Information_Version
			
			// Create variables for Out/InOut parameters
			string NodePlanID = __Message.ReadAnsiString("NodePlanID");
			string pDataXml;
            string pdDataXml;
            string paDataXml;
			string errMsg;
			bool __Result;
			
			// Invoke actual method
			__Result = ((IGanttService)(__Instance)).GetGanttDS(NodePlanID, out pDataXml, out pdDataXml, out paDataXml, out errMsg);
			
			// Create response message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GanttService", "GanttService", "GetGanttDS");
			// These field names are the wire names. All four out strings are written whether
			// Result is true or false.
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("pDataXml", pDataXml);
            __Message.WriteAnsiString("pdDataXml", pdDataXml);
            __Message.WriteAnsiString("paDataXml", paDataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = RemObjects.SDK.Server.ResponseOptions.None;
		}
	}
}
