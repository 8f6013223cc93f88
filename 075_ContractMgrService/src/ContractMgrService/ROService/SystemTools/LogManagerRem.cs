/*
 * Serves log queries and deletions as a RemObjects SDK service by forwarding each ILogManagerRem
 * call to one LogManager. The constructor creates that LogManager through InitializeComponent.
 * Service method names differ from the LogManager methods they call; for example, DeleteSearchLog
 * goes to DelLogByCondition. Results and error text pass through unchanged.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using System.ComponentModel;
using MinoLix.BL.ROService.LogManagerServer;
namespace ContractMgrService.ROService.SystemTools
{
	/// <summary>
	/// Summary description for LogManager.
	/// </summary>
	[Service(Name="LogManagerRem",InvokerClass=typeof(LogManagerRem_Invoker),ActivatorClass=typeof(LogManagerRem_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
	public class LogManagerRem :  RemObjects.SDK.Server.Service, ILogManagerRem, RemObjects.SDK.IROService
	{
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// This is created once per service instance in InitializeComponent and used by every
        /// interface method.
        /// </summary>
        MinoLix.BL.ROService.LogManagerServer.LogManager logMgr;

		public LogManagerRem()
		{
			InitializeComponent();
		}

        #region 接口实现
        public virtual bool GetLogByCategory(string searchType, string searchWay, out string outXml, out string errMsg)
        {
             // Category lookups go to LogManager.GetLog, not to a method with the same name.
             return logMgr.GetLog(searchType, searchWay, out outXml, out errMsg);
        }//GetLogByCategory

        public virtual bool GetLogByPeriod(string searchType, DateTime startDate, DateTime endDate, out string outXml, out string errMsg)
        {
             return logMgr.GetLogByPeriod(searchType, startDate, endDate, out outXml, out errMsg);
        }//GetLogByPeriod

        public virtual bool GetLogSchema(string searchType, out string outXml, out string errMsg)
        {
            return logMgr.GetLogSchema(searchType, out outXml, out errMsg);
        }//GetLogSchema

        public virtual bool DeleteSingleLog(string deleteType, string ID, out string errMsg)
        {
             return logMgr.DelSingleLog(deleteType, ID, out errMsg);
        }//DeleteSingleLog

        public virtual bool DeleteSearchLog(string deleteType, string deleteCondition, out string errMsg)
        {
            return logMgr.DelLogByCondition(deleteType, deleteCondition, out errMsg);            
        }//DeleteSearchLog

        public virtual bool DeleteLogByPeriod(string deleteType, DateTime startDate, DateTime endDate, out string errMsg)
        {
            return logMgr.DelLogByPeriod(deleteType, startDate, endDate, out errMsg);            
        }//DeleteLogByPeriod
        #endregion


		#region diposeRegion
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool aDisposing )
		{
			// components is released only when disposing explicitly; the base cleanup runs in
			// either case.
			if( aDisposing && components != null )
				components.Dispose();
			base.Dispose( aDisposing );
		}


        private void InitializeComponent()
        {
            logMgr = new MinoLix.BL.ROService.LogManagerServer.LogManager();
        }

		#endregion
	}
}
