using System.ComponentModel;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using MinoLix.Remind;

namespace MinoLix.BL.ROService.RemindServer
{
    /// <summary>
    /// Remote reminder service. It forwards both calls to a WorkReminder owned by this instance.
    /// The standard class factory decides how instances are created.
    /// </summary>
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
    [RemObjects.SDK.Server.ServiceAttribute(Name="RemindService", InvokerClass=typeof(MinoLix.BL.ROService.RemindServer.RemindService_Invoker), ActivatorClass=typeof(MinoLix.BL.ROService.RemindServer.RemindService_Activator))]
    public class RemindService : RemObjects.SDK.Server.Service, RemObjects.SDK.IROService
    {    
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created once per service instance in the constructor. Both reminder calls go through it.
        /// </summary>
        WorkReminder reminder;
        public RemindService()
        {
        
            InitializeComponent();
            
            reminder = new WorkReminder();
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            // Contained components are released only on explicit disposal, and the base class is
            // disposed afterwards.
            if (aDisposing)
            {
                if( components != null )
                    components.Dispose();
            }
            //
            // NOTE: base.dispose() must be called last!!!
            //
            base.Dispose(aDisposing);
        }
        
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }


        #region IRemindService 成员
       
        /// <summary>
        /// Pending work for the user. Note the output order dataXml then errMsg, the reverse of the
        /// delegation service's calls.
        /// </summary>
        public virtual bool GetWorkRemind(string userId, out string dataXml, out string errMsg)
        {
            return reminder.GetWorkRemind(userId, out dataXml, out errMsg);
        }
        /// <summary>
        /// Notification reminders for the user, with the same output order as GetWorkRemind.
        /// </summary>
        public virtual bool GetNotifyRemind(string userId, out string dataXml, out string errMsg)
        {
            return reminder.GetNotifyRemind(userId, out dataXml, out errMsg);
        }
        #endregion
    }
}
