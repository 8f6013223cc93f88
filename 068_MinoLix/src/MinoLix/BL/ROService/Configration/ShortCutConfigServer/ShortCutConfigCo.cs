/*
 * Client-side stub for the remote ShortCutConfigService, paired with a factory class that returns
 * it as IShortCutConfigService. Each method runs the same round trip on the base Proxy's shared
 * message: start the request, write the string arguments, finalize, dispatch over the channel,
 * read Result and any output strings from the reply, then clear the message. The two read methods
 * take a user id and return dataXml and errMsg. The save method sends a user id together with a
 * configuration XML string and gets back only errMsg.
 */
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace MinoLix.BL.ROService.Configration.ShortCutConfigServer
{
    /// <summary>
    /// 代理
    /// </summary>
    public class ShortCutConfigService_Proxy : RemObjects.SDK.Proxy, IShortCutConfigService, RemObjects.SDK.IROService
    {
        public ShortCutConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The override name replaces the fixed one in every request, because each method passes
        /// __GetActiveInterfaceName() to InitializeRequestMessage.
        /// </summary>
        public ShortCutConfigService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public ShortCutConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public ShortCutConfigService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        protected override string __GetInterfaceName()
        {
            return "ShortCutConfigService";
        }

        public virtual bool GetPopedomList(string userId, out string dataXml, out string errMsg)
        {
            // Starts a request for GetPopedomList on the shared message; the other two methods
            // differ only in the method name and the strings they write and read.
            __Message.InitializeRequestMessage(__ClientChannel, "ShortCutConfigService", __GetActiveInterfaceName(), "GetPopedomList");
            __Message.WriteAnsiString("userId", userId);
            __Message.FinalizeMessage();

            // Dispatch waits for the reply and writes it into __Message, so the reads that follow
            // take the reply's fields by name from the same object.
            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing here leaves the message blank for the next call made through this proxy.
            __Message.Clear();
            return __result;
        }

        public virtual bool GetShortcutData(string userId, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ShortCutConfigService", __GetActiveInterfaceName(), "GetShortcutData");
            __Message.WriteAnsiString("userId", userId);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }

        /// <summary>
        /// Sends userId and then configXml; apart from Result, only errMsg is read back.
        /// </summary>
        public virtual bool SaveShortcutConfig(string userId, string configXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ShortCutConfigService", __GetActiveInterfaceName(), "SaveShortcutConfig");
            __Message.WriteAnsiString("userId", userId);
            __Message.WriteAnsiString("configXml", configXml);
            __Message.FinalizeMessage();

            __ClientChannel.Dispatch(__Message);
            bool __result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return __result;
        }
    }
}


/// <summary>
/// 创建类
/// </summary>
namespace MinoLix.BL.ROService.Configration.ShortCutConfigServer
{
    /// <summary>
    /// Only the message-and-channel and remote-service constructors are reachable through this
    /// factory; the override-name constructors must be called on the proxy directly.
    /// </summary>
    public class CoShortCutConfigService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IShortCutConfigService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new ShortCutConfigService_Proxy(aMessage, aClientChannel);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IShortCutConfigService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new ShortCutConfigService_Proxy(aRemoteService);
        }
    }
}
