using RemObjects.SDK;

namespace Your.Namespaces.Goes.Here
{
	///<summary>
	///Service Proxy Class for ImportTemplateService
	///</summary>
	public class ImportTemplateService_Proxy : RemObjects.SDK.Proxy, IImportTemplateService, RemObjects.SDK.IROService 
	{
		///<summary>
		/// Creates an instance of a ImportTemplateService_Proxy.
		///</summary>
		///  <param name="aMessage">The IMessage instance used by the proxy</param> 
		///  <param name="aClientChannel">The IClientChannel instance used by the proxy</param> 
		public ImportTemplateService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) 
		{
		}
        
		/// <summary>
		/// aOverrideInterfaceName is passed to the base Proxy in place of the default name returned
		/// by __GetInterfaceName.
		/// </summary>
		public ImportTemplateService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) 
		{
		}
        
		public ImportTemplateService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) 
		{
		}
        
		public ImportTemplateService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) 
		{
		}
        
		///<summary>
		///Returns the Service Name
		///</summary>
		protected override string __GetInterfaceName() 
        {
			return "ImportTemplateService";
		}
        
		///<summary>
		/// find Import Config 
		///</summary>
		public virtual bool GetImportConfig(int DestFunID, string DestFieldName, int SourceFunID, out string dataXml, out string ErrMsg) 
		{
			// Every method follows one order: initialise with the "ImportTemplate" name, write
			// inputs, finalize, dispatch, read Result, then read the out strings, then Clear.
			__Message.InitializeRequestMessage(__ClientChannel, "ImportTemplate", this.__GetActiveInterfaceName(), "GetImportConfig");
			// The names and types written here (Int32 or AnsiString) make up the request sent to
			// the server. Changing either changes what the server receives.
			__Message.WriteInt32("DestFunID", DestFunID);
			__Message.WriteAnsiString("DestFieldName", DestFieldName);
			__Message.WriteInt32("SourceFunID", SourceFunID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// Result is read before dataXml and ErrMsg, and both out parameters are assigned
			// whatever Result turns out to be.
			bool result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			ErrMsg = __Message.ReadAnsiString("ErrMsg");
			__Message.Clear();
			return result;
		}
        
		///<summary>
		/// find Import Config By FunID 
		///</summary>
		public virtual bool GetImportConfigByFunID(int DestFunID, out string dataXml, out string ErrMsg) 
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ImportTemplate", this.__GetActiveInterfaceName(), "GetImportConfigByFunID");
			__Message.WriteInt32("DestFunID", DestFunID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			ErrMsg = __Message.ReadAnsiString("ErrMsg");
			__Message.Clear();
			return result;
		}
        
		/// <summary>
		/// Sends the source function id with a field name and an extra field string. The reply
		/// fills dataXml and ErrMsg.
		/// </summary>
		public virtual bool GetTemplateDS(int sourceFunID, string sourceFieldName, string sourceExtraField, out string dataXml, out string ErrMsg) 
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ImportTemplate", this.__GetActiveInterfaceName(), "GetTemplateDS");
			__Message.WriteInt32("sourceFunID", sourceFunID);
			__Message.WriteAnsiString("sourceFieldName", sourceFieldName);
			__Message.WriteAnsiString("sourceExtraField", sourceExtraField);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			ErrMsg = __Message.ReadAnsiString("ErrMsg");
			__Message.Clear();
			return result;
		}
	}
    
	///<summary>
	///Factory Class to instantiate and create Instances of 
	///the ImportTemplateService Service service.
	///</summary>
	public class CoImportTemplateService 
	{
		///<summary>
		/// Creates a new instance of a IImportTemplateService
		///</summary>
		public static IImportTemplateService Create(IMessage aMessage, IClientChannel aClientChannel) 
		{
			return new ImportTemplateService_Proxy(aMessage, aClientChannel);
		}
        
		///<summary>
		/// Creates a new instance of a IImportTemplateService
		///</summary>
		public static IImportTemplateService Create(IRemoteService aRemoteService) 
		{
			return new ImportTemplateService_Proxy(aRemoteService);
		}
	}
}
