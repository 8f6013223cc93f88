/*
 * Exposes the employee queries as a remote service by forwarding each call unchanged to an
 * employee business service. That business service is obtained from a factory when the instance is
 * constructed. Results and error text come back only through the bool return value and the out
 * parameters.
 */
namespace MinoLix.Rem.Employee {
    using System.ComponentModel;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using RemObjects.SDK.Server.ClassFactories;

    [Service(Name = "EmpRemService", InvokerClass = typeof(EmpRemService_Invoker), ActivatorClass = typeof(EmpRemService_Activator))]
    [StandardClassFactoryAttribute()]
    public class EmpRemService : RemObjects.SDK.Server.Service, IEmpRemService {
        
        private System.ComponentModel.Container components;
        private MinoLix.Biz.Employee.IEmpService EmpService;

        public EmpRemService() {
            // The business service is created before InitializeComponent, once per service
            // instance, and all four methods use it.
            EmpService = MinoLix.Biz.Employee.EmpServiceFactory.CreateEmpServiceInstance();
            this.InitializeComponent();
        }

        private void InitializeComponent(){
        }

        protected override void Dispose(bool aDisposing) {
            if (aDisposing && (this.components != null)) {
                this.components.Dispose();
            }

            base.Dispose(aDisposing);
        }

        #region IEmpRemService Members

        /// <summary>
        /// Each call returns whatever the business service returns; no checks or conversions happen
        /// at this layer.
        /// </summary>
        public virtual bool GetEmpInfoByPostID(string userID,string postID, out string empInfo, out string errorInfo)
        {
            return EmpService.GetEmpInfoByPostID(userID, postID, out empInfo, out errorInfo);
        }

        public virtual bool GetEmpViewSchema(out string empViewSchema, out string errorInfo)
        {
            return EmpService.GetEmpViewSchema(out empViewSchema, out errorInfo);
        }

        public virtual bool GetApproveTimeLimit(string userIDList, out string dataXml, out string errMsg)
        {
            return EmpService.GetApproveTimeLimit(userIDList, out dataXml, out errMsg);
        }

        public virtual bool GetEmpByPostionID(string PostIDList, out string dataXml, out string errMsg)
        {
            return EmpService.GetEmpByPostionID(PostIDList, out dataXml, out errMsg);
        }
        #endregion
    }
}
