/*
 * A client-side RemObjects SDK proxy for the remote ReportService interface in library
 * ReportServiceLib, plus a CoReportService factory that hands it out as IReportService. Each
 * report method follows the same sequence on the shared __Message. It initializes the request with
 * the method name, writes the inputs by name, finalizes, dispatches over __ClientChannel, reads
 * PORepStr and POerror, then clears the message. Results come back through out parameters rather
 * than a return value.
 */
using RemObjects.SDK;

namespace MinoLix.EMWinDll
{
  public class ReportService_Proxy : RemObjects.SDK.Proxy, IReportService, RemObjects.SDK.IROService
  {
    public ReportService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
    {
    }

    public ReportService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
    {
    }

    public ReportService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
    {
    }

    public ReportService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
    {
    }
    /// <summary>
    /// This is the default interface name sent in requests. Constructors taking
    /// aOverrideInterfaceName let __GetActiveInterfaceName report a different one.
    /// </summary>
    protected override string __GetInterfaceName()
    {
      return "ReportService";
    }
    public virtual void OpenBSDataControllerRep(string AuserAndTempIDXML, bool AZip, string guid, out string PORepStr, out string POerror)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReportServiceLib", this.__GetActiveInterfaceName(), "OpenBSDataControllerRep");
      // The XML argument is written as UTF-8 while guid is written as an ANSI string, so the two
      // travel with different encodings. The write order follows the parameter list.
      this.__Message.WriteUtf8String("AuserAndTempIDXML", AuserAndTempIDXML);
      this.__Message.WriteBoolean("AZip", AZip);
      this.__Message.WriteAnsiString("guid", guid);
      this.__Message.FinalizeMessage();
      // Dispatch sends the request and fills the same message object with the reply, which is why
      // the outputs are read from __Message straight after.
      this.__ClientChannel.Dispatch(this.__Message);
      PORepStr = this.__Message.ReadAnsiString("PORepStr");
      POerror = this.__Message.ReadAnsiString("POerror");
      // Clearing the message after reading leaves it empty for the next call through this proxy.
      this.__Message.Clear();
    }

    public virtual void OpenBSDataVindicatorRep(string AuserAndTempIDXML, bool AZip, out string PORepStr, out string POerror)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReportServiceLib", this.__GetActiveInterfaceName(), "OpenBSDataVindicatorRep");
      this.__Message.WriteUtf8String("AuserAndTempIDXML", AuserAndTempIDXML);
      this.__Message.WriteBoolean("AZip", AZip);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      PORepStr = this.__Message.ReadAnsiString("PORepStr");
      POerror = this.__Message.ReadAnsiString("POerror");
      this.__Message.Clear();
    }

    public virtual void OpenBSFreeWFRep(string AuserAndTempIDXML, bool AZip, out string PORepStr, out string POerror)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReportServiceLib", this.__GetActiveInterfaceName(), "OpenBSFreeWFRep");
      this.__Message.WriteUtf8String("AuserAndTempIDXML", AuserAndTempIDXML);
      this.__Message.WriteBoolean("AZip", AZip);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      PORepStr = this.__Message.ReadAnsiString("PORepStr");
      POerror = this.__Message.ReadAnsiString("POerror");
      this.__Message.Clear();
    }

    public virtual void OpenBSFixedWFRep(string AuserAndTempIDXML, string AFixWFID, bool AZip, out string PORepStr, out string POerror)
    {
      this.__Message.InitializeRequestMessage(this.__ClientChannel, "ReportServiceLib", this.__GetActiveInterfaceName(), "OpenBSFixedWFRep");
      this.__Message.WriteUtf8String("AuserAndTempIDXML", AuserAndTempIDXML);
      // This is the only method that also sends a workflow ID, AFixWFID, written as ANSI between
      // the XML and the zip flag.
      this.__Message.WriteAnsiString("AFixWFID", AFixWFID);
      this.__Message.WriteBoolean("AZip", AZip);
      this.__Message.FinalizeMessage();
      this.__ClientChannel.Dispatch(this.__Message);
      PORepStr = this.__Message.ReadAnsiString("PORepStr");
      POerror = this.__Message.ReadAnsiString("POerror");
      this.__Message.Clear();
    }
  }

  public class CoReportService
  {
    /// <summary>
    /// Both overloads construct a ReportService_Proxy with the default interface name and return it
    /// typed as the interface.
    /// </summary>
    public static IReportService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
    {
      IReportService __ROR__Temp00000003 = new MinoLix.EMWinDll.ReportService_Proxy(aMessage, aClientChannel);
      return __ROR__Temp00000003;
    }

    public static IReportService Create(RemObjects.SDK.IRemoteService aRemoteService)
    {
      IReportService __ROR__Temp00000004 = new MinoLix.EMWinDll.ReportService_Proxy(aRemoteService);
      return __ROR__Temp00000004;
    }
  }
}
