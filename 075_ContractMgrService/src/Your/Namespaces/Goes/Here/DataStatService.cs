/*
 * Exposes the chart-scheme and chart-data operations of the data statistics as a RemObjects SDK
 * service named DataStatService. The activator's CreateInstance builds a service object, whose
 * constructor creates its DataStatDAO. The invoker then reads the named ANSI string fields of the
 * request, calls the matching service method and rebuilds the same message as the response. Each
 * response carries a boolean Result, then the method's out strings in parameter order. Request
 * fields are read before InitializeResponseMessage, because the response is written into the same
 * IMessage object.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace Your.Namespaces.Goes.Here
{
    /// <summary>
    /// Remote service of the data statistics: each call goes straight to one DataStatDAO created per
    /// service object. It serves the calls DataStatDAO holds; CreatChart and ChartCreator of
    /// IDataStatService have their logic nowhere.
    /// </summary>
    [Service(Name="DataStatService", InvokerClass=typeof(DataStatService_Invoker), ActivatorClass=typeof(DataStatService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    public class DataStatService : Service, IROService
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every call on one service object goes
        /// to the same DAO.
        /// </summary>
        private ContractMgrService.ROService.Logic.DataStat.DataStatDAO DSD;

        public DataStatService() : base()
        {
            DSD = new ContractMgrService.ROService.Logic.DataStat.DataStatDAO();
        }

        /// <summary>
        /// Returns the DAO's result unchanged; ErrMsg holds whatever text the DAO sets, and the
        /// invoker sends it back whether the result is true or false.
        /// </summary>
        public virtual bool SaveChartScheme(string DataXml, out string ErrMsg)
        {
            return DSD.SaveChartScheme(DataXml, out ErrMsg);
        }

        /// <summary>
        /// ErrMsg comes in from the client; the DAO's error text stays on the server.
        /// </summary>
        public virtual bool UpDataChartScheme(string DataXml, string ErrMsg)
        {
            // The out argument is the local parameter, so the DAO's text replaces the client's
            // value only inside this method, and the invoker writes no ErrMsg back.
            return DSD.UpDataChartScheme(DataXml, out ErrMsg);
        }

        public virtual bool DelChartScheme(string ID, out string ErrMsg)
        {
            return DSD.DelChartScheme(ID, out ErrMsg);
        }

        /// <summary>
        /// dataXml and ErrMsg both come straight from the DAO, and the invoker writes both whatever
        /// Result is, so on a false Result the client still receives whatever dataXml the DAO set.
        /// </summary>
        public virtual bool GetChartScheme(string ID, out string dataXml, out string ErrMsg)
        {
            return DSD.GetChartScheme(ID, out dataXml, out ErrMsg);
        }

        /// <summary>
        /// The GUID out value goes to the client under the field name GUID, the same name
        /// GetChartDataXml and GetChartDataDSFromGUID read their key from.
        /// </summary>
        public virtual bool SaveChartDataXml(string DataXml, out string GUID, out string ErrMsg)
        {
            return DSD.SaveChartDataXml(DataXml, out GUID, out ErrMsg);
        }

        public virtual bool GetChartDataXml(string GUID, out string dataXml, out string ErrMsg)
        {
            return DSD.GetChartDataXml(GUID, out dataXml, out ErrMsg);
        }

        public virtual bool GetChartDataDSFromGUID(string GUID, string SearchFieldItem, out string dataXml, out string ErrMsg)
        {
            return DSD.GetChartDataDSFromGUID(GUID, SearchFieldItem, out dataXml, out ErrMsg);
        }
    }

    /// <summary>
    /// Server-side dispatcher: reads the fields DataStatService_Proxy writes, calls the service and
    /// writes back the fields the proxy reads, in its order.
    /// </summary>
    [RemObjects.SDK.Server.Invoker()]
    public class DataStatService_Invoker : Invoker
    {
        public static void Invoke_SaveChartScheme(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // The quoted field names are the wire contract with the client proxy: renaming a C#
            // parameter changes nothing on the wire, but changing a quoted name changes the
            // protocol.
            string DataXml = __Message.ReadAnsiString("DataXml");
            string ErrMsg;
            System.Boolean __Result = ((DataStatService)__Instance).SaveChartScheme(DataXml, out ErrMsg);

            // From here on the message is the response, and the service, interface and method
            // names go into it before any result field.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataStatService", "DataStatService", "SaveChartScheme");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();

            // No special response options are requested; every invoker method here sets None.
            __oResponseOptions = ResponseOptions.None;
        }

        public static void Invoke_UpDataChartScheme(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string DataXml = __Message.ReadAnsiString("DataXml");
            // ErrMsg is an input for this method alone, read as a second request field after
            // DataXml.
            string ErrMsg = __Message.ReadAnsiString("ErrMsg");
            System.Boolean __Result = ((DataStatService)__Instance).UpDataChartScheme(DataXml, ErrMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataStatService", "DataStatService", "UpDataChartScheme");
            __Message.WriteBoolean("Result", __Result);
            // The response holds only Result; unlike the other methods, no ErrMsg field is
            // written.
            __Message.FinalizeMessage();

            __oResponseOptions = ResponseOptions.None;
        }

        public static void Invoke_DelChartScheme(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string ID = __Message.ReadAnsiString("ID");
            string ErrMsg;
            System.Boolean __Result = ((DataStatService)__Instance).DelChartScheme(ID, out ErrMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataStatService", "DataStatService", "DelChartScheme");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();

            __oResponseOptions = ResponseOptions.None;
        }

        public static void Invoke_GetChartScheme(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string ID = __Message.ReadAnsiString("ID");
            string dataXml;
            string ErrMsg;
            // dataXml and ErrMsg are declared unassigned and are filled by the service call before
            // the response writes them.
            System.Boolean __Result = ((DataStatService)__Instance).GetChartScheme(ID, out dataXml, out ErrMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataStatService", "DataStatService", "GetChartScheme");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();

            __oResponseOptions = ResponseOptions.None;
        }

        public static void Invoke_SaveChartDataXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string DataXml = __Message.ReadAnsiString("DataXml");
            string GUID;
            string ErrMsg;
            System.Boolean __Result = ((DataStatService)__Instance).SaveChartDataXml(DataXml, out GUID, out ErrMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataStatService", "DataStatService", "SaveChartDataXml");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("GUID", GUID);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();

            __oResponseOptions = ResponseOptions.None;
        }

        public static void Invoke_GetChartDataXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string GUID = __Message.ReadAnsiString("GUID");
            string dataXml;
            string ErrMsg;
            System.Boolean __Result = ((DataStatService)__Instance).GetChartDataXml(GUID, out dataXml, out ErrMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataStatService", "DataStatService", "GetChartDataXml");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();

            __oResponseOptions = ResponseOptions.None;
        }

        /// <summary>
        /// The request fields are read in the order GUID, then SearchFieldItem, matching the
        /// service method's parameter order.
        /// </summary>
        public static void Invoke_GetChartDataDSFromGUID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string GUID = __Message.ReadAnsiString("GUID");
            string SearchFieldItem = __Message.ReadAnsiString("SearchFieldItem");
            string dataXml;
            string ErrMsg;
            System.Boolean __Result = ((DataStatService)__Instance).GetChartDataDSFromGUID(GUID, SearchFieldItem, out dataXml, out ErrMsg);

            __Message.InitializeResponseMessage(__ServerChannelInfo, "DataStatService", "DataStatService", "GetChartDataDSFromGUID");
            __Message.WriteBoolean("Result", __Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("ErrMsg", ErrMsg);
            __Message.FinalizeMessage();

            __oResponseOptions = ResponseOptions.None;
        }
    }

    /// <summary>
    /// The activator creates a new DataStatService for each CreateInstance call.
    /// </summary>
    [RemObjects.SDK.Activator()]
    public class DataStatService_Activator : ServiceActivator
    {
        /// <summary>
        /// Each created instance gets its own DataStatDAO through the parameterless constructor.
        /// </summary>
        public override IROService CreateInstance() { return new DataStatService(); }
    }
}
