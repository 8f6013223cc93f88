/*
 * Remote service for workflow monitoring that forwards each call, with its XML or key arguments,
 * to a workflow business-logic object created in the constructor. Every method returns that
 * object's bool result and passes dataXml and errMsg out unchanged. No validation or conversion
 * happens here. The ServiceAttribute ties the service name WorkFlowWatch to its invoker and
 * activator classes, so that name is the one callers use.
 */
namespace Your.Namespaces.Goes.Here {
    using System.ComponentModel;
    using RemObjects.SDK.Server;
    using RemObjects.SDK;
    
    
    [RemObjects.SDK.Server.ServiceAttribute(Name="WorkFlowWatch", InvokerClass=typeof(WorkFlowWatch_Invoker), ActivatorClass=typeof(WorkFlowWatch_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
    public class WorkFlowWatch : RemObjects.SDK.Server.Service, IWorkFlowWatch, RemObjects.SDK.IROService {
        
        private System.ComponentModel.Container components = null;
        
        private MinoLix.Biz.WorkFlowWatch.WorkFlowWatchBL flowWatchBL;
        
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public WorkFlowWatch() {
            InitializeComponent();
            // The business-logic object is created after InitializeComponent and belongs to this
            // service instance; every method uses it.
            this.flowWatchBL = new MinoLix.Biz.WorkFlowWatch.WorkFlowWatchBL();
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void InitializeComponent() {
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool aDisposing) {
            if ((aDisposing && (components != null))) {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// The raw xml string goes to the business object as is, and errMsg carries its error text
        /// back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool UpdateRunStatus(string xml, out string errMsg) {
            return flowWatchBL.UpdateRunStatus(xml,out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetApproveRecords(string xml, out string dataXml, out string errMsg) {
            return flowWatchBL.GetApproveRecords(xml,out dataXml,out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool UpdateApproveUser(string xml, out string errMsg) {
            return flowWatchBL.UpdateApproveUser(xml,out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetApproveModuleList(out string dataXml, out string errMsg) {
            return flowWatchBL.GetApproveModuleList(out dataXml,out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool UpdateTimeLimit(string xml, out string errMsg) {
            return flowWatchBL.UpdateTimeLimit(xml,out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetBindData(string field, string vlaue, string table, out string dataXml, out string errMsg) {
            // Arguments are passed through in the same order, including the parameter spelled
            // vlaue.
            return flowWatchBL.GetBindData(field,vlaue,table,out dataXml, out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetAppChangeApplication(string xml, out string dataXml, out string errMsg) {
            return flowWatchBL.GetAppChangeApplication(xml,out dataXml,out errMsg);
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool RejectAppChange(string appChangeID, string rejectSay, string flowInstanceID, string approveID, out string errMsg) {
            // All four identifiers reach the business object as strings; this layer does no
            // parsing.
            return flowWatchBL.RejectAppChange(appChangeID,rejectSay,flowInstanceID,approveID,out errMsg);
        }
    }
}
