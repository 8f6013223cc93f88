/*
 * Dispatches remote calls on the server. Each static Invoke_ method reads named parameters from
 * the incoming message and calls the matching IFlexReportService method on the instance it is
 * given. It then turns the same message object into the response and writes the result and the out
 * values into it. The activator supplies that instance by creating a new FlexReportService when
 * the remoting engine asks for one. Binary outputs are handed to an ObjectDisposer, so they are
 * disposed after being streamed, or when building the response throws.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using MinoLix.DA;
using MinoLix.Customer.IAfterHandOver;
using RemObjects.SDK.Server;
using ContractMgrService.FlexReport;
namespace ContractMgrService.ROService.FlexReportService
{
    [Invoker]
    public class FlexReportService_Invoker : Invoker
    {
        /// <summary>
        /// The parameter names read and written here must match the ones the client uses. If a name
        /// is renamed on one side only, the value is not found.
        /// </summary>
        public static void Invoke_ProjectInvestBudgetReport(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            RemObjects.SDK.ObjectDisposer __ObjectDisposer = new RemObjects.SDK.ObjectDisposer(1);
            try
            {
                //Get all parameters from messages
                String projectId = __Message.ReadAnsiString("projectId");
                String templateFileName = __Message.ReadAnsiString("templateFileName");

                //Call method on instance
                Boolean __Result;
                RemObjects.SDK.Types.Binary data;
                String errMsg;
                __Result = ((IFlexReportService)__Instance).ProjectInvestBudgetReport(projectId, templateFileName, out data, out errMsg);
                // Registering data right after the call lets the finally block dispose of it after
                // it has been written into the response. It is also disposed if any later step
                // throws.
                __ObjectDisposer.Add(data);


                //Prepare response message
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FlexReport", "FlexReportService", "ProjectInvestBudgetReport");
                //Write results to messages
                __Message.WriteBoolean("Result", __Result);
                // The binary is written with the general Write and an explicit type, while strings
                // and booleans use their typed writers.
                __Message.Write("data", data, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.Default;
            }
            finally
            {
                __ObjectDisposer.Dispose();
            }
        }

        /// <summary>
        /// This handler has no ObjectDisposer because GetTemplateNames returns only strings. Its
        /// try-free body means an exception from the call leaves the response unwritten.
        /// </summary>
        public static void Invoke_GetTemplateNames(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            //Get all parameters from messages
            Int32 funCode = __Message.ReadInt32("funCode");


            //Call method on instance
            String __Result; String errMsg;
            // errMsg is declared without a value and is filled only through the out parameter. It
            // is written back even when the result is empty.
            __Result = ((IFlexReportService)__Instance).GetTemplateNames(funCode, out errMsg);


            //Prepare response message
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FlexReport", "FlexReportService", "GetTemplateNames");
            //Write results to messages
            __Message.WriteAnsiString("Result", __Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.Default;
        }


        public static void Invoke_GenerateModuleReport(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            RemObjects.SDK.ObjectDisposer __ObjectDisposer = new RemObjects.SDK.ObjectDisposer(1);
            try
            {
                //Get all parameters from messages
                Int32 funCode = __Message.ReadInt32("funCode");
                String templateName = __Message.ReadAnsiString("templateName");
                String keyValue = __Message.ReadAnsiString("keyValue");

                //Call method on instance
                Boolean __Result;
                RemObjects.SDK.Types.Binary xlsData;
                String errMsg;
                // keyValue is passed as a string together with funCode and templateName. The
                // service decides how to use them, and the xlsData it returns is sent back as a
                // binary.
                __Result = ((IFlexReportService)__Instance).GenerateModuleReport(funCode, templateName, keyValue, out xlsData, out errMsg);
                __ObjectDisposer.Add(xlsData);


                //Prepare response message
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FlexReport", "FlexReportService", "GenerateModuleReport");
                //Write results to messages
                __Message.WriteBoolean("Result", __Result);
                __Message.Write("xlsData", xlsData, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.Default;
            }
            finally
            {
                __ObjectDisposer.Dispose();
            }
        }

    }

    /// <summary>
    /// Marks the class the remoting engine uses to obtain service instances for these invokers.
    /// </summary>
    [RemObjects.SDK.Activator]
    public class FlexReportService_Activator : ServiceActivator
    {
        /// <summary>
        /// The CreateInstance method is the default Activator method and is called by
        /// the remoting engine when the server wants to create an instance of the Service
        /// </summary>
        /// <returns>A new FlexReportService instance</returns>
        public override RemObjects.SDK.IROService CreateInstance()
        {
            // Each call creates a new object, so instances made here share no state through the
            // activator.
            return (new FlexReportService());
        }
    }
}
