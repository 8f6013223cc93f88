/*
 * Unpacks RemObjects SDK request messages for HelpService and packs the replies. Each static
 * Invoke_ method reads its inputs from the message by name, casts the service instance to
 * IHelpService and calls the matching method. It then initialises the same message as the
 * response, writes Result and the out values by name, finalizes it and sets roDefault. Every input
 * is read before InitializeResponseMessage, because the message is reused for the reply; the
 * argument names and their order must match what the client writes and reads.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;
using ContractMgrService.Logic;

namespace ContractMgrService.ROService.HelpServer
{
    [InvokerAttribute]
    public class HelpService_Invoker : Invoker
    {    
        /// <summary>
        /// Takes no inputs; the reply carries Result, dataXml and errMsg, all strings as ANSI
        /// strings. If __Instance does not implement IHelpService, the cast throws before any reply
        /// is written.
        /// </summary>
        public static void Invoke_GetOnLineEmployee(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			bool __value;
			string dataXml;
			string errMsg;
			__value = ((IHelpService)__Instance).GetOnLineEmployee(out dataXml, out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "GetOnLineEmployee");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("dataXml",dataXml);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// Reads userId and replies with Result and errMsg only.
        /// </summary>
        public static void Invoke_DeleteOnLineEmployee(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			string userId = __Message.ReadAnsiString("userId");
			bool __value;
			string errMsg;
			__value = ((IHelpService)__Instance).DeleteOnLineEmployee(userId,out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "DeleteOnLineEmployee");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// Reads five location strings plus the checkFlag boolean in the order the service method
        /// takes them; the reply has Result and errMsg.
        /// </summary>
        public static void Invoke_AddPost(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			string country = __Message.ReadAnsiString("country");
			string province = __Message.ReadAnsiString("province");
			string city = __Message.ReadAnsiString("city");
			string postalcode = __Message.ReadAnsiString("postalcode");
			string phoneCode = __Message.ReadAnsiString("phoneCode");
			bool checkFlag = __Message.ReadBoolean("checkFlag");
			bool __value;
			string errMsg;
			__value = ((IHelpService)__Instance).AddPost(country,province,city,postalcode,phoneCode,checkFlag,out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "AddPost");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// ID is read as a 32-bit integer; the reply adds dataXml between Result and errMsg.
        /// </summary>
        public static void Invoke_GetPostById(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int ID = __Message.ReadInt32("ID");
			bool __value;
			string dataXml;
			string errMsg;
			__value = ((IHelpService)__Instance).GetPostById(ID,out dataXml,out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "GetPostById");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("dataXml",dataXml);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// Same shape as GetPostById but without dataXml: Result and errMsg only.
        /// </summary>
        public static void Invoke_DeletePostById(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int ID = __Message.ReadInt32("ID");
			bool __value;
			string errMsg;
			__value = ((IHelpService)__Instance).DeletePostById(ID,out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "DeletePostById");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// Reads ID first, then the same six fields as AddPost, and passes them on in that order.
        /// </summary>
        public static void Invoke_UpdatePostById(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int ID = __Message.ReadInt32("ID");
			string country = __Message.ReadAnsiString("country");
			string province = __Message.ReadAnsiString("province");
			string city = __Message.ReadAnsiString("city");
			string postalcode = __Message.ReadAnsiString("postalcode");
			string phoneCode = __Message.ReadAnsiString("phoneCode");
			bool checkFlag = __Message.ReadBoolean("checkFlag");
			bool __value;
			string errMsg;
			__value = ((IHelpService)__Instance).UpdatePostById(ID,country,province,city,postalcode,phoneCode,checkFlag,out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "UpdatePostById");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// Takes no inputs; replies with Result, dataXml and errMsg.
        /// </summary>
        public static void Invoke_GetProvinceItems(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			bool __value;
			string dataXml;
			string errMsg;
			__value = ((IHelpService)__Instance).GetProvinceItems(out dataXml,out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "GetProvinceItems");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("dataXml",dataXml);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// Reads searchWay, searchType and searchValue as ANSI strings and passes them through
        /// unchanged; the reply has Result, dataXml and errMsg.
        /// </summary>
        public static void Invoke_GetPost(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			string searchWay = __Message.ReadAnsiString("searchWay");
			string searchType = __Message.ReadAnsiString("searchType");
			string searchValue = __Message.ReadAnsiString("searchValue");
			bool __value;
			string dataXml;
			string errMsg;
			__value = ((IHelpService)__Instance).GetPost(searchWay,searchType,searchValue,out dataXml,out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "GetPost");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("dataXml",dataXml);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// Reads no arguments from the message; the reply has Result, dataXml and errMsg.
        /// </summary>
        public static void Invoke_GetPostOrderById(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			bool __value;
			string dataXml;
			string errMsg;
			__value = ((IHelpService)__Instance).GetPostOrderById(out dataXml,out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "GetPostOrderById");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("dataXml",dataXml);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// Reads currentField, country and province, in that order, and replies with Result,
        /// dataXml and errMsg.
        /// </summary>
        public static void Invoke_GetProvinceOrCityInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			string currentField = __Message.ReadAnsiString("currentField");
			string country = __Message.ReadAnsiString("country");
			string province = __Message.ReadAnsiString("province");
			bool __value;
			string dataXml;
			string errMsg;
			__value = ((IHelpService)__Instance).GetProvinceOrCityInfo(currentField,country,province,out dataXml,out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "GetProvinceOrCityInfo");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("dataXml",dataXml);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// The only method here with no errMsg output: it reads the integer id, and the reply holds
        /// Result alone.
        /// </summary>
        public static void Invoke_UpdateCheck(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			int id = __Message.ReadInt32("id");
			bool __value;
			__value = ((IHelpService)__Instance).UpdateCheck(id);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "UpdateCheck");
			__Message.WriteBoolean("Result",__value);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

        /// <summary>
        /// Reads country, province and city; the reply has Result and errMsg.
        /// </summary>
        public static void Invoke_CheckedExistPost(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions) {
			string country = __Message.ReadAnsiString("country");
			string province = __Message.ReadAnsiString("province");
			string city = __Message.ReadAnsiString("city");
			bool __value;
			string errMsg;
			__value = ((IHelpService)__Instance).CheckedExistPost(country,province,city,out errMsg);
			__Message.InitializeResponseMessage(__ServerChannelInfo, "HelpServer", "HelpService", "CheckedExistPost");
			__Message.WriteBoolean("Result",__value);
			__Message.WriteAnsiString("errMsg",errMsg);
			__Message.FinalizeMessage();
			__oResponseOptions = ResponseOptions.roDefault;
		}

    }
}
