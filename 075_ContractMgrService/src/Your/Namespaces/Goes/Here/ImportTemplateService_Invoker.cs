/*
 * Dispatches incoming ImportTemplateService calls for the RemObjects server. Each static method
 * reads its named input parameters from the request message, casts the service instance to
 * IImportTemplateService and calls the matching method. It then initializes the same message as
 * the reply under library ImportTemplate and interface ImportTemplateService. The reply carries
 * Result, dataXml and ErrMsg, written in that order as a boolean and two ANSI strings, before
 * FinalizeMessage completes it and the response options are set to zero.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace Your.Namespaces.Goes.Here
{
	[Invoker]
	public class ImportTemplateService_Invoker : RemObjects.SDK.Server.Invoker
	{

		public ImportTemplateService_Invoker() : 
				base()
		{
		}

		public static void Invoke_GetImportConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// All inputs are read before InitializeResponseMessage, because that call reuses this
			// same message object for the reply.
			Int32 DestFunID = __Message.ReadInt32("DestFunID");
			String DestFieldName = __Message.ReadAnsiString("DestFieldName");
			Int32 SourceFunID = __Message.ReadInt32("SourceFunID");
			bool __Result;
			String dataXml;
			String ErrMsg;
			__Result = ((IImportTemplateService) (__Instance)).GetImportConfig(DestFunID, DestFieldName, SourceFunID, out dataXml, out ErrMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ImportTemplate", "ImportTemplateService", "GetImportConfig");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("ErrMsg", ErrMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = (RemObjects.SDK.Server.ResponseOptions) (0);
		}

		public static void Invoke_GetImportConfigByFunID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			Int32 DestFunID = __Message.ReadInt32("DestFunID");
			bool __Result;
			String dataXml;
			String ErrMsg;
			__Result = ((IImportTemplateService) (__Instance)).GetImportConfigByFunID(DestFunID, out dataXml, out ErrMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ImportTemplate", "ImportTemplateService", "GetImportConfigByFunID");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("ErrMsg", ErrMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = (RemObjects.SDK.Server.ResponseOptions) (0);
		}

		public static void Invoke_GetTemplateDS(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
		{
			// Parameter names here begin in lower case, sourceFunID rather than the SourceFunID
			// read by Invoke_GetImportConfig, and are read exactly as spelled.
			Int32 sourceFunID = __Message.ReadInt32("sourceFunID");
			String sourceFieldName = __Message.ReadAnsiString("sourceFieldName");
			String sourceExtraField = __Message.ReadAnsiString("sourceExtraField");
			bool __Result;
			String dataXml;
			String ErrMsg;
			// Arguments are passed in the order the interface method declares: source function ID
			// first, then field name, then extra field.
			__Result = ((IImportTemplateService) (__Instance)).GetTemplateDS(sourceFunID, sourceFieldName, sourceExtraField, out dataXml, out ErrMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "ImportTemplate", "ImportTemplateService", "GetTemplateDS");
			__Message.WriteBoolean("Result", __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("ErrMsg", ErrMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = (RemObjects.SDK.Server.ResponseOptions) (0);
		}
	}
}
