/*
 * Exposes the GanttService remote service. Its one operation hands a plan identifier straight to a
 * GanttBL object that each service instance creates for itself, and returns that call's three XML
 * strings, error text and success flag unchanged. The service attribute links this class to
 * GanttService_Invoker, which unpacks request messages, and to GanttService_Activator, which
 * creates instances.
 */
using System.ComponentModel;
using System.Web;

namespace ContractMgrService.ROService.GanttService
{
    using System.ComponentModel;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    
    
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
    [RemObjects.SDK.Server.ServiceAttribute(Name="GanttService", InvokerClass=typeof(GanttService_Invoker), ActivatorClass=typeof(GanttService_Activator))]
    public class GanttService : RemObjects.SDK.Server.Service, IGanttService
    {
        private System.ComponentModel.Container components = null;
        private MinoLix.BL.Gantt.GanttBL bl;

        public GanttService()
        {
            //
            // This call is required by COM and should not be removed/modified.
            //
            this.InitializeComponent();
            // Each instance builds its own business-logic object in the constructor, so instances
            // share no state through this private field.
            bl = new MinoLix.BL.Gantt.GanttBL();
        }

        private void InitializeComponent()
        {
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// 获得ActionPlan所有Node的列表，包括日计划，月计划
        /// </summary>
        /// <param name="pDataXml">Node列表</param>
        /// <param name="pdDataXml">日计划列表</param>
        /// <param name="paDataXml">月计划跟进列表</param>
        /// <param name="ErrMsg">错误信息</param>
        /// <returns>成功true，失败false</returns>
        public bool GetGanttDS(string NodePlanID, out string pDataXml, out string pdDataXml, out string paDataXml, out string ErrMsg)
        {
            // Pure pass-through: the outcome, the three XML outputs and ErrMsg all come from
            // GanttBL.GetGanttDS.
            return bl.GetGanttDS(NodePlanID, out pDataXml, out pdDataXml, out paDataXml, out ErrMsg);
        }
    }
}
