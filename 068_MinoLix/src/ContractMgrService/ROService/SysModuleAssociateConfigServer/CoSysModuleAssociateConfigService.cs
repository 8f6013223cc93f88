namespace ContractMgrService.ROService.SysModuleAssociateConfigServer
{
    using RemObjects.SDK;
    using RemObjects.SDK.Types;

    /// <summary>
    ///   This is a proxy factory class. Use it to obtain a proxy to the dynamically assigned singleton instance of SysModuleAssociateConfigService, whatever this may be. If the Singleton hasn't been created it will be (unless on server side where it never is and still returns a valid object)
    /// </summary>
    public class CoSysModuleAssociateConfigService
    {
        /// <summary>
        ///   Returns a local proxy ISysModuleAssociateConfigService for use with AClientMessage and AClientChannel. You don't need to provide an implementation of ISysModuleAssociateConfigService, but should be able to cast the result to ISysModuleAssociateConfigService
        /// </summary>
        /// <param name="aMessage"> a Message instance </param>
        /// <param name="aClientChannel"> a IClientChannel instance </param>
        /// <returns>
        /// . </returns>
        public static ISysModuleAssociateConfigService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            // Every call builds a new proxy on the given message and channel. This class keeps no
            // instance.
            return new SysModuleAssociateConfigService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// You should not call this usually, unless you want to return to the default singleton. Use EasyConnect, and pass in channel and message instance instead
        /// </summary>
        /// <param name="aRemoteService"> no description available </param>
        /// <returns>
        /// . </returns>
        public static ISysModuleAssociateConfigService Create(IRemoteService aRemoteService)
        {
            // Builds the proxy from the message and channel already held by aRemoteService.
            return new SysModuleAssociateConfigService_Proxy(aRemoteService);
        }

        public CoSysModuleAssociateConfigService()
        {
        }
    }
}
