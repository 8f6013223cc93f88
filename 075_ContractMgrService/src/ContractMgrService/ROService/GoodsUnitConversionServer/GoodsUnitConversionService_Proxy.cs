/*
 * Client-side stub for the goods unit conversion remote service. Each method writes its arguments
 * into the message held by the base proxy and sends it over the client channel. It then reads the
 * boolean result and out strings from the reply. Every call runs initialize, write, finalize,
 * dispatch, read and clear in that order on the one message object, so a call has to finish
 * reading before the next one initializes it. CoGoodsUnitConversionService builds the proxy and
 * hands it back typed as the service interface.
 */
using System.Data.SqlClient;

using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Logic;
using MinoLix.Util.Str;

namespace ContractMgrService.ROService.GoodsUnitConversionServer {
  /// <summary>
  /// Implements the service interface by forwarding each call to the server through the message and
  /// channel kept by the base class.
  /// </summary>
  public class GoodsUnitConversionService_Proxy : RemObjects.SDK.Proxy,IGoodsUnitConversionService,IROService {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public GoodsUnitConversionService_Proxy(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public GoodsUnitConversionService_Proxy(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public GoodsUnitConversionService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public GoodsUnitConversionService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		protected override string __GetInterfaceName() { return "GoodsUnitConversionService"; }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool GetGoodsUnitInfo(string @goodsId,out string @outXml,out string @errMsg) {
      // Starts a request for the GetGoodsUnitInfo operation. Values are looked up by name, so the
      // parameter names written next must match what the server reads.
      __Message.InitializeRequestMessage(__ClientChannel, "GoodsUnitConversionService",__GetActiveInterfaceName(), "GetGoodsUnitInfo");
      __Message.@WriteAnsiString("goodsId",@goodsId);
      __Message.FinalizeMessage();
      // Sends the request and waits for the reply, which lands in the same message object, so the
      // reads below come from the server's response.
      __ClientChannel.Dispatch(__Message);
      // Reads Result, then outXml and errMsg, under the names the server wrote them.
      bool @M_Result = __Message.@ReadBoolean("Result");
      @outXml = __Message.@ReadAnsiString("outXml");
      @errMsg = __Message.@ReadAnsiString("errMsg");
      // Clears the message so the next call on this proxy starts from an empty request.
      __Message.Clear();
      return @M_Result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool AddInfoToTable(string @goodsId, string @Unit, string @UnitChange, out string @errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "GoodsUnitConversionService",__GetActiveInterfaceName(), "AddInfoToTable");
      __Message.@WriteAnsiString("goodsId",@goodsId);
      __Message.@WriteAnsiString("Unit",@Unit);
      __Message.@WriteAnsiString("UnitChange",@UnitChange);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool @M_Result = __Message.@ReadBoolean("Result");
      @errMsg = __Message.@ReadAnsiString("errMsg");
      __Message.Clear();
      return @M_Result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool UpdateTableByGoodsID(string @ID, string @Unit, string @UnitChange, out string @errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "GoodsUnitConversionService",__GetActiveInterfaceName(), "UpdateTableByGoodsID");
      __Message.@WriteAnsiString("ID",@ID);
      __Message.@WriteAnsiString("Unit",@Unit);
      __Message.@WriteAnsiString("UnitChange",@UnitChange);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool @M_Result = __Message.@ReadBoolean("Result");
      @errMsg = __Message.@ReadAnsiString("errMsg");
      __Message.Clear();
      return @M_Result;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool DelGoodsUnitInfoByID(string @ID,out string @errMsg) {
      __Message.InitializeRequestMessage(__ClientChannel, "GoodsUnitConversionService",__GetActiveInterfaceName(), "DelGoodsUnitInfoByID");
      __Message.@WriteAnsiString("ID",@ID);
      __Message.FinalizeMessage();
      __ClientChannel.Dispatch(__Message);
      bool @M_Result = __Message.@ReadBoolean("Result");
      @errMsg = __Message.@ReadAnsiString("errMsg");
      __Message.Clear();
      return @M_Result;
    }
  }
  /// <summary>
  /// Factory that returns the proxy through the interface, so callers depend only on
  /// IGoodsUnitConversionService.
  /// </summary>
  public class CoGoodsUnitConversionService {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static IGoodsUnitConversionService Create(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel) {  return (IGoodsUnitConversionService)(new GoodsUnitConversionService_Proxy(aMessage,aClientChannel));  }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static IGoodsUnitConversionService Create(RemObjects.SDK.IRemoteService aRemoteService) {  return (IGoodsUnitConversionService)(new GoodsUnitConversionService_Proxy(aRemoteService));  }
  }
}
