/*
 * Unpacks remote calls for the EMBudget service. Each static Invoke_ method reads its named
 * parameters from the incoming message, casts the service instance to IEMBudgetService and calls
 * the matching method. It then reinitializes the same message object as the response, writes a
 * "Result" boolean plus any out strings, and finalizes it. No state is kept between calls, and
 * every handler sets its response options to None.
 */
using System;
using System.Web;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.EMBudgetService
{
	[Invoker]
	public class EMBudgetService_Invoker : Invoker
	{
		public EMBudgetService_Invoker() : base()
		{
		}
		
		/// <summary>
		/// Reads "schemaId" and then "keyFieldValue" by name and in this order, which must agree
		/// with how the client wrote the request.
		/// </summary>
		public static void Invoke_CalcStatFromMaster( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			Int32 schemaId = __Message.ReadInt32("schemaId");
			string keyFieldValue = __Message.ReadAnsiString("keyFieldValue");
			// The cast throws InvalidCastException if the activated instance does not implement
			// IEMBudgetService. The out values dataXml and errMsg are passed straight into the
			// response below.
			Boolean __result = ((IEMBudgetService)__Instance).CalcStatFromMaster(schemaId, keyFieldValue, out var dataXml, out var errMsg);
			// The request message is reused as the response from this line on, so every request
			// parameter has to be read into a local before it.
			__Message.InitializeResponseMessage(__ServerChannelInfo, "EMBudget", "EMBudgetService", "CalcStatFromMaster");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		
		/// <summary>
		/// Follows the same steps as CalcStatFromMaster, but reads an int "controlledGNID" and a
		/// string "dictStr" after the schema id.
		/// </summary>
		public static void Invoke_CalcStatFromControlled( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			Int32 schemaId = __Message.ReadInt32("schemaId");
			Int32 controlledGNID = __Message.ReadInt32("controlledGNID");
			string dictStr = __Message.ReadAnsiString("dictStr");
			Boolean __result = ((IEMBudgetService)__Instance).CalcStatFromControlled(schemaId, controlledGNID, dictStr, out var dataXml, out var errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "EMBudget", "EMBudgetService", "CalcStatFromControlled");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		
		/// <summary>
		/// Takes a single "gnid" and returns the same three response fields as the two CalcStat
		/// handlers.
		/// </summary>
		public static void Invoke_GetButtonInfos( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			Int32 gnid = __Message.ReadInt32("gnid");
			Boolean __result = ((IEMBudgetService)__Instance).GetButtonInfos(gnid, out var dataXml, out var errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "EMBudget", "EMBudgetService", "GetButtonInfos");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		
		public static void Invoke_GetOperatorMode( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			Int32 funId = __Message.ReadInt32("funId");
			// This call has no out parameters, so its response carries only the "Result" boolean.
			Boolean __result = ((IEMBudgetService)__Instance).GetOperatorMode(funId);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "EMBudget", "EMBudgetService", "GetOperatorMode");
			__Message.WriteBoolean("Result", __result);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
		
		public static void Invoke_CheckedBudgetControlled( RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			Int32 masterFunId = __Message.ReadInt32("masterFunId");
			string masterData = __Message.ReadAnsiString("masterData");
			string EditMode = __Message.ReadAnsiString("EditMode");
			Int32 OperatorMode = __Message.ReadInt32("OperatorMode");
			// The four parameters are read in a fixed order, and this response carries errMsg but
			// no dataXml field.
			Boolean __result = ((IEMBudgetService)__Instance).CheckedBudgetControlled(masterFunId, masterData, EditMode, OperatorMode, out var errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "EMBudget", "EMBudgetService", "CheckedBudgetControlled");
			__Message.WriteBoolean("Result", __result);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.None;
		}
	}
}
