  /*
   * Client-side proxy for the remote ReportService, covering the report-opening calls and the
   * fetching of report template data. Each method builds a request message with the service and
   * method names and writes its arguments. It then dispatches the message over the client channel,
   * reads the bool result and the out strings from the reply, and clears __Message for reuse.
   * CoReportService hands out the proxy typed as IReportService.
   */
  namespace MinoLix.BL.ROService.ReportServer
  {
    using RemObjects.SDK;

    public class ReportService_Proxy : Proxy, IReportService, IROService 
    {
      public ReportService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
          base(aMessage, aClientChannel)
      {
      }

      public ReportService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
      : base(aMessage, aClientChannel, aOverrideInterfaceName)
      {
      }

      public ReportService_Proxy(IRemoteService aRemoteService) : 
          base(aRemoteService)
      {
      }

      public ReportService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
          base(aRemoteService, aOverrideInterfaceName)
      {
      }

      protected override string __GetInterfaceName()
      {
        return "ReportService";
      }

      /// <summary>
      /// userAndTempIDXml travels as UTF-8, while guid and the returned strings are Ansi; AZip and
      /// reportType are passed to the server as given.
      /// </summary>
      public virtual bool OpenBSDataControllerRep(string userAndTempIDXml, bool AZip, string guid, int reportType, out string PORepStr, out string POerror)
      {
        __Message.InitializeRequestMessage(__ClientChannel, "ReportService", this.__GetActiveInterfaceName(), "OpenBSDataControllerRep");

        __Message.WriteUtf8String("userAndTempIDXml", userAndTempIDXml);

        __Message.WriteBoolean("AZip", AZip);

        __Message.WriteAnsiString("guid", guid);

        __Message.WriteInt32("reportType", reportType);
        __Message.FinalizeMessage();

        __ClientChannel.Dispatch(__Message);

        bool __result = __Message.ReadBoolean("Result");

        // PORepStr and POerror are read as Ansi strings, so the server side must write them under
        // these exact names.
        PORepStr = __Message.ReadAnsiString("PORepStr");

        POerror = __Message.ReadAnsiString("POerror");

        __Message.Clear();
        
        return __result;
      }

      /// <summary>
      /// Same message layout as OpenBSDataControllerRep, without the guid argument.
      /// </summary>
      public virtual bool OpenBSDataVindicatorRep(string userAndTempIDXml, bool AZip, int reportType, out string PORepStr, out string POerror)
      {
        __Message.InitializeRequestMessage(__ClientChannel, "ReportService", this.__GetActiveInterfaceName(), "OpenBSDataVindicatorRep");

        __Message.WriteUtf8String("userAndTempIDXml", userAndTempIDXml);

        __Message.WriteBoolean("AZip", AZip);

        __Message.WriteInt32("reportType", reportType);
        __Message.FinalizeMessage();

        __ClientChannel.Dispatch(__Message);

        bool __result = __Message.ReadBoolean("Result");

        PORepStr = __Message.ReadAnsiString("PORepStr");

        POerror = __Message.ReadAnsiString("POerror");

        __Message.Clear();
        
        return __result;
      }

      /// <summary>
      /// Differs from OpenBSDataVindicatorRep only in the method name sent.
      /// </summary>
      public virtual bool OpenBSFreeWFRep(string userAndTempIDXml, bool AZip, int reportType, out string PORepStr, out string POerror)
      {
        __Message.InitializeRequestMessage(__ClientChannel, "ReportService", this.__GetActiveInterfaceName(), "OpenBSFreeWFRep");

        __Message.WriteUtf8String("userAndTempIDXml", userAndTempIDXml);

        __Message.WriteBoolean("AZip", AZip);

        __Message.WriteInt32("reportType", reportType);
        __Message.FinalizeMessage();

        __ClientChannel.Dispatch(__Message);

        bool __result = __Message.ReadBoolean("Result");

        PORepStr = __Message.ReadAnsiString("PORepStr");

        POerror = __Message.ReadAnsiString("POerror");

        __Message.Clear();
        
        return __result;
      }

      /// <summary>
      /// Adds AFixWFID, written as Ansi between userAndTempIDXml and AZip.
      /// </summary>
      public virtual bool OpenBSFixedWFRep(string userAndTempIDXml, string AFixWFID, bool AZip, int reportType, out string PORepStr, out string POerror)
      {
        __Message.InitializeRequestMessage(__ClientChannel, "ReportService", this.__GetActiveInterfaceName(), "OpenBSFixedWFRep");

        __Message.WriteUtf8String("userAndTempIDXml", userAndTempIDXml);

        __Message.WriteAnsiString("AFixWFID", AFixWFID);

        __Message.WriteBoolean("AZip", AZip);

        __Message.WriteInt32("reportType", reportType);
        __Message.FinalizeMessage();

        __ClientChannel.Dispatch(__Message);

        bool __result = __Message.ReadBoolean("Result");

        PORepStr = __Message.ReadAnsiString("PORepStr");

        POerror = __Message.ReadAnsiString("POerror");

        __Message.Clear();
        
        return __result;
      }

      /// <summary>
      /// Unlike the report calls, sends funId, comUseRpt, positionID and type, and returns the
      /// template data in dataXml with any error text in errorMsg.
      /// </summary>
      public virtual bool GetAssRptTemplateData(int funId, bool comUseRpt, string positionID, string type, out string dataXml, out string errorMsg)
      {
        __Message.InitializeRequestMessage(__ClientChannel, "ReportService", this.__GetActiveInterfaceName(), "GetAssRptTemplateData");

        __Message.WriteInt32("funId", funId);

        __Message.WriteBoolean("comUseRpt", comUseRpt);

        __Message.WriteAnsiString("positionID", positionID);

        __Message.WriteAnsiString("type", type);
        __Message.FinalizeMessage();

        __ClientChannel.Dispatch(__Message);

        // This reply is read under the lowercase name result, not Result as in the other methods,
        // so the server must write it under that name.
        bool __result = __Message.ReadBoolean("result");

        dataXml = __Message.ReadAnsiString("dataXml");

        errorMsg = __Message.ReadAnsiString("errorMsg");

        __Message.Clear();
        
        return __result;
      }
    }

    /// <summary>
    /// Factory whose Create overloads pick the matching proxy constructor and return it as
    /// IReportService.
    /// </summary>
    public class CoReportService
    {
        public static IReportService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
          return new ReportService_Proxy(aMessage, aClientChannel);
        }
        
        public static IReportService Create(IRemoteService aRemoteService)
        {
          return new ReportService_Proxy(aRemoteService);
        }
    }
  }
