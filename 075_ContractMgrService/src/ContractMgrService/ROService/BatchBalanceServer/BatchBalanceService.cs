/*
 * Exposes batch settlement as a RemObjects SDK service whose methods each forward their arguments
 * to one BatchBalance object and return its boolean result. The XML payload and error text pass
 * back through out parameters. The constructor builds that BatchBalance object, so every call on a
 * service instance shares it. Two methods hand their arguments over in a different order from
 * their own signatures.
 */
namespace ContractMgrService.ROService.BatchBalanceServer
{
    using System;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using ContractMgrService.ROService.BatchBalanceServer;

    /// <summary>
    /// 批量结算服务
    /// </summary>
    [ClassFactories.StandardClassFactory()]
    [Service(Name = "BatchBalanceService", InvokerClass = typeof(BatchBalanceService_Invoker), ActivatorClass = typeof(BatchBalanceService_Activator))]
    public class BatchBalanceService : Service, IBatchBalanceService, IROService
    {

        /// <summary>
        /// Stays null because InitializeComponent assigns nothing, so Dispose skips it through its
        /// null check.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Does the real work for every service method. It is assigned only in the constructor, so
        /// no method can be called before construction has finished.
        /// </summary>
        private BatchBalance batchBalance = null;

        /// <summary>
        /// 批量结算服务
        /// </summary>
        public BatchBalanceService()
            : base()
        {
            InitializeComponent();
            // One BatchBalance is created for each service instance, not for each call. How long
            // it lives depends on the activator named in the Service attribute.
            batchBalance = new BatchBalance(); ;
        }

        private void InitializeComponent()
        {
            //
            // Remoting Object : BatchBalanceService
            //

        }

        /// <summary>
        /// Releases components only when disposing explicitly rather than from a finalizer. It then
        /// always lets the base Service finish its own cleanup.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }

        #region 获取合同信息


        /// <summary>
        /// 根据合同ID 获取合同的相关信息,包含实际结算信息
        /// </summary>
        /// <param name="contractId">合同ID</param>
        /// <param name="dataXml">返回的合同相关信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public virtual bool GetContractInfo(string contractId, out string dataXml, out string errMsg)
        {
            // Success and failure come from BatchBalance unchanged. errMsg is only meaningful when
            // the result is false.
            return batchBalance.GetContractInfo(contractId, out dataXml, out errMsg);
        }

        #endregion

        #region 获取预计结算信息

        /// <summary>
        /// 根据合同ID 获取计划的结算日期，和结算金额
        /// </summary>
        /// <param name="contractId">合同ID</param>
        /// <param name="dataXml">落实预计结算信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public virtual bool GetSumBalancePlan(string contractId, out string dataXml, out string errMsg)
        {
            return batchBalance.GetSumBalancePlan(contractId, out dataXml, out errMsg);
        }

        #endregion

        #region 获取结算指示|结算类别|结算性质|批量结算

        /// <summary>
        /// 获取结算指示
        /// </summary>
        /// <param name="language">语言</param>
        /// <param name="funId">功能编号</param>
        /// <param name="dataXml">结算指示信息的Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public virtual bool GetBalanceDir(string language,int funId, out string dataXml, out string errMsg)
        {
            // The service takes language before funId, but BatchBalance.GetBlanceDir takes funId
            // first. Keep this swap if either signature changes.
            return batchBalance.GetBlanceDir(funId, language, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取结算类别
        /// </summary>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public virtual bool GetBalanceType(out string dataXml, out string errMsg)
        {
            // Takes no input. The types come back as XML in dataXml.
            return batchBalance.GetBalanceType(out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取结算性质
        /// </summary>
        /// <param name="dataXml"></param>
        /// <returns></returns>
        public virtual bool GetBalanceCharacter(out string dataXml, out string errMsg)
        {
            return batchBalance.GetBalanceCharacter(out dataXml, out errMsg);
        }


        /// <summary>
        /// 批量结算
        /// </summary>
        /// <param name="contractInfoXml"></param>
        /// <param name="detailBalanceXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool AddBatchBalanceDetail(string contractInfoXml, string detailBalanceXml, out string errMsg)
        {
            // The arguments are swapped here too: detailBalanceXml goes first and contractInfoXml
            // second, matching BatchBalance's order.
            return batchBalance.AddBatchBalanceDetail(detailBalanceXml, contractInfoXml, out errMsg);
        }

        #endregion
    }
}
