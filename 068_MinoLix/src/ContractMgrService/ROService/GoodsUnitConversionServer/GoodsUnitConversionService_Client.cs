/*
 * Client side of a remote goods unit conversion service built on RemObjects SDK:
 * GoodsUnitConversionService_Proxy turns each interface call into a request message, and
 * CoGoodsUnitConversionService hands out proxies typed as IGoodsUnitConversionService. Every call
 * runs the same sequence on the proxy's one shared message. It initializes the message with the
 * service name, the active interface name and the method name, writes the inputs as named ANSI
 * strings, finalizes it and dispatches it through the client channel. It then reads the Boolean
 * "Result" and any out strings by name and clears the message. Outputs are read only after
 * Dispatch returns.
 */
using System;
using MinoLix;
using RemObjects.SDK.Server;
namespace ContractMgrService.ROService.GoodsUnitConversionServer
{
    /// <summary>
    /// 商品单位换算
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute("__DefaultInvoker")]
    [RemObjects.SDK.Server.DispInterfaceAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROGenerator", "11.1.0.250")]
    public class GoodsUnitConversionService_Proxy : RemObjects.SDK.Proxy, IGoodsUnitConversionService
    {
        /// <summary>
        /// 构建一个新的 GoodsUnitConversionService_Proxy 实例。
        /// </summary>
        /// <param name="aMessage">将用于呼叫调度的消息复本。</param>
        /// <param name="aClientChannel">将与该代理一起使用的客户端或双向频道。</param>
        public GoodsUnitConversionService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }
        
        /// <summary>
        /// 构建一个新的 GoodsUnitConversionService_Proxy 实例。
        /// </summary>
        /// <remarks>
        /// 在生成 dispinterface 代理时由 _intf 类使用。
        /// </remarks>
        /// <param name="aMessage">将用于呼叫调度的消息复本。</param>
        /// <param name="aClientChannel">将与该代理一起使用的客户端或双向频道。</param>
        /// <param name="aOverrideInterfaceName">将用作调度目标的自定义界面名称。</param>
        public GoodsUnitConversionService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }
        
        /// <summary>
        /// 构建一个新的 GoodsUnitConversionService_Proxy 实例。
        /// </summary>
        /// <param name="aRemoteService">对承载此服务的远程服务（通常是 ROBinMessage）的连接。</param>
        public GoodsUnitConversionService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }
        
        /// <summary>
        /// 构建一个新的 GoodsUnitConversionService_Proxy 实例。
        /// </summary>
        /// <param name="aRemoteService">对承载此服务的远程服务（通常是 ROBinMessage）的连接。</param>
        /// <param name="aOverrideInterfaceName">将用作调度目标的自定义界面名称。</param>
        public GoodsUnitConversionService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }
        
        /// <summary>
        /// 获取服务器期望调用的接口的名称。此名称可能与您在运行时执行的名称不同，
        /// 因为大多数服务器会允许您持有多个接口，而它们都映射到同一实际实现（亦称为“视图”）。
        /// --自动生成的实现
        /// 对于自动生成的代码通常会与传入请求的当前接口名称不同，因此您应重写此方法。
        /// </summary>
        /// <returns>服务器的接口名称。</returns>
        protected override System.String __GetInterfaceName()
        {
            // The same literal that each method below passes as the service name when it
            // initializes a request, so renaming one without the other makes the two disagree.
            return "GoodsUnitConversionService";
        }
        
        /// <returns>此调用的返回值将以 GetGoodsUnitInfo_Result、ErrMsg 输出。</returns>
        /// <param name="GoodsID">此参数将以“GoodsID”形式发送给服务器。</param>
        /// <param name="outXml"> 此参数将以“outXml”形式返回。</param>
        /// <param name="ErrMsg"> 此参数将以“ErrMsg”形式返回。</param>
        public virtual System.Boolean GetGoodsUnitInfo(System.String GoodsID, out System.String outXml, out System.String ErrMsg)
        {
        	// Initialization must come first: it ties the message to this proxy's channel and
        	// names the target method, and the writes that follow belong to that request.
        	__Message.InitializeRequestMessage(this.__ClientChannel, "GoodsUnitConversionService", this.__GetActiveInterfaceName(), "GetGoodsUnitInfo");
        	__Message.WriteAnsiString("GoodsID", GoodsID);
        	__Message.FinalizeMessage();
            // Dispatch sends the request over the channel, and the reads below take the reply from
            // the same __Message, so they only make sense after this returns.
            __ClientChannel.Dispatch(__Message);
            // The Boolean success flag comes back under the name "Result" and each out parameter
            // under its own name, read by the same names the server side uses for this method.
            System.Boolean __result = __Message.ReadBoolean("Result");
            outXml = __Message.ReadAnsiString("outXml");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            // Clear runs only after every read has succeeded; an exception from Dispatch or from a
            // read propagates to the caller before this line.
            __Message.Clear();
            return __result;
        }

        /// <returns>此调用的返回值将以 AddInfoToTable_Result、ErrMsg 输出。</returns>
        /// <param name="GoodsID">此参数将以“GoodsID”形式发送给服务器。</param>
        /// <param name="Unit"> 此参数将以“Unit”形式发送给服务器。</param>
        /// <param name="UnitChange"> 此参数将以“UnitChange”形式发送给服务器。</param>
        /// <param name="ErrMsg"> 此参数将以“ErrMsg”形式返回。</param>
        public virtual System.Boolean AddInfoToTable(System.String GoodsID, System.String Unit, System.String UnitChange, out System.String ErrMsg)
        {
        	// Three inputs, GoodsID, Unit and UnitChange, are written in that order, and only
        	// ErrMsg comes back besides the Boolean result.
        	__Message.InitializeRequestMessage(this.__ClientChannel, "GoodsUnitConversionService", this.__GetActiveInterfaceName(), "AddInfoToTable");
        	__Message.WriteAnsiString("GoodsID", GoodsID);
        	__Message.WriteAnsiString("Unit", Unit);
        	__Message.WriteAnsiString("UnitChange", UnitChange);
        	__Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear();
            return __result;
        }

        /// <returns>此调用的返回值将以 UpdateTableByGoodsID_Result、ErrMsg 输出。</returns>
        /// <param name="ID">此参数将以“ID”形式发送给服务器。</param>
        /// <param name="Unit"> 此参数将以“Unit”形式发送给服务器。</param>
        /// <param name="UnitChange"> 此参数将以“UnitChange”形式发送给服务器。</param>
        /// <param name="ErrMsg"> 此参数将以“ErrMsg”形式返回。</param>
        public virtual System.Boolean UpdateTableByGoodsID(System.String ID, System.String Unit, System.String UnitChange, out System.String ErrMsg)
        {
        	// Despite the method name, the key is sent under the field name "ID", not "GoodsID",
        	// followed by the Unit and UnitChange values.
        	__Message.InitializeRequestMessage(this.__ClientChannel, "GoodsUnitConversionService", this.__GetActiveInterfaceName(), "UpdateTableByGoodsID");
        	__Message.WriteAnsiString("ID", ID);
        	__Message.WriteAnsiString("Unit", Unit);
        	__Message.WriteAnsiString("UnitChange", UnitChange);
        	__Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear();
            return __result;
        }

        /// <returns>此调用的返回值将以 DelGoodsUnitInfoByID_Result、ErrMsg 输出。</returns>
        /// <param name="ID">此参数将以“ID”形式发送给服务器。</param>
        /// <param name="ErrMsg"> 此参数将以“ErrMsg”形式返回。</param>
        public virtual System.Boolean DelGoodsUnitInfoByID(System.String ID, out System.String ErrMsg)
        {
        	// Only the "ID" key is sent; the reply carries the Boolean result and ErrMsg.
        	__Message.InitializeRequestMessage(this.__ClientChannel, "GoodsUnitConversionService", this.__GetActiveInterfaceName(), "DelGoodsUnitInfoByID");
        	__Message.WriteAnsiString("ID", ID);
        	__Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __result = __Message.ReadBoolean("Result");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear();
            return __result;
        }
    }

    /// <summary>
    /// Factory class whose Create overloads each build a GoodsUnitConversionService_Proxy and
    /// return it typed as the interface, so callers depend only on IGoodsUnitConversionService.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("ROGenerator", "11.1.0.250")]
    public class CoGoodsUnitConversionService
    {
        /// <summary>
        /// Overload for callers that already hold a message and a client channel; the proxy
        /// dispatches every call through the given channel.
        /// </summary>
        public static IGoodsUnitConversionService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new GoodsUnitConversionService_Proxy(aMessage, aClientChannel);
        }
        
        /// <summary>
        /// Overload for callers that hold an IRemoteService connection, which the proxy's base
        /// constructor takes in place of a separate message and channel.
        /// </summary>
        public static IGoodsUnitConversionService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new GoodsUnitConversionService_Proxy(aRemoteService);
        }
    }
}
