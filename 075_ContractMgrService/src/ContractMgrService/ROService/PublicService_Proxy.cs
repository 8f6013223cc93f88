/*
 * Client-side proxy for PublicService: each method packs its arguments into the shared __Message,
 * sends it over __ClientChannel and unpacks the typed reply. The order is fixed for every call.
 * InitializeRequestMessage runs first with library "PublicService", the active interface name and
 * the method name. Then come the Write calls for the inputs, FinalizeMessage, Dispatch, the Read
 * calls, and Clear, so the next call starts from an empty message. Replies vary by method: most
 * return Result, dataXml and errMsg, SaveSearchCondition returns no dataXml, and UpdateRemindFlag
 * returns only Result. CoPublicService builds proxies through static factories.
 */
using RemObjects.SDK;


namespace ContractMgrService.ROService
{
	public class PublicService_Proxy : RemObjects.SDK.Proxy, IPublicService
	{
		public PublicService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel)
        {}

		public PublicService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {}

		public PublicService_Proxy(IRemoteService aRemoteService) : base(aRemoteService)
        {}

		public PublicService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName)
        {}

		/// <summary>
		/// Interface name used unless a constructor supplied aOverrideInterfaceName.
		/// </summary>
		protected override string __GetInterfaceName()
		{
			return "PublicService";
		}
        
		public virtual bool GetSearchCondition(string GUID,  out string dataXml,  out string errMsg)
		{

			__Message.InitializeRequestMessage(__ClientChannel, "PublicService", __GetActiveInterfaceName(), "GetSearchCondition");


			// Inputs must be written after InitializeRequestMessage and before FinalizeMessage,
			// under the names the server reads them by.
			__Message.WriteAnsiString("GUID", GUID);


			__Message.FinalizeMessage();


			__ClientChannel.Dispatch(__Message);

			bool __result = __Message.ReadBoolean("Result");

			dataXml = __Message.ReadAnsiString("dataXml");

			errMsg = __Message.ReadAnsiString("errMsg");


			__Message.Clear();

			return __result;

		}


		/// <summary>
		/// Sends the GUID and the searchData payload. The reply holds Result and errMsg but no
		/// dataXml.
		/// </summary>
		public virtual bool SaveSearchCondition(string GUID, string searchData,  out string errMsg)
		{

			__Message.InitializeRequestMessage(__ClientChannel, "PublicService", __GetActiveInterfaceName(), "SaveSearchCondition");


			__Message.WriteAnsiString("GUID", GUID);

			__Message.WriteAnsiString("searchData", searchData);


			__Message.FinalizeMessage();


			__ClientChannel.Dispatch(__Message);

			bool __result = __Message.ReadBoolean("Result");

			errMsg = __Message.ReadAnsiString("errMsg");


			__Message.Clear();

			return __result;

		}
     
        #region 获取更多检索条件
        public virtual bool GetMoreSearchXml(int funId, string userCode, out string dataXml, out string errMsg)
        {

            __Message.InitializeRequestMessage(__ClientChannel, "PublicService", __GetActiveInterfaceName(), "GetMoreSearchXml");


            // funId goes out through WriteInt32 as a 32-bit integer, unlike the string inputs, so
            // the reading side must use an integer read.
            __Message.WriteInt32("funId", funId);

            __Message.WriteAnsiString("userCode", userCode);


            __Message.FinalizeMessage();


            __ClientChannel.Dispatch(__Message);

            bool __result = __Message.ReadBoolean("Result");

            dataXml = __Message.ReadAnsiString("dataXml");

            errMsg = __Message.ReadAnsiString("errMsg");


            __Message.Clear();

            return __result;

        }
        #endregion

        #region 表头字段翻译
        public virtual bool TranslateFieldName(string language, string tableName, out string dataXml, out string errMsg)
        {

            __Message.InitializeRequestMessage(__ClientChannel, "PublicService", __GetActiveInterfaceName(), "TranslateFieldName");


            __Message.WriteAnsiString("language", language);

            __Message.WriteAnsiString("tableName", tableName);


            __Message.FinalizeMessage();


            __ClientChannel.Dispatch(__Message);

            bool __result = __Message.ReadBoolean("Result");

            dataXml = __Message.ReadAnsiString("dataXml");

            errMsg = __Message.ReadAnsiString("errMsg");


            __Message.Clear();

            return __result;

        }
        #endregion

        #region 根据检索配置得到列表
        public virtual bool GetGridData(string guid, string searchFieldList, out string dataXml, out string errMsg)
        {

            __Message.InitializeRequestMessage(__ClientChannel, "PublicService", __GetActiveInterfaceName(), "GetGridData");


            // Sent under the lower-case name guid, while GetSearchCondition and
            // SaveSearchCondition send GUID.
            __Message.WriteAnsiString("guid", guid);

            __Message.WriteAnsiString("searchFieldList", searchFieldList);


            __Message.FinalizeMessage();


            __ClientChannel.Dispatch(__Message);

            bool __result = __Message.ReadBoolean("Result");

            dataXml = __Message.ReadAnsiString("dataXml");

            errMsg = __Message.ReadAnsiString("errMsg");


            __Message.Clear();

            return __result;

        }
        #endregion

        #region 提醒标记设为已读
        /// <summary>
        /// Returns only the remote Result and reads no errMsg, so a false result reaches the caller
        /// without a reason.
        /// </summary>
        public virtual bool UpdateRemindFlag(string code)
        {

            __Message.InitializeRequestMessage(__ClientChannel, "PublicService", __GetActiveInterfaceName(), "UpdateRemindFlag");


            __Message.WriteAnsiString("code", code);


            __Message.FinalizeMessage();


            __ClientChannel.Dispatch(__Message);

            bool __result = __Message.ReadBoolean("Result");


            __Message.Clear();

            return __result;

        }
        #endregion
    }

	/// <summary>
	/// Static factories that return PublicService_Proxy typed as IPublicService, built either from
	/// a message and channel pair or from an IRemoteService.
	/// </summary>
	public class CoPublicService
	{
		public static IPublicService Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			return new PublicService_Proxy(aMessage, aClientChannel);
		}

		public static IPublicService Create(IRemoteService aRemoteService)
		{
			return new PublicService_Proxy(aRemoteService);
		}
	}
}
