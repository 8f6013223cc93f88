/*
 * Client-side proxy for IFlexReportService. Each method writes its inputs into the shared message
 * under the "FlexReport" library name and the active interface name, dispatches it over the client
 * channel, reads Result and the out values back by name, and clears the message. Report files come
 * back as RemObjects Binary values read with the default streaming format. CoFlexReportService
 * creates the proxy behind the interface type.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.FlexReportService;
namespace ContractMgrService.ROService.FlexReportService
{
    public class FlexReportService_Proxy : RemObjects.SDK.Proxy, IFlexReportService, RemObjects.SDK.IROService
    {
        public FlexReportService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel)
        {
        }

        public FlexReportService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                 base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public FlexReportService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService)
        {
        }
        
        public FlexReportService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName)
        {
        }
        
        /// <summary>
        /// Used as the interface name unless a constructor received an override.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "FlexReportService";
        }
        public virtual bool ProjectInvestBudgetReport(string projectId, string templateFileName, out RemObjects.SDK.Types.Binary data, out string errMsg)
        {
            // The client channel is cast to IChannel for this overload of
            // InitializeRequestMessage; the same cast appears in every method here.
            __Message.InitializeRequestMessage((RemObjects.SDK.IChannel)__ClientChannel, "FlexReport", __GetActiveInterfaceName(),"ProjectInvestBudgetReport");
            __Message.WriteAnsiString("projectId", projectId);
            __Message.WriteAnsiString("templateFileName", templateFileName);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __localResult = __Message.ReadBoolean("Result");
            // The Binary value is read through the generic Read with its type and the default
            // streaming format, then cast back to Binary.
            data = (RemObjects.SDK.Types.Binary)__Message.Read("data", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __localResult;
        }

        public virtual string GetTemplateNames(int funCode, out string errMsg)
        {
            __Message.InitializeRequestMessage((RemObjects.SDK.IChannel)__ClientChannel, "FlexReport", __GetActiveInterfaceName(), "GetTemplateNames");
            __Message.WriteInt32("funCode", funCode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // Result here is a string rather than a success flag. The server returns null for it
            // on failure, so callers must check errMsg.
            string __localResult = __Message.ReadAnsiString("Result");
            errMsg = __Message.ReadAnsiString("errMsg");

            __Message.Clear();
            return __localResult;
        }

        public virtual bool GenerateModuleReport(int funCode,string templateName, string keyValue, out RemObjects.SDK.Types.Binary xlsData, out string errMsg)
        {
            __Message.InitializeRequestMessage((RemObjects.SDK.IChannel)__ClientChannel, "FlexReport", __GetActiveInterfaceName(),"GenerateModuleReport");
            // funCode is written as a 32-bit integer and the other inputs as ANSI strings, by the
            // names the server reads.
            __Message.WriteInt32("funCode", funCode);
            __Message.WriteAnsiString("templateName", templateName);
            __Message.WriteAnsiString("keyValue", keyValue);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __localResult = __Message.ReadBoolean("Result");
            // xlsData holds the generated workbook bytes; on failure the server leaves it null and
            // reports false in Result.
            xlsData = (RemObjects.SDK.Types.Binary)__Message.Read("xlsData", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
            errMsg = __Message.ReadAnsiString("errMsg");

            // Clearing after the reads empties the message so this proxy can send its next request
            // with it.
            __Message.Clear();
            return __localResult;
        }

    }
    /// <summary>
    /// Factory returning the interface instead of the proxy class, for either a message and channel
    /// pair or a remote service component.
    /// </summary>
    public class CoFlexReportService
    {
        public static IFlexReportService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new FlexReportService_Proxy(aMessage, aClientChannel);
        }
        public static IFlexReportService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new FlexReportService_Proxy(aRemoteService);
        }
    }
}
