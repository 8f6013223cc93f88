/*
 * Exposes a remote RemObjects SDK service named GetDataService that serves chart data. Each of its
 * four methods passes its arguments to a FlashChartDAO and returns that object's result and out
 * values unchanged. The FlashChartDAO is created in InitializeComponent, which the constructor
 * calls, so it exists before any service method runs.
 */
using System.ComponentModel;
using System.Management.Instrumentation;
using System.Windows.Forms;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Common;
using ContractMgrService.ROService.Configuration;
using System.Data.Common;
using MinoLix.DataBaseClient;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.Util.Str;
using System.Data.SqlClient;
using MinoLix.AutoCodeRule;
using MinoLix.Common;
using System.Net.Sockets;
using ContractMgrService.ROService.Logic;
using MinoLix.BL.ROService;

namespace Your.Namespaces.Goes.Here
{
    [Service(Name="GetDataService", InvokerClass=typeof(GetDataService_Invoker), ActivatorClass=typeof(GetDataService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    public class GetDataService:Service, IGetDataService
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// A single data-access object that serves every call on this service instance.
        /// </summary>
        private ContractMgrService.ROService.Logic.DataStat.FlashChartDAO FCB;

        public GetDataService() : base()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            FCB=new ContractMgrService.ROService.Logic.DataStat.FlashChartDAO();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && components != null)
                components.Dispose();

            base.Dispose(aDisposing);
        }

        public virtual bool GetFlashChartSchemeDS(int SchemeID, out string dataXml, out string errMsg)
        {
            return FCB.GetFlashChartSchemeDS(SchemeID, out dataXml, out errMsg);
        }

        public virtual bool GetChartSchemeDSForGraph(int SchemeID, out string dataXml, out string errMsg)
        {
            return FCB.GetChartSchemeDSForGraph(SchemeID, out dataXml, out errMsg);
        }

        /// <summary>
        /// Besides dataXml, returns two further out strings, DisposeDataType and
        /// OutX_AxisFieldType, exactly as FlashChartDAO sets them.
        /// </summary>
        public virtual bool GetModelTypChartData(int SchemeID, int OrdrID, int SearchYear, string UserId, out string dataXml, out string DisposeDataType, out string OutX_AxisFieldType, out string errMsg)
        {
            return FCB.GetModelTypChartData(SchemeID, OrdrID, SearchYear, UserId, out dataXml, out DisposeDataType, out OutX_AxisFieldType, out errMsg);
        }

        /// <summary>
        /// Same outputs as GetModelTypChartData, but the data is selected by guid instead of by
        /// search year.
        /// </summary>
        public virtual bool GetChartSourceDSByGuid(int SchemeID, int OrdrID, string guid, string UserId, out string dataXml, out string DisposeDataType, out string OutX_AxisFieldType, out string errMsg)
        {
            return FCB.GetChartSourceDSByGuid(SchemeID, OrdrID, guid, UserId, out dataXml, out DisposeDataType, out OutX_AxisFieldType, out errMsg);
        }

    }
}
