/*
 * Constructors and interface name for the RecEdition proxy, each constructor forwarding its
 * arguments unchanged to the RemObjects base Proxy.
 */
using RemObjects.SDK;

namespace MinoLix.Rem.RecEdition
{
    public partial class RecEdtionRem_Proxy : RemObjects.SDK.Proxy, MinoLix.Rem.RecEdition.IRecEdtionRem, RemObjects.SDK.IROService
    {
      #region Methods
      public RecEdtionRem_Proxy(IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
  base(aMessage, aClientChannel)
 {
 }
      /// <summary>
      /// The override variants let the caller reach the service under another interface name.
      /// </summary>
      public RecEdtionRem_Proxy(IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
  base(aMessage, aClientChannel, aOverrideInterfaceName)
 {
 }
      public RecEdtionRem_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
                base(aRemoteService)
      {
                }
      public RecEdtionRem_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName)
      {
                }

      /// <summary>
      /// This is the name used when no override interface name is supplied.
      /// </summary>
      protected override string __GetInterfaceName()
      {
          return "RecEdtionRem";
      }
      #endregion
    }
}
