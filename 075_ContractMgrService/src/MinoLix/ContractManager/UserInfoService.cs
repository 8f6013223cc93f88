/*
 * A RemObjects SDK service that loads data about the logged-in user: the user record, operation
 * permissions, and two personality configurations. Each method forwards the user id to one
 * LoginUserInfoServer instance made in the constructor. Results come back only through the out
 * strings, because the methods return void. The Service attribute links this class to its invoker
 * and activator types.
 */
namespace MinoLix.ContractManager
{
    using ContractMgrService.ROService;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using RemObjects.SDK.Server.ClassFactories;
    
    [Service(Name="UserInfoService", InvokerClass=typeof(UserInfoService_Invoker), ActivatorClass=typeof(UserInfoService_Activator)), StandardClassFactory]
    public class UserInfoService : RemObjects.SDK.Server.Service, IUserInfoService, IROService
    {
        private Container components;
        /// <summary>
        /// Created once per service instance and shared by all four Load methods.
        /// </summary>
        private LoginUserInfoServer userInfoService;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserInfoService()
        {
            this.InitializeComponent();
            // Must be set before any Load call; otherwise the forwarding calls throw
            // NullReferenceException.
            this.userInfoService = new LoginUserInfoServer();
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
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
        /// No success flag is returned. A caller can only judge the outcome from the contents of
        /// dataXml and errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Load(string userID, out string dataXml, out string errMsg)
        {
            this.userInfoService.Load(userID, out dataXml, out errMsg);
        }
        
        /// <summary>
        /// Loads the user's operation permissions into dataXml, with errors in errMsg.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void LoadPopedomOperate(string userID, out string dataXml, out string errMsg)
        {
            this.userInfoService.LoadPopedomOperate(userID, out dataXml, out errMsg);
        }
        
        /// <summary>
        /// Returns the system personality configuration for this user through the out strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void LoadSysEMPersonalityConfig(string userID, out string dataXml, out string errMsg)
        {
            this.userInfoService.LoadSysEMPersonalityConfig(userID, out dataXml, out errMsg);
        }
        
        /// <summary>
        /// Returns the search personality configuration for this user through the out strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void LoadEMSearchPersonalityConfig(string userID, out string dataXml, out string errMsg)
        {
            this.userInfoService.LoadEMSearchPersonalityConfig(userID, out dataXml, out errMsg);
        }
    }
}
