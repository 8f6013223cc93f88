  /*
   * Server-side RemObjects service that exposes exchange-rate operations by forwarding each call
   * to one ExchangeRate object created with the service instance. Arguments and out values pass
   * through unchanged. It holds no logic of its own: each method's bool result, data XML and
   * errMsg come straight from ExchangeRate.
   */
  namespace ContractMgrService.ROService.SystemTools.ExchangeRate
  {
    using System;
    using RemObjects.SDK.Server;
    using RemObjects.SDK.Server.ClassFactories;
    using System.ComponentModel;
    using MinoLix.Util.Str;

    /// <summary>
    /// ServiceAttribute registers the service under the name ExchangeRateService and binds the
    /// invoker and activator classes that RemObjects uses to reach this type.
    /// </summary>
    [ServiceAttribute(Name="ExchangeRateService", InvokerClass=typeof(ExchangeRateService_Invoker), ActivatorClass=typeof(ExchangeRateService_Activator))]
    [StandardClassFactory()]
    public class ExchangeRateService : Service, IExchangeRateService
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created once in the constructor and used by every method, so any state ExchangeRate
        /// keeps lives as long as this service instance.
        /// </summary>
        private ExchangeRate exchangeRate;

        public ExchangeRateService()
        {
            InitializeComponent();
            exchangeRate = new ExchangeRate();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Disposes components only on an explicit dispose and only when it is set, then always
        /// lets the base Service dispose.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Dispose(bool aDisposing)
        {
            if ((aDisposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// Forwards to GetExchenageRate, spelled as it stands on ExchangeRate.
        /// </summary>
        public virtual bool GetExchangeRate(out string dataXml, out string errMsg)
        {
            return exchangeRate.GetExchenageRate(out dataXml, out errMsg);
        }

        public virtual bool Add(string currencyType, DateTime dTime, string rate, string auditingFlag, out string errMsg)
        {
            return exchangeRate.Add(currencyType, dTime, rate, auditingFlag, out errMsg);
        }

        public virtual bool Update(string ID, string currencyType, DateTime dTime, string rate, string auditingFlag, out string errMsg)
        {
            return exchangeRate.Update(ID, currencyType, dTime, rate, auditingFlag, out errMsg);
        }

        public virtual bool Delete(string ID, out string errMsg)
        {
            return exchangeRate.Delete(ID, out errMsg);
        }

        public virtual bool Unauditing(string ID, out string errMsg)
        {
            return exchangeRate.Unauditing(ID, out errMsg);
        }

        /// <summary>
        /// The return value reports whether the check ran, while isExist carries the answer;
        /// callers need both.
        /// </summary>
        public virtual bool IsExist(string currencyType, DateTime dTime, out bool isExist, out string errMsg)
        {
            return exchangeRate.IsExist(currencyType, dTime, out isExist, out errMsg);
        }

        public virtual bool GetMoneyType(out string dataXml, out string errMsg)
        {
            return exchangeRate.GetMoneyType(out dataXml, out errMsg);
        }

        public virtual bool IsAuditing(string ID, out bool haveAuditing, out string errMsg)
        {
            return exchangeRate.IsAuditing(ID, out haveAuditing, out errMsg);
        }

        public virtual bool GetExchenageRateByID(int RateID, out string dataXml, out string errMsg)
        {
            return exchangeRate.GetExchenageRateByID(RateID, out dataXml, out errMsg);
        }


    }
  } 
