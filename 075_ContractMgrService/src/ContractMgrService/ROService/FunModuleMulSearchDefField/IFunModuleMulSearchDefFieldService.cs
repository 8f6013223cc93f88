/*
 * Client-side RemObjects SDK proxy for a remote service that reads and updates a per-function
 * search-field configuration. Each call builds a request on the proxy's message object, sends it
 * over the client channel, and reads the result fields from the reply before clearing the message.
 * GetConfig sends a function id and gets back a success flag, an XML payload and an error text.
 * UpdateConfig sends a function id with a search-field string and gets back a flag and an error
 * text. CoFunModuleMulSearchDefFieldService is the factory that hands the proxy out typed as the
 * service interface.
 */
using System;

using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.Common;

using MinoLix.Util.Xml;

namespace ContractMgrService.ROService.FunModuleMulSearchDefField
{
    /// <summary>
    /// The base Proxy supplies the message and channel plumbing; this class only maps each
    /// interface method onto a named remote call.
    /// </summary>
    public class FunModuleMulSearchDefFieldService_Proxy : RemObjects.SDK.Proxy, IFunModuleMulSearchDefFieldService, RemObjects.SDK.IROService
    {


      /// <summary>
      /// Binds the proxy to an explicit message format and transport channel.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public FunModuleMulSearchDefFieldService_Proxy(IMessage aMessage, IClientChannel aClientChannel): base(aMessage, aClientChannel) {}

      /// <summary>
      /// Same as above, but the given interface name replaces the default one when requests are
      /// built.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public FunModuleMulSearchDefFieldService_Proxy(IMessage aMessage, IClientChannel aClientChannel, String aOverrideInterfaceName): base(aMessage, aClientChannel, aOverrideInterfaceName) {}

      /// <summary>
      /// Takes the message and channel from a remote service object that is already configured.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public FunModuleMulSearchDefFieldService_Proxy(IRemoteService aRemoteService): base(aRemoteService) {}

      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public FunModuleMulSearchDefFieldService_Proxy(IRemoteService aRemoteService, String aOverrideInterfaceName): base(aRemoteService, aOverrideInterfaceName) {}

      /// <summary>
      /// Default interface name, used when no override was passed to a constructor.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       protected override String __GetInterfaceName() {
        return "FunModuleMulSearchDefFieldService";
      }



      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public virtual bool GetConfig(
    int funId, 
    out String dataXml, 
    out String errMsg) {
        // The service name written here, "FunModuleMulSearchDefField", is set separately from the
        // interface name that __GetActiveInterfaceName supplies. The method name string must match
        // the server operation.
        __Message.InitializeRequestMessage(__ClientChannel, "FunModuleMulSearchDefField", this.__GetActiveInterfaceName(), "GetConfig");      
        // Parameters are written by name, and these names are part of the wire contract with the
        // server.
        __Message.WriteInt32("funId", funId);
        // Completes the request so it can be dispatched.
        __Message.FinalizeMessage();
        
        // When Dispatch returns, the same message object holds the server's reply, which is read
        // field by field below.
        __ClientChannel.Dispatch(__Message);
        // Result is the server method's boolean return; dataXml and errMsg are its out parameters,
        // read under the names the server writes them.
        bool result = __Message.ReadBoolean("Result");
        dataXml = __Message.ReadAnsiString("dataXml");
        errMsg = __Message.ReadAnsiString("errMsg");
        // Empties the message so the next call on this proxy starts from a clean request.
        __Message.Clear();

        return result;
      }

      /// <summary>
      /// Sends the function id and the search-field string to be stored; only a flag and an error
      /// text come back, with no data.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
       public virtual bool UpdateConfig(
    int funId, 
    String searchFields, 
    out String errMsg) {
        __Message.InitializeRequestMessage(__ClientChannel, "FunModuleMulSearchDefField", this.__GetActiveInterfaceName(), "UpdateConfig");      
        __Message.WriteInt32("funId", funId);
        __Message.WriteAnsiString("searchFields", searchFields);
        __Message.FinalizeMessage();
        
        __ClientChannel.Dispatch(__Message);
        bool result = __Message.ReadBoolean("Result");
        errMsg = __Message.ReadAnsiString("errMsg");
        __Message.Clear();

        return result;
      }


    }



    /// <summary>
    /// Factory that returns the proxy through the interface type, so callers depend only on
    /// IFunModuleMulSearchDefFieldService.
    /// </summary>
    public class CoFunModuleMulSearchDefFieldService
    {

      /// <summary>
      /// Pass the message format and channel that match the server's configuration.
      /// </summary>
      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static IFunModuleMulSearchDefFieldService Create(IMessage aMessage, IClientChannel aClientChannel) {
        return new FunModuleMulSearchDefFieldService_Proxy(aMessage, aClientChannel);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static IFunModuleMulSearchDefFieldService Create(IRemoteService aRemoteService) {
        return new FunModuleMulSearchDefFieldService_Proxy(aRemoteService);
      }
    }
}
