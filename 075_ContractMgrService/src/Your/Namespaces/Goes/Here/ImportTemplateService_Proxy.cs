using System;
using RemObjects.SDK;


namespace Your.Namespaces.Goes.Here
{
  /// <summary>
  /// Client-side proxy class for our service to access it. 
  /// </summary>
  public class ImportTemplateService_Proxy : Proxy, IImportTemplateService
  {
    /// <summary>
    /// Constructs a new instance of "ImportTemplateService_Proxy" that binds to a server via channel (with a given proxy and interface name).
    /// </summary> 
    public ImportTemplateService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }

    /// <summary>
    /// Constructs a new instance of "ImportTemplateService_Proxy" that binds to a server via channel (with a given proxy and an OVERRIDEN interface name).
    /// </summary> 
    public ImportTemplateService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Constructs a new instance of "ImportTemplateService_Proxy" that calls services via a given message as a carrier, using aService proxy instance. 
    /// </summary> 
    public ImportTemplateService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
    {
    }

    /// <summary>
    /// Constructs a new instance of "ImportTemplateService_Proxy" that calls services via a given message as a carrier, using aService proxy instance, and OVERRIDDEN interface name. 
    /// </summary> 
    public ImportTemplateService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }

    /// <summary>
    /// Interface name used when no override name is passed to the constructor.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "ImportTemplateService";
    }


    /// <summary>
    /// Service implementation 'GetImportConfig'
    /// </summary>
	/// <param name="DestFunID">System.Int32</param>	
	/// <param name="DestFieldName">System.String</param>	
	/// <param name="SourceFunID">System.Int32</param>	
    /// <param name="dataXml">out System.String</param>	
    /// <param name="ErrMsg">out System.String</param>	
    /// <returns>System.Boolean</returns>
    public virtual bool GetImportConfig(int DestFunID, string DestFieldName, int SourceFunID, out string dataXml, out string ErrMsg)
    {
      // Calls go to the service registered as "ImportTemplate", not ImportTemplateService.
      __Message.InitializeRequestMessage(__ClientChannel, "ImportTemplate", __GetActiveInterfaceName(), "GetImportConfig");
      // Parameters are written in declaration order, and names must match the server method's
      // parameter names.
      __Message.WriteInt32("DestFunID", DestFunID);
      __Message.WriteAnsiString("DestFieldName", DestFieldName);
      __Message.WriteInt32("SourceFunID", SourceFunID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      // Result is read first, then dataXml and ErrMsg, matching the server's reply order.
      System.Boolean vResult = __Message.ReadBoolean("Result");
   
      dataXml = __Message.ReadAnsiString("dataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      // Clearing the message lets the same proxy reuse it for its next call.
      __Message.Clear();
      return vResult;
    }

    /// <summary>
    /// Service implementation 'GetImportConfigByFunID'
    /// </summary>
	/// <param name="DestFunID">System.Int32</param>	
    /// <param name="dataXml">out System.String</param>	
    /// <param name="ErrMsg">out System.String</param>	
    /// <returns>System.Boolean</returns>
    public virtual bool GetImportConfigByFunID(int DestFunID, out string dataXml, out string ErrMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "ImportTemplate", __GetActiveInterfaceName(), "GetImportConfigByFunID");
      __Message.WriteInt32("DestFunID", DestFunID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      System.Boolean vResult = __Message.ReadBoolean("Result");
   
      dataXml = __Message.ReadAnsiString("dataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return vResult;
    }

    /// <summary>
    /// Service implementation 'GetTemplateDS'
    /// </summary>
	/// <param name="sourceFunID">System.Int32</param>	
	/// <param name="sourceFieldName">System.String</param>	
	/// <param name="sourceExtraField">System.String</param>	
    /// <param name="dataXml">out System.String</param>	
    /// <param name="ErrMsg">out System.String</param>	
    /// <returns>System.Boolean</returns>
    public virtual bool GetTemplateDS(int sourceFunID, string sourceFieldName, string sourceExtraField, out string dataXml, out string ErrMsg)
    {
      // Either field name is passed as given; the server quotes it before building its query.
      __Message.InitializeRequestMessage(__ClientChannel, "ImportTemplate", __GetActiveInterfaceName(), "GetTemplateDS");
      __Message.WriteInt32("sourceFunID", sourceFunID);
      __Message.WriteAnsiString("sourceFieldName", sourceFieldName);
      __Message.WriteAnsiString("sourceExtraField", sourceExtraField);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      System.Boolean vResult = __Message.ReadBoolean("Result");
   
      dataXml = __Message.ReadAnsiString("dataXml");
      ErrMsg = __Message.ReadAnsiString("ErrMsg");
      __Message.Clear();
      return vResult;
    }
  }
}
