/*
 * Client proxy for the remote BizHandOverRemService in the RemObjects SDK library
 * BizHandOverRemLibrary, plus a factory that builds it. Every proxy method uses the shared
 * __Message in a fixed sequence. It initialises the request with the channel, library, active
 * interface name and method name, writes the arguments by name, finalises, and dispatches over
 * __ClientChannel. It then reads the Boolean Result and the outStr and ErrMsg strings, and clears
 * the message. The argument names and types written here are what the server reads, so they must
 * stay in step with the service definition.
 */
namespace MinoLix.Rem.BizHandOver
{
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using RemObjects.SDK;
    using RemObjects.SDK.Types;
    
    
    /// <summary>
    /// Implements IBizHandOverRemService on top of the Proxy base, which supplies __Message,
    /// __ClientChannel and the active interface name.
    /// </summary>
    public class BizHandOverRemService_Proxy : Proxy, IBizHandOverRemService, IROService
    {
        /// <summary>
        /// Takes an explicit message and channel; the overload with aOverrideInterfaceName passes
        /// an interface name to the base instead of relying on __GetInterfaceName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BizHandOverRemService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
                base(aMessage, aClientChannel)
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BizHandOverRemService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
                base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }
        
        /// <summary>
        /// Takes the message and channel from an IRemoteService instead of receiving them
        /// separately.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BizHandOverRemService_Proxy(IRemoteService aRemoteService) : 
                base(aRemoteService)
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BizHandOverRemService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
                base(aRemoteService, aOverrideInterfaceName)
        {
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName()
        {
            // Interface name used for requests unless an override name was given at construction.
            return "BizHandOverRemService";
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetBizHandOverInfoByGNID(int GNID, out string outStr, out string ErrMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BizHandOverRemLibrary", __GetActiveInterfaceName()
                        , "GetBizHandOverInfoByGNID");
            // GNID is sent as a 32-bit integer under the name "GNID".
            __Message.WriteInt32("GNID", GNID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // Replies are read only after Dispatch returns, in the order Result, outStr, ErrMsg,
            // with both strings read as ANSI strings.
            bool __Result = __Message.ReadBoolean("Result");
            outStr = __Message.ReadAnsiString("outStr");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            // Clear resets the shared message for the next call; if Dispatch or a read throws,
            // this line is not reached.
            __Message.Clear();
            return __Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetDetailBizHandOverInfoByID(int ID, out string outStr, out string ErrMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BizHandOverRemLibrary", __GetActiveInterfaceName()
                        , "GetDetailBizHandOverInfoByID");
            // Same sequence as GetBizHandOverInfoByGNID, keyed by a single ID instead.
            __Message.WriteInt32("ID", ID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __Result = __Message.ReadBoolean("Result");
            outStr = __Message.ReadAnsiString("outStr");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear();
            return __Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetBizHandOverInfoByDate(int GNID, System.DateTime date, out string outStr, out string ErrMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BizHandOverRemLibrary", __GetActiveInterfaceName()
                        , "GetBizHandOverInfoByDate");
            __Message.WriteInt32("GNID", GNID);
            // The date is written after GNID as a DateTime parameter named "date".
            __Message.WriteDateTime("date", date);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __Result = __Message.ReadBoolean("Result");
            outStr = __Message.ReadAnsiString("outStr");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear();
            return __Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetBizHandOverInfoByPeriod(int GNID, System.DateTime BeginDate, System.DateTime EndDate, out string outStr, out string ErrMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BizHandOverRemLibrary", __GetActiveInterfaceName()
                        , "GetBizHandOverInfoByPeriod");
            __Message.WriteInt32("GNID", GNID);
            // BeginDate is written before EndDate, each under its own parameter name.
            __Message.WriteDateTime("BeginDate", BeginDate);
            __Message.WriteDateTime("EndDate", EndDate);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __Result = __Message.ReadBoolean("Result");
            outStr = __Message.ReadAnsiString("outStr");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear();
            return __Result;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool GetBizHandOverInfoByBracer(int GNID, string UserID, out string outStr, out string ErrMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BizHandOverRemLibrary", __GetActiveInterfaceName()
                        , "GetBizHandOverInfoByBracer");
            __Message.WriteInt32("GNID", GNID);
            // UserID is written as an ANSI string after GNID.
            __Message.WriteAnsiString("UserID", UserID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool __Result = __Message.ReadBoolean("Result");
            outStr = __Message.ReadAnsiString("outStr");
            ErrMsg = __Message.ReadAnsiString("ErrMsg");
            __Message.Clear();
            return __Result;
        }
    }
    
    
    /// <summary>
    /// Factory that returns the proxy typed as IBizHandOverRemService, so callers use only the
    /// interface.
    /// </summary>
    public class CoBizHandOverRemService
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IBizHandOverRemService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new BizHandOverRemService_Proxy(aMessage, aClientChannel);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static IBizHandOverRemService Create(IRemoteService aRemoteService)
        {
            return new BizHandOverRemService_Proxy(aRemoteService);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CoBizHandOverRemService()
        {
        }
    }
}
