/*
 * Dispatches remote calls for the client UI controls service. Each Invoke_ method reads its named
 * inputs from the request message, casts the activated object to IClientUIControlsService and
 * calls the method of the same name. It then writes Result and the method's out strings into the
 * same message as the response. Variant and enum inputs are registered with an ObjectDisposer,
 * which is disposed once the response is finalized. The activator creates a new
 * ClientUIControlsService each time the server calls CreateInstance.
 */
namespace ContractMgrService.ROService.ClientUIServer
{
	using System;
	using RemObjects.SDK;
	using RemObjects.SDK.Server;

	[Invoker]
	public class ClientUIControlsService_Invoker : Invoker
	{
		public ClientUIControlsService_Invoker()
			: base()
		{
		}
		/// <summary>
		/// Reads seven inputs in a fixed order, from emgnid to controlState, and returns the built
		/// controls as serializedFormControls, so adding or reordering a parameter needs the same
		/// change on the client.
		/// </summary>
		public static void Invoke_CreateFormControls(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int emgnid = __Message.ReadInt32("emgnid");
			string postId = __Message.ReadAnsiString("postId");
			string language = __Message.ReadAnsiString("language");
			string ieVersion = __Message.ReadAnsiString("ieVersion");
			string createType = __Message.ReadAnsiString("createType");
			string dataVindicateXml = __Message.ReadAnsiString("dataVindicateXml");
			bool controlState = __Message.ReadBoolean("controlState");
			bool __Result;
			
			String serializedFormControls;
			String errMsg;
			
			// All inputs are passed straight through without checks, so empty strings or a zero id
			// reach the service method as they are.
			__Result = ((IClientUIControlsService)__Instance).CreateFormControls(emgnid, postId, language, ieVersion, createType, dataVindicateXml, controlState, out serializedFormControls, out errMsg);
			
			
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ClientUIControlsService", "ClientUIControlsService", "CreateFormControls");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("serializedFormControls", serializedFormControls);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			
			__oResponseOptions = ResponseOptions.None;
		}
		
		/// <summary>
		/// The input field name here differs in case from the one in CreateFormControls, and each
		/// name must match what the client writes for that method.
		/// </summary>
		public static void Invoke_GetControlsPos(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int EMGNID = __Message.ReadInt32("EMGNID");
			bool __Result;
			
			String controlPosXml;
			String errMsg;
			
			__Result = ((IClientUIControlsService)__Instance).GetControlsPos(EMGNID, out controlPosXml, out errMsg);
			
			
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ClientUIControlsService", "ClientUIControlsService", "GetControlsPos");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("controlPosXml", controlPosXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			
			__oResponseOptions = ResponseOptions.None;
		}
		
		public static void Invoke_GetMasterAndDetailRecordSetXML(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			using(ObjectDisposer __Disposer = new ObjectDisposer(1))
			{
				int EMGNID = __Message.ReadInt32("EMGNID");
				// keyFieldValue arrives as a variant, so the service receives it only as an object
				// and has to handle whatever type the client sent.
				object keyFieldValue = __Message.ReadVariant("keyFieldValue");
				string operState = __Message.ReadAnsiString("operState");
				string userId = __Message.ReadAnsiString("userId");
				// The variant is registered only after every input has been read, and it is
				// disposed when the using block exits after the response is finalized.
				__Disposer.Add(keyFieldValue);
				
				bool __Result;
				
				String masterRecordSetXml;
				String detailRecordSetXml;
				String errMsg;
				
				// Master and detail record sets come back as two separate ANSI string fields.
				__Result = ((IClientUIControlsService)__Instance).GetMasterAndDetailRecordSetXML(EMGNID, keyFieldValue, operState, userId, out masterRecordSetXml, out detailRecordSetXml, out errMsg);
				
				
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ClientUIControlsService", "ClientUIControlsService", "GetMasterAndDetailRecordSetXML");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("masterRecordSetXml", masterRecordSetXml);
				__Message.WriteAnsiString("detailRecordSetXml", detailRecordSetXml);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				
				__oResponseOptions = ResponseOptions.None;
			}

		}
		
		public static void Invoke_GetMasterAndDetailRecordSetSchemaXML(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// The capacity of 2 matches the two objects added below, the variant key and the
			// ResultDataType value.
			using(ObjectDisposer __Disposer = new ObjectDisposer(2))
			{
				int EMGNID = __Message.ReadInt32("EMGNID");
				object keyFieldValue = __Message.ReadVariant("keyFieldValue");
				string operState = __Message.ReadAnsiString("operState");
				string userId = __Message.ReadAnsiString("userId");
				// ResultDataType is read through the general Read call with typeof(ResultType),
				// which tells the message how to decode the value before it is cast back.
				ResultType ResultDataType = (ResultType)__Message.Read("ResultDataType", typeof(ResultType), StreamingFormat.Default);
				__Disposer.Add(keyFieldValue);
				__Disposer.Add(ResultDataType);
				
				bool __Result;
				
				String masterRecordSetXml;
				String detailRecordSetXml;
				String errMsg;
				
				// Takes the same inputs as GetMasterAndDetailRecordSetXML plus ResultDataType,
				// which is passed to the service unchanged.
				__Result = ((IClientUIControlsService)__Instance).GetMasterAndDetailRecordSetSchemaXML(EMGNID, keyFieldValue, operState, userId, ResultDataType, out masterRecordSetXml, out detailRecordSetXml, out errMsg);
				
				
				__Message.InitializeResponseMessage(__ServerChannelInfo, "ClientUIControlsService", "ClientUIControlsService", "GetMasterAndDetailRecordSetSchemaXML");
				__Message.WriteBoolean("Result", __Result);
				__Message.WriteAnsiString("masterRecordSetXml", masterRecordSetXml);
				__Message.WriteAnsiString("detailRecordSetXml", detailRecordSetXml);
				__Message.WriteAnsiString("errMsg", errMsg);
				__Message.FinalizeMessage();
				
				__oResponseOptions = ResponseOptions.None;
			}

		}
		
		/// <summary>
		/// Works like CreateFormControls with one more input, openType, read between postId and
		/// language, so the client must write its fields in this different order.
		/// </summary>
		public static void Invoke_CreateFormControlXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			int emgnid = __Message.ReadInt32("emgnid");
			string postId = __Message.ReadAnsiString("postId");
			string openType = __Message.ReadAnsiString("openType");
			string language = __Message.ReadAnsiString("language");
			string ieVersion = __Message.ReadAnsiString("ieVersion");
			string createType = __Message.ReadAnsiString("createType");
			string dataVindicateXml = __Message.ReadAnsiString("dataVindicateXml");
			bool controlState = __Message.ReadBoolean("controlState");
			bool __Result;
			
			String serializedFormControls;
			String errMsg;
			
			__Result = ((IClientUIControlsService)__Instance).CreateFormControlXml(emgnid, postId, openType, language, ieVersion, createType, dataVindicateXml, controlState, out serializedFormControls, out errMsg);
			
			
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ClientUIControlsService", "ClientUIControlsService", "CreateFormControlXml");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("serializedFormControls", serializedFormControls);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();
			
			__oResponseOptions = ResponseOptions.None;
		}
	}
	
	[Activator]
	public class ClientUIControlsService_Activator : ServiceActivator
	{
		public ClientUIControlsService_Activator()
			: base()
		{
		}

		/// <summary>
		/// Returns a new ClientUIControlsService on every call, and the invokers cast it to
		/// IClientUIControlsService.
		/// </summary>
		public override IROService CreateInstance()
		{
			return new ClientUIControlsService();
		}
	}
}
