/*
 * Client-side stub for a calculate operation. Calculate writes a string GUID, an integer GNID and
 * a key field name and value into the base proxy's message, then dispatches it. It reads back a
 * boolean and ErrMsg before clearing the message. CoCalculateField returns the proxy typed as
 * ICalculateField.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using MinoLix.Util.Xml;
using ContractMgrService.ROService.Logic;

namespace Your.Namespaces.Goes.Here {
  public class CalculateField_Proxy : RemObjects.SDK.Proxy,ICalculateField,IROService {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public CalculateField_Proxy(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public CalculateField_Proxy(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public CalculateField_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public CalculateField_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		protected override string __GetInterfaceName() { return "CalculateField"; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool Calculate(string @GUID, int @GNID, string @KeyFieldName, string @KeyFieldVal, out string @ErrMsg) {
      // The request uses NewLibrary as its first name together with the active interface name, so
      // the server must accept that pairing for Calculate.
      __Message.InitializeRequestMessage(__ClientChannel, "NewLibrary",__GetActiveInterfaceName(), "Calculate");
      __Message.@WriteAnsiString("GUID",@GUID);
      // GNID is the only parameter sent as Int32, and the others go as ANSI strings.
      __Message.@WriteInt32("GNID",@GNID);
      __Message.@WriteAnsiString("KeyFieldName",@KeyFieldName);
      __Message.@WriteAnsiString("KeyFieldVal",@KeyFieldVal);
      __Message.FinalizeMessage();
      // After dispatch the message holds the reply, so Result and ErrMsg are read from it before
      // it is cleared for the next call.
      __ClientChannel.Dispatch(__Message);
      bool @M_Result = __Message.@ReadBoolean("Result");
      @ErrMsg = __Message.@ReadAnsiString("ErrMsg");
      __Message.Clear();
      return @M_Result;
    }
  }
  /// <summary>
  /// Factory overloads matching the proxy's two constructors that take no override name.
  /// </summary>
  public class CoCalculateField {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static ICalculateField Create(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel) {  return (ICalculateField)(new CalculateField_Proxy(aMessage,aClientChannel));  }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static ICalculateField Create(RemObjects.SDK.IRemoteService aRemoteService) {  return (ICalculateField)(new CalculateField_Proxy(aRemoteService));  }
  }
}
