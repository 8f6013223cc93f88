/*
 * Client proxy that turns each DataStatService operation into one remote call through a RemObjects
 * SDK message and client channel. Each method runs the same sequence on the shared __Message:
 * initialize a request for the operation, write the inputs by name, finalize, dispatch over the
 * channel, read "Result" and then any out values, and clear the message. Because one message
 * object carries both request and response, these steps must stay in this order, and reads must
 * come after Dispatch. CoDataStatService builds proxies and returns them as IDataStatService, so
 * callers depend on the interface and not on this class.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace Your.Namespaces.Goes.Here
{
    // DataStatService_Proxy
    public class DataStatService_Proxy : RemObjects.SDK.Proxy, IDataStatService, RemObjects.SDK.IROService
    {
        /// <summary>
        /// Builds the proxy from an explicit message and channel, which every call later reuses.
        /// </summary>
        public DataStatService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// aOverrideInterfaceName changes the name __GetActiveInterfaceName returns, while each
        /// request still names "DataStatService" as its service.
        /// </summary>
        public DataStatService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Takes its message and channel from an existing remote service object.
        /// </summary>
        public DataStatService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public DataStatService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Returned as the default interface name when no override is given.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "DataStatService";
        }

        /// <summary>
        /// Sends DataXml as an ANSI string and gets back a success flag and error text.
        /// </summary>
        public virtual bool SaveChartScheme(string DataXml, out string ErrMsg)
        {
            // The third argument comes from __GetActiveInterfaceName, so a constructor override
            // affects every request.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "DataStatService", this.__GetActiveInterfaceName(), "SaveChartScheme");
            this.__Message.WriteAnsiString("DataXml", DataXml);
            this.__Message.FinalizeMessage();
            // Dispatch sends the request and fills the same message with the server's reply, which
            // the reads below depend on.
            this.__ClientChannel.Dispatch(this.__Message);
            // The reply is read by parameter name, starting with "Result", which every method in
            // this class reads.
            bool result = this.__Message.ReadBoolean("Result");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            // Clearing empties the shared message so the next call starts from a blank request. If
            // Dispatch or a read throws, this line is skipped and the exception goes to the
            // caller.
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// ErrMsg is written into the request as an input, and only "Result" is read back, so this
        /// call returns no error text.
        /// </summary>
        public virtual bool UpDataChartScheme(string DataXml, string ErrMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "DataStatService", this.__GetActiveInterfaceName(), "UpDataChartScheme");
            this.__Message.WriteAnsiString("DataXml", DataXml);
            this.__Message.WriteAnsiString("ErrMsg", ErrMsg);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends a scheme ID and reads back the success flag and error text.
        /// </summary>
        public virtual bool DelChartScheme(string ID, out string ErrMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "DataStatService", this.__GetActiveInterfaceName(), "DelChartScheme");
            this.__Message.WriteAnsiString("ID", ID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// On return, dataXml and ErrMsg are filled from the reply in the order they are read.
        /// </summary>
        public virtual bool GetChartScheme(string ID, out string dataXml, out string ErrMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "DataStatService", this.__GetActiveInterfaceName(), "GetChartScheme");
            this.__Message.WriteAnsiString("ID", ID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends DataXml, and the reply carries a GUID string along with the result and error text.
        /// </summary>
        public virtual bool SaveChartDataXml(string DataXml, out string GUID, out string ErrMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "DataStatService", this.__GetActiveInterfaceName(), "SaveChartDataXml");
            this.__Message.WriteAnsiString("DataXml", DataXml);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            // Both GUID and ErrMsg are ANSI strings taken from the reply.
            GUID = this.__Message.ReadAnsiString("GUID");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Fetches the data XML for a GUID, likely one returned by SaveChartDataXml, though the
        /// proxy only passes the string along.
        /// </summary>
        public virtual bool GetChartDataXml(string GUID, out string dataXml, out string ErrMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "DataStatService", this.__GetActiveInterfaceName(), "GetChartDataXml");
            this.__Message.WriteAnsiString("GUID", GUID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends both GUID and SearchFieldItem, and the reply carries filtered data XML.
        /// </summary>
        public virtual bool GetChartDataDSFromGUID(string GUID, string SearchFieldItem, out string dataXml, out string ErrMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "DataStatService", this.__GetActiveInterfaceName(), "GetChartDataDSFromGUID");
            this.__Message.WriteAnsiString("GUID", GUID);
            this.__Message.WriteAnsiString("SearchFieldItem", SearchFieldItem);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends the page size, the ID strings, the comparison data and the StatWay integer, and
        /// returns the produced file as binary data.
        /// </summary>
        public virtual bool CreatChart(int PageHeight, int PageWidth, string GUIDList, string ChartSchemaID, string CompareFieldXml,
            string CompareFieldData, int StatWay, string ChartType, out RemObjects.SDK.Types.Binary FileBinary, out string ErrMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "DataStatService", this.__GetActiveInterfaceName(), "CreatChart");
            // The integers go over as Int32 and the text fields as ANSI strings, matching the
            // parameter names the server expects.
            this.__Message.WriteInt32("PageHeight", PageHeight);
            this.__Message.WriteInt32("PageWidth", PageWidth);
            this.__Message.WriteAnsiString("GUIDList", GUIDList);
            this.__Message.WriteAnsiString("ChartSchemaID", ChartSchemaID);
            this.__Message.WriteAnsiString("CompareFieldXml", CompareFieldXml);
            this.__Message.WriteAnsiString("CompareFieldData", CompareFieldData);
            this.__Message.WriteInt32("StatWay", StatWay);
            this.__Message.WriteAnsiString("ChartType", ChartType);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            // Binary has no typed reader, so it is read with the generic Read call in the default
            // streaming format and cast back to Binary.
            FileBinary = (RemObjects.SDK.Types.Binary)this.__Message.Read("FileBinary", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Like CreatChart, but it takes the axis data sets, axis names and title directly instead
        /// of a chart scheme ID.
        /// </summary>
        public virtual bool ChartCreator(int PageHeight, int PageWidth, string GUIDList, string DataSetXAxisXml,
            string DataSetYAxisXml, string compareDataXml, string XAxisName, string YAxisName,
            string CharTitle, string ChartType, string CompareFieldXml, string CompareFieldData,
            int StatWay, out RemObjects.SDK.Types.Binary FileBinary, out string ErrMsg)
        {
            // The writes below follow the same name-keyed pattern, with thirteen inputs in the
            // method's parameter order.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "DataStatService", this.__GetActiveInterfaceName(), "ChartCreator");
            this.__Message.WriteInt32("PageHeight", PageHeight);
            this.__Message.WriteInt32("PageWidth", PageWidth);
            this.__Message.WriteAnsiString("GUIDList", GUIDList);
            this.__Message.WriteAnsiString("DataSetXAxisXml", DataSetXAxisXml);
            this.__Message.WriteAnsiString("DataSetYAxisXml", DataSetYAxisXml);
            this.__Message.WriteAnsiString("compareDataXml", compareDataXml);
            this.__Message.WriteAnsiString("XAxisName", XAxisName);
            this.__Message.WriteAnsiString("YAxisName", YAxisName);
            this.__Message.WriteAnsiString("CharTitle", CharTitle);
            this.__Message.WriteAnsiString("ChartType", ChartType);
            this.__Message.WriteAnsiString("CompareFieldXml", CompareFieldXml);
            this.__Message.WriteAnsiString("CompareFieldData", CompareFieldData);
            this.__Message.WriteInt32("StatWay", StatWay);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            // As in CreatChart, FileBinary is read with the generic Read call and cast to Binary
            // before ErrMsg is read.
            bool result = this.__Message.ReadBoolean("Result");
            FileBinary = (RemObjects.SDK.Types.Binary)this.__Message.Read("FileBinary", typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
            ErrMsg = this.__Message.ReadAnsiString("ErrMsg");
            this.__Message.Clear();
            return result;
        }
    }

    // CoDataStatService
    public class CoDataStatService
    {
        /// <summary>
        /// Returns the proxy typed as IDataStatService, and it uses the default interface name.
        /// </summary>
        public static IDataStatService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new DataStatService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Builds the proxy from an existing remote service, also with no interface-name override.
        /// </summary>
        public static IDataStatService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new DataStatService_Proxy(aRemoteService);
        }
    }
}
