/*
 * Client-side proxy for a remote company-info service, built on RemObjects SDK. Each call runs the
 * same steps: it starts a request message that names the "CompanyInfoService" interface and the
 * operation, writes any inputs by name, finalizes the message and dispatches it through the client
 * channel. It then reads "Result" and the out parameters back from the same message and clears it.
 * All calls on one proxy instance share one message and one channel. CoCompanyInfoService builds
 * the proxy and returns it as ICompanyInfoService.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.AdminTools.CompanyInfoServer
{
  public class CompanyInfoService_Proxy : Proxy, ICompanyInfoService, RemObjects.SDK.IROService
  {
    public CompanyInfoService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
    public CompanyInfoService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }
    public CompanyInfoService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) { }
    public CompanyInfoService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }
    
    protected override string __GetInterfaceName()
    {
      return "CompanyInfoService";
    }
    
    
    /// <summary>
    /// Sends no arguments. The success flag, the XML payload and the error text all come back as
    /// named fields of the response.
    /// </summary>
    public virtual bool Load(out string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "CompanyInfoService", __GetActiveInterfaceName(), "Load");
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __res = __Message.ReadBoolean("Result");
      dataXml = (string) __Message.ReadAnsiString("dataXml");
      errMsg = (string) __Message.ReadAnsiString("errMsg");
      // Clearing after every field has been read resets the shared message for the next call. If
      // the reads came after this line, they would find nothing.
      __Message.Clear();
      return __res;

    }

    public virtual bool Save(string dataXml, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "CompanyInfoService", __GetActiveInterfaceName(), "Save");
      __Message.WriteAnsiString("dataXml", dataXml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __res = __Message.ReadBoolean("Result");
      errMsg = (string) __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __res;

    }

    public virtual bool SaveIcon(RemObjects.SDK.Types.Binary companyIcon, out string errMsg)
    {
      __Message.InitializeRequestMessage(__ClientChannel, "CompanyInfoService", __GetActiveInterfaceName(), "SaveIcon");
      // The icon is streamed as a Binary using the default streaming format, unlike the ANSI
      // strings that the other calls write.
      __Message.Write("companyIcon", companyIcon, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool __res = __Message.ReadBoolean("Result");
      errMsg = (string) __Message.ReadAnsiString("errMsg");
      __Message.Clear();
      return __res;

    }
  }

  public class CoCompanyInfoService
  {
    public static ICompanyInfoService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) { return new CompanyInfoService_Proxy(aMessage, aClientChannel); }
    public static ICompanyInfoService Create(RemObjects.SDK.IRemoteService aRemoteService) { return new CompanyInfoService_Proxy(aRemoteService); }
  }
}
