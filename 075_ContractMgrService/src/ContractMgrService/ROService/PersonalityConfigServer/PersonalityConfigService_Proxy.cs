/*
 * Client-side stub for the per-user personality configuration service. Each method writes the user
 * id, plus any XML or field list, into the base proxy's message and dispatches it over the client
 * channel. It then reads back the boolean result and out strings. Every method runs initialize,
 * write, finalize, dispatch, read and clear in that order on the one shared message, so a call
 * must finish before the next initializes it. CoPersonalityConfigService builds the proxy and
 * returns it as IPersonalityConfigService.
 */
using System.Data.SqlClient;

using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Logic;
using MinoLix.Util.Str;

namespace ContractMgrService.ROService.PersonalityConfigServer {
  /// <summary>
  /// Forwards each IPersonalityConfigService call to the remote server through the inherited
  /// message and channel.
  /// </summary>
  public class PersonalityConfigService_Proxy : RemObjects.SDK.Proxy,IPersonalityConfigService,IROService {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public PersonalityConfigService_Proxy(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public PersonalityConfigService_Proxy(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public PersonalityConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public PersonalityConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		protected override string __GetInterfaceName() { return "PersonalityConfigService"; }
    //获取某个人的个性化数据
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool GetPersonalityConfig(string @userID, string @fieldsNames,out string @dataXml,out string @errMsg) {
      // Sends userID and the fieldsNames string, and dataXml and errMsg are read from the reply
      // under those exact names.
      __Message.InitializeRequestMessage(__ClientChannel, "PersonalityConfigService",__GetActiveInterfaceName(), "GetPersonalityConfig");
      __Message.@WriteAnsiString("userID",@userID);
      __Message.@WriteAnsiString("fieldsNames",@fieldsNames);
      __Message.FinalizeMessage();
      // Dispatch sends the request and fills the same message with the reply, which is why the
      // reads follow it.
      __ClientChannel.Dispatch(__Message);
      // Values are read by name, so Result, dataXml and errMsg must be the names the server
      // writes.
      bool @M_Result = __Message.@ReadBoolean("Result");
      @dataXml = __Message.@ReadAnsiString("dataXml");
      @errMsg = __Message.@ReadAnsiString("errMsg");
      // Clearing leaves the message empty for the next call on this proxy.
      __Message.Clear();
      return @M_Result;
    }
    //更新某个人的个性化数据
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool UpdatePersonalityConfig(string @userID, string @xml,out string @errMsg) {
      // Sends the whole config as one xml string, and only a boolean and errMsg come back.
      __Message.InitializeRequestMessage(__ClientChannel, "PersonalityConfigService",__GetActiveInterfaceName(), "UpdatePersonalityConfig");
      __Message.@WriteAnsiString("userID",@userID);
      __Message.@WriteAnsiString("xml",@xml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool @M_Result = __Message.@ReadBoolean("Result");
      @errMsg = __Message.@ReadAnsiString("errMsg");
      __Message.Clear();
      return @M_Result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool DeletePersonalityConfig(string @userID,out string @errMsg) {
      // Only userID is sent, and the reply carries the boolean and errMsg.
      __Message.InitializeRequestMessage(__ClientChannel, "PersonalityConfigService",__GetActiveInterfaceName(), "DeletePersonalityConfig");
      __Message.@WriteAnsiString("userID",@userID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool @M_Result = __Message.@ReadBoolean("Result");
      @errMsg = __Message.@ReadAnsiString("errMsg");
      __Message.Clear();
      return @M_Result;
    }
		//插入结点
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool InsertPersonalityConfig(string @userID, string @xml, out string @errMsg) {
      // Writes the same two fields as the update call but names the InsertPersonalityConfig
      // operation, so the operation name alone decides which server method runs.
      __Message.InitializeRequestMessage(__ClientChannel, "PersonalityConfigService",__GetActiveInterfaceName(), "InsertPersonalityConfig");
      __Message.@WriteAnsiString("userID",@userID);
      __Message.@WriteAnsiString("xml",@xml);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool @M_Result = __Message.@ReadBoolean("Result");
      @errMsg = __Message.@ReadAnsiString("errMsg");
      __Message.Clear();
      return @M_Result;
    }
  }
  /// <summary>
  /// Factory returning the proxy typed as the interface, with the same two construction paths as
  /// its plain constructors.
  /// </summary>
  public class CoPersonalityConfigService {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static IPersonalityConfigService Create(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel) {  return (IPersonalityConfigService)(new PersonalityConfigService_Proxy(aMessage,aClientChannel));  }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static IPersonalityConfigService Create(RemObjects.SDK.IRemoteService aRemoteService) {  return (IPersonalityConfigService)(new PersonalityConfigService_Proxy(aRemoteService));  }
  }
}
