/*
 * Acts as the client-side RemObjects SDK proxy for the import mapping service. Each public method
 * starts a request for service "ImportModMapData" on the active interface name and writes its
 * inputs as named fields. It then finalizes the message and dispatches it over the client channel.
 * Result and any out strings are read from the reply before the message is cleared for the next
 * call. Every call reuses the same message object and channel, given at construction or taken from
 * a remote service.
 */
using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.ImportModMapDataService
{
  public class ImportModMapDataService_Proxy : RemObjects.SDK.Proxy, IImportModMapDataService, RemObjects.SDK.IROService
  {
    public ImportModMapDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }
    
    /// <summary>
    /// The override-name constructors hand a replacement interface name to the base proxy.
    /// </summary>
    public ImportModMapDataService_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }
    
    public ImportModMapDataService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
    {
    }
    
    public ImportModMapDataService_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }
    
    /// <summary>
    /// Returns the interface name this proxy reports, which differs from the "ImportModMapData"
    /// service name written into each request.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "ImportModMapDataService";
    }
    
    public virtual bool GetConfig(int sourceGNID, int sponsorGNID, out String dataXml, out String errMsg)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ImportModMapData", this.__GetActiveInterfaceName(), "GetConfig");
      this.__Message.WriteInt32("sourceGNID", sourceGNID);
      this.__Message.WriteInt32("sponsorGNID", sponsorGNID);
      this.__Message.FinalizeMessage();
      // Dispatch sends the request, and the reply is read from the same message object once it
      // returns.
      this.__ClientChannel.Dispatch(this.__Message);
      // Replies are read by field name: Result first, then the XML payload and error text that
      // fill the out parameters.
      bool result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      // Clearing leaves the message empty before the next call on this proxy reuses it.
      this.__Message.Clear();
      return result;
    }
    
    public virtual bool GetCiteSourceData(int sourceGNID, string keyValueList, out String dataXml, out String errMsg)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ImportModMapData", this.__GetActiveInterfaceName(), "GetCiteSourceData");
      this.__Message.WriteInt32("sourceGNID", sourceGNID);
      // The key values travel as one string field, which the proxy neither splits nor validates.
      this.__Message.WriteAnsiString("keyValueList", keyValueList);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return result;
    }
    
    public virtual string GetConfigedModules(int sponsorGNID)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ImportModMapData", this.__GetActiveInterfaceName(), "GetConfigedModules");
      this.__Message.WriteInt32("sponsorGNID", sponsorGNID);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      // This call returns its text directly in Result and has no error output.
      String result = this.__Message.ReadAnsiString("Result");
      this.__Message.Clear();
      return result;
    }
    
    public virtual bool GetPMonthPayPlanData(int sponsorGNID, string year, string month, string userID, string planStartDate, out String dataXml, out String errMsg)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ImportModMapData", this.__GetActiveInterfaceName(), "GetPMonthPayPlanData");
      this.__Message.WriteInt32("sponsorGNID", sponsorGNID);
      this.__Message.WriteAnsiString("year", year);
      this.__Message.WriteAnsiString("month", month);
      this.__Message.WriteAnsiString("userID", userID);
      // Year, month, user id and plan start date go out as plain strings, so their formatting is
      // left to the caller and the server.
      this.__Message.WriteAnsiString("planStartDate", planStartDate);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      bool result = this.__Message.ReadBoolean("Result");
      dataXml = this.__Message.ReadAnsiString("dataXml");
      errMsg = this.__Message.ReadAnsiString("errMsg");
      this.__Message.Clear();
      return result;
    }

    public virtual bool GetMonthPayPlanData(int sponsorGNID, string year, string month, out String dataXml, out String errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "ImportModMapData", this.__GetActiveInterfaceName(), "GetMonthPayPlanData");
        this.__Message.WriteInt32("sponsorGNID", sponsorGNID);
        this.__Message.WriteAnsiString("year", year);
        // The request matches GetPMonthPayPlanData without the user id and start date fields.
        this.__Message.WriteAnsiString("month", month);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool result = this.__Message.ReadBoolean("Result");
        dataXml = this.__Message.ReadAnsiString("dataXml");
        errMsg = this.__Message.ReadAnsiString("errMsg");
        this.__Message.Clear();
        return result;
    }

    public virtual bool GetJingYingInfoDetailData(int sponsorGNID, out String dataXml, out String errMsg)
    {
        this.__Message.InitializeRequestMessage(this.__ClientChannel, "ImportModMapData", this.__GetActiveInterfaceName(), "GetJingYingInfoDetailData");
        // Only the sponsor function number is sent; the reply carries its data as XML in dataXml.
        this.__Message.WriteInt32("sponsorGNID", sponsorGNID);
        this.__Message.FinalizeMessage();
        this.__ClientChannel.Dispatch(this.__Message);
        bool result = this.__Message.ReadBoolean("Result");
        dataXml = this.__Message.ReadAnsiString("dataXml");
        errMsg = this.__Message.ReadAnsiString("errMsg");
        this.__Message.Clear();
        return result;
    }
  }
}
