/*
 * Exposes the audit individuation configuration calls as a RemObjects SDK service; the Service
 * attribute ties it to its invoker and activator classes, which create instances and dispatch
 * incoming messages to these methods. Each interface method passes its arguments and out
 * parameters straight to one AuditIndividuationConfigBiz created in the constructor, so results
 * and error texts come from that object.
 */
using System.ComponentModel;
using System.Windows.Forms;
using MinoLix.BL.ROService.AuditIndividuationConfig;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

namespace MinoLix.Rem.ROService.AuditIndividuationConfig
{
    [Service(Name = "AuditIndividuationConfigService", InvokerClass = typeof(AuditIndividuationConfigService_Invoker), ActivatorClass = typeof(AuditIndividuationConfigService_Activator))]
    [StandardClassFactory]
    public class AuditIndividuationConfigService : RemObjects.SDK.Server.Service, IAuditIndividuationConfigService
    {
        private System.ComponentModel.Container components = null;
        private AuditIndividuationConfigBiz auditBiz;
        public AuditIndividuationConfigService()
            : base()
        {

            InitializeComponent();
        }

        private void InitializeComponent()
        {
            auditBiz = new AuditIndividuationConfigBiz();
        }

        protected override void Dispose(bool aDisposing)
        {
            if ((aDisposing) && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(aDisposing);
        }

        #region IAuditIndividuationConfigService 成员

        public virtual bool GetAuditorCongfigDs(string userid, out string dataXml, out string errMsg)
        {
            return auditBiz.GetAuditorCongfigDs(userid,out dataXml,out errMsg);
        }

        public virtual bool AddAuditorCongfig(string userID, int GNID, string auditUserID, string auditUserName, out string errMsg)
        {
            return auditBiz.AddAuditorCongfig(userID, GNID, auditUserID, auditUserName,out errMsg);
        }

        public virtual bool DeleteAuditConfig(string userID, string GNID, out string errMsg)
        {
            // GNID arrives as a string and is parsed here. A non-numeric or out-of-range value
            // throws before the business object runs, so in that case errMsg is never set.
            return auditBiz.DeleteAuditConfig(userID, int.Parse(GNID), out errMsg);
        }

        #endregion

    }
}
