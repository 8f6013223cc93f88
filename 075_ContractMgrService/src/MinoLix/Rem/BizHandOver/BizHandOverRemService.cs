/*
 * Server-side RemObjects service that answers handover queries. It forwards every call, with its
 * arguments and out values unchanged, to one BizHandOverBL created in the constructor. The Service
 * attribute names the invoker and activator classes the framework uses to unpack requests and
 * create instances.
 */
using System;
using RemObjects.SDK.Server;
using RemObjects.SDK;
using MinoLix.Biz.HandOver;
using System.ComponentModel;

namespace MinoLix.Rem.BizHandOver
{
    [Service(  Name="BizHandOverRemService"  , InvokerClass=typeof(BizHandOverRemService_Invoker), ActivatorClass=typeof(BizHandOverRemService_Activator ) )]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    public class BizHandOverRemService : RemObjects.SDK.Server.Service, IBizHandOverRemService
    {
        private System.ComponentModel.Container components;
        /// <summary>
        /// Created once per service instance in InitializeComponent; every method below relies on
        /// it being non-null.
        /// </summary>
        private BizHandOverBL BizHandOverBLObj;
        public BizHandOverRemService()
        {
             InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.BizHandOverBLObj = new MinoLix.Biz.HandOver.BizHandOverBL();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }
        /// <summary>
        /// Result, outStr and ErrMsg all come from the business layer; this class adds no checks or
        /// conversion.
        /// </summary>
        public virtual bool GetBizHandOverInfoByGNID(int GNID, out string outStr, out string ErrMsg)
        {
            return this.BizHandOverBLObj.GetBizHandOverInfoByGNID(GNID, out outStr, out ErrMsg);
        }
        public virtual bool GetDetailBizHandOverInfoByID(int ID, out string outStr, out string ErrMsg)
        {
            return this.BizHandOverBLObj.GetDetailBizHandOverInfoByID(ID, out outStr, out ErrMsg);
        }
        public virtual bool GetBizHandOverInfoByDate(int GNID, DateTime date, out string outStr, out string ErrMsg)
        {
            return this.BizHandOverBLObj.GetBizHandOverInfoByDate(GNID, date, out outStr, out ErrMsg);
        }
        public virtual bool GetBizHandOverInfoByPeriod(int GNID, DateTime BeginDate, DateTime EndDate, out string outStr, out string ErrMsg)
        {
            return this.BizHandOverBLObj.GetBizHandOverInfoByPeriod(GNID, BeginDate, EndDate, out outStr, out ErrMsg);
        }
        public virtual bool GetBizHandOverInfoByBracer(int GNID, string UserID, out string outStr, out string ErrMsg)
        {
            return this.BizHandOverBLObj.GetBizHandOverInfoByBracer(GNID, UserID, out outStr, out ErrMsg);
        }
    }
}
