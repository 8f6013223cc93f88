/*
 * Client-side proxy for the remote ShortCutConfigService, plus a factory that returns it as
 * IShortCutConfigService. All three calls are keyed by a user ID and follow one cycle on the
 * shared __Message: write inputs, finalize, dispatch over __ClientChannel, then read "Result" and
 * the out strings by name, then clear. The two read calls return XML in dataXml, and the save call
 * sends XML in configXml. Server-side failures come back as false plus errMsg.
 */
using System;
using RemObjects.SDK;

namespace MinoLix.BL.ROService.Configration.ShortCutConfigServer
{
    /// <summary>
    /// Constructors only forward to RemObjects.SDK.Proxy, which holds the message and channel used
    /// by every call below.
    /// </summary>
    public class ShortCutConfigService_Proxy : RemObjects.SDK.Proxy, MinoLix.BL.ROService.Configration.ShortCutConfigServer.IShortCutConfigService, RemObjects.SDK.IROService
    {
        public ShortCutConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {
        }

        public ShortCutConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, System.String aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public ShortCutConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService)
        {
        }

        public ShortCutConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, System.String aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Default name of the remote interface; __GetActiveInterfaceName may replace it when an
        /// override name was given to a constructor.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "ShortCutConfigService";
        }

        /// <summary>
        /// The out values are assigned only after Dispatch returns, and they are read in the order
        /// Result, dataXml, errMsg.
        /// </summary>
        public virtual bool GetPopedomList(System.String userId, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ShortCutConfigService", __GetActiveInterfaceName(), "GetPopedomList");
            __Message.WriteAnsiString("userId", userId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }

        /// <summary>
        /// Same signature and round trip as GetPopedomList, but it calls the server method
        /// "GetShortcutData".
        /// </summary>
        public virtual bool GetShortcutData(System.String userId, out System.String dataXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ShortCutConfigService", __GetActiveInterfaceName(), "GetShortcutData");
            __Message.WriteAnsiString("userId", userId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }

        /// <summary>
        /// Write call: it returns no data XML, only the success flag and error text.
        /// </summary>
        public virtual bool SaveShortcutConfig(System.String userId, System.String configXml, out System.String errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ShortCutConfigService", __GetActiveInterfaceName(), "SaveShortcutConfig");
            __Message.WriteAnsiString("userId", userId);
            __Message.WriteAnsiString("configXml", configXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            System.Boolean __RESULT = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return (System.Boolean)__RESULT;
        }
    }

    /// <summary>
    /// Factory returning the interface type, so callers stay independent of the proxy class.
    /// </summary>
    public class CoShortCutConfigService
    {
        public static MinoLix.BL.ROService.Configration.ShortCutConfigServer.IShortCutConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new MinoLix.BL.ROService.Configration.ShortCutConfigServer.ShortCutConfigService_Proxy(aMessage, aClientChannel);
        }

        public static MinoLix.BL.ROService.Configration.ShortCutConfigServer.IShortCutConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new MinoLix.BL.ROService.Configration.ShortCutConfigServer.ShortCutConfigService_Proxy(aRemoteService);
        }
    }
}
