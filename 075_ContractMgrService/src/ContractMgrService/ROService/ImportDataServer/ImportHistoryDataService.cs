/*
 * Serves history-data import requests remotely. Each public method forwards its arguments
 * unchanged to one ImportHistoryDataServer object created in the constructor and returns that
 * object's success flag. Results and error text travel back through out strings. This class checks
 * no arguments itself and keeps no state besides that one worker object, so the calls can come in
 * any order.
 */
using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using System.Resources;
using ContractMgrService.ROService.Common;
using ContractMgrService.ROService.ImportDataServer;

namespace ContractMgrService.ROService.ImportDataServer
{
    /// <summary>
    /// 历史数据
    /// </summary>
    [StandardClassFactory]
    [Service(Name = "ImportHistoryDataService", InvokerClass = typeof(ImportHistoryDataService_Invoker), ActivatorClass = typeof(ImportHistoryDataService_Activator))]
    public class ImportHistoryDataService : Service, IImportHistoryDataService
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Worker object shared by all three remote methods of one service instance.
        /// </summary>
        ImportHistoryDataServer historyData = null;

        /// <summary>
        /// ImportHistoryDataService的构造函数
        /// </summary>
        public ImportHistoryDataService()
            : base()
        {
            InitializeComponent();
            // Assigned in the constructor, so it is in place before any remote method runs on the
            // instance.
            historyData = new ImportHistoryDataServer();
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            // The container is disposed only on an explicit Dispose and only if one was assigned;
            // the base call below runs in every case.
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }
        /// <summary>
        /// 根据功能ID、语言得到历史数据类型
        /// </summary>
        public virtual bool GetDataItem(int funId, string language, string userID, out string dataXml, out string errMsg)
        {
            // Forwards funId, language and userID unchanged; the item list comes back as the
            // dataXml string.
            return historyData.GetDataItem(funId, language, userID, out dataXml, out errMsg);
        }
        /// <summary>
        /// 引入数据单据
        /// </summary>
        /// <param name="getDataType">取数据类型</param>
        /// <param name="isValidateData">是否要验证数据正确性</param>
        public virtual bool GetImportData(int sourceMasterTableGNID, string sourceTableKeyFieldValue,
          int destTableGNID, GetDataType getDataType, bool isValidateData,
          out string masterTableMapFieldData, out string detailTableMapFieldData, out string errMsg)
        {
            // getDataType and isValidateData are forwarded untouched; master-table and
            // detail-table field mappings come back as two separate out strings.
            return historyData.GetImportData(sourceMasterTableGNID, sourceTableKeyFieldValue,
              destTableGNID, getDataType, isValidateData, out masterTableMapFieldData, out detailTableMapFieldData, out errMsg);
        }
        /// <summary>
        /// 获取引用单据
        /// </summary>
        public virtual bool GetCiteBillInfo(int mainFunId, int citeFunId, out string dataXml, out string errMsg)
        {
            // Forwards both function ids unchanged and returns the cite-bill information in
            // dataXml.
            return historyData.GetCiteBillInfo(mainFunId, citeFunId, out dataXml, out errMsg);
        }
    }
}
