/*
 * Connects remote calls to AssBinaryConfigService for RemObjects SDK. Each static invoker reads
 * its input by name from the request message and calls the service through
 * IAssBinaryConfigService. It then writes Result, dataXml and errMsg back and finalises the
 * response. The field names read and written must match those the client sends and expects, and
 * the activator supplies the service object.
 */
namespace DalleNix
{
    using RemObjects.SDK;
    using RemObjects.SDK.Server;

    /// <summary>
    /// 资产管理二进制定制服务调用器
    /// </summary>
    [InvokerAttribute]
    public class AssBinaryConfigService_Invoker : Invoker
    {
        public AssBinaryConfigService_Invoker()
        {
        }

        public static void Invoke_GetAssBinaryData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string innerXml = __Message.ReadAnsiString("innerXml");
            string dataXml;
            string errMsg;
            bool result = ((IAssBinaryConfigService)__Instance).GetAssBinaryData(innerXml, out dataXml, out errMsg);
            // The response is initialised only after the service call returns, so an exception
            // thrown by the service leaves this method before any response is written.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ObroTo", "AssBinaryConfigService", "GetAssBinaryData");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_CreateAssBtn(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // funcode arrives as a 32-bit integer and is passed straight to CreateAssBtn.
            int funcode = __Message.ReadInt32("funcode");
            string dataXml;
            string errMsg;
            bool result = ((IAssBinaryConfigService)__Instance).CreateAssBtn(funcode, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "ObroTo", "AssBinaryConfigService", "CreateAssBtn");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// 资产管理二进制定制服务激活器
    /// </summary>
    [ActivatorAttribute]
    public class AssBinaryConfigService_Activator : ServiceActivator
    {
        public AssBinaryConfigService_Activator()
        {
        }

        /// <summary>
        /// Returns a new AssBinaryConfigService on each call.
        /// </summary>
        public override IROService CreateInstance()
        {
            return new AssBinaryConfigService();
        }
    }
}
