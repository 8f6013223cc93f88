/*
 * Exposes a remote approval-record service with one operation. That operation loads assistance
 * data for a principal through an ApproveRecordDAO created with each service instance, and
 * serializes the result to XML. Success is reported as a boolean with an error message. Exceptions
 * are caught, logged through ErrLogger, and returned as text rather than thrown to the remote
 * caller.
 */
using System;
using System.ComponentModel;
using MinoLix.DA.WorkFlow;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.WorkFlow
{
    /// <summary>
    /// ApproveRecordService允许客户端调用审批服务
    /// </summary>
    /// <remarks>ApproveRecordService允许客户端调用审批服务</remarks>
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    [RemObjects.SDK.Server.Service(Name = "ApproveRecordService", InvokerClass = typeof(ApproveRecordService_Invoker), ActivatorClass = typeof(ApproveRecordService_Activator))]
    public class ApproveRecordService : RemObjects.SDK.Server.Service, IApproveRecordService, RemObjects.SDK.IROService
    {

        private System.ComponentModel.Container components;
        private ApproveRecordDAO dao;    //声明数据访问对象
        public ApproveRecordService() 
            : base()
        {
            // The DAO is created once per service instance, before InitializeComponent runs.
            dao = new ApproveRecordDAO();//实例化数据访问对象
            InitializeComponent();
        }


        private void InitializeComponent()
        {
        }


        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // The null check lets Dispose run when no container was ever created.
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }



        /// <summary>
        /// 根据授权人员获取协助人事信息
        /// </summary>
        public virtual bool GetAssistanceData(int GNID, string SourceID,string userID, out string dataXml, out string errMsg)
        {
            try
            {
                // The DAO result is converted to XML in the same expression, so an exception from
                // either the query or GetXml lands in the catch below.
                dataXml = dao.GetAssistanceDataByPrincipal(GNID, SourceID,userID).GetXml();
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                // Out parameters must be assigned on every path, so a failure returns empty XML
                // together with the exception message.
                dataXml = "";
                errMsg = ex.Message;
                ErrLogger.Error(ex);
                return false;
            }
        }
    }
}
