/*
 * Server-side dispatch for RegionService. Each static method reads the named request fields, calls
 * the matching IRegionService method on the instance, and writes Result, dataXml and errMsg into
 * the same message as the response. Field names must match the ones the client proxy writes and
 * reads.
 */
namespace MinoLix.BL.ROService.RegionServer
{
    using RemObjects.SDK;
    using RemObjects.SDK.Server;

    [RemObjects.SDK.Server.Invoker]
    public class RegionService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public static void Invoke_GetCountry(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string str;
            string str2;
            // GetCountry has no request fields, so the service call comes first and the message is
            // then turned into the response.
            bool flag = ((IRegionService) __Instance).GetCountry(out str, out str2);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "RegionService", "RegionService", "GetCountry");
            __Message.WriteBoolean("Result", flag);
            __Message.WriteAnsiString("dataXml", str);
            __Message.WriteAnsiString("errMsg", str2);
            __Message.FinalizeMessage();
            // The response goes back with the default options.
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetProvince(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // Request values are read first, because the same message object is then initialized
            // and written as the response.
            string str = __Message.ReadAnsiString("country");
            string str2;
            string str3;
            bool flag = ((IRegionService) __Instance).GetProvince(str, out str2, out str3);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "RegionService", "RegionService", "GetProvince");
            __Message.WriteBoolean("Result", flag);
            __Message.WriteAnsiString("dataXml", str2);
            __Message.WriteAnsiString("errMsg", str3);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetCityAndPost(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // Same steps as GetProvince, keyed by province instead of country.
            string str = __Message.ReadAnsiString("province");
            string str2;
            string str3;
            bool flag = ((IRegionService) __Instance).GetCityAndPost(str, out str2, out str3);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "RegionService", "RegionService", "GetCityAndPost");
            __Message.WriteBoolean("Result", flag);
            __Message.WriteAnsiString("dataXml", str2);
            __Message.WriteAnsiString("errMsg", str3);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }
}
