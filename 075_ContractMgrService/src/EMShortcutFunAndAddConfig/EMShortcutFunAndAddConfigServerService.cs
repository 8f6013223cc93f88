/*
 * A RemObjects SDK service for the user's shortcut functions. It loads permission lists, reads and
 * saves a user's shortcut configuration, and lists system modules. Every public method forwards
 * its arguments to one EMShortcutFunAndAddConfigBL object and returns that object's bool and out
 * strings unchanged. The Service attribute links this class to its invoker and activator types.
 */
namespace EMShortcutFunAndAddConfig
{
    using MinoLix.BL.ROService.EMShortcutFunAndAddConfig;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using RemObjects.SDK.Server.ClassFactories;
    
    [Service(Name="EMShortcutFunAndAddConfigServerService", InvokerClass=typeof(EMShortcutFunAndAddConfigServerService_Invoker), ActivatorClass=typeof(EMShortcutFunAndAddConfigServerService_Activator)), StandardClassFactory]
    public class EMShortcutFunAndAddConfigServerService : Service, IEMShortcutFunAndAddConfigServerService, IROService
    {
        private Container components;
        /// <summary>
        /// Unlike in the sibling services, this object is created inside InitializeComponent. That
        /// method must therefore run before any service method is called.
        /// </summary>
        private EMShortcutFunAndAddConfigBL BL;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMShortcutFunAndAddConfigServerService()
        {
            // Creates BL. Removing this call would leave BL null, and every method would then
            // throw NullReferenceException.
            this.InitializeComponent();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.BL = new EMShortcutFunAndAddConfigBL();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool aDisposing)
        {
            // Owned components are released only on an explicit dispose; base.Dispose always runs.
            if (aDisposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(aDisposing);
        }
        
        /// <summary>
        /// Takes a user id and returns permission data as XML in dataXml. Failure text comes back
        /// in ErrMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetPopedomList(string userId, out string dataXml, out string ErrMsg)
        {
            return this.BL.GetPopedomList(userId, out dataXml, out ErrMsg);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetShortcutData(string userId, out string dataXml, out string ErrMsg)
        {
            return this.BL.GetShortcutData(userId, out dataXml, out ErrMsg);
        }
        
        /// <summary>
        /// configXml is passed to the business layer unchanged. The bool result tells whether the
        /// save succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SaveShortcutData(string userId, string configXml, out string ErrMsg)
        {
            return this.BL.SaveShortcutData(userId, configXml, out ErrMsg);
        }
        
        /// <summary>
        /// The only call with no input. It returns the module list XML for all users alike.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetSysModuleListDS(out string dataXml, out string ErrMsg)
        {
            return this.BL.GetSysModuleListDS(out dataXml, out ErrMsg);
        }
    }
}
