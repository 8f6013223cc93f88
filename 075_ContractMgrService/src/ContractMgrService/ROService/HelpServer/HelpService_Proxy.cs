/*
 * Client-side RemObjects proxy that turns each call into a HelpServer request and reads the reply
 * back into the return value and out parameters. Every method follows the same order:
 * InitializeRequestMessage with its method name, write the inputs by key, FinalizeMessage,
 * Dispatch over __ClientChannel, read "Result" and then the outputs by key, and finally Clear. All
 * methods share the proxy's single __Message, and Clear at the end leaves it empty for the next
 * call. The keys written and read here must match the ones the server side reads and writes.
 */
#region Using directives

using RemObjects.SDK;

#endregion

namespace ContractMgrService.ROService.HelpServer
{
	public class HelpService_Proxy : RemObjects.SDK.Proxy, IHelpService, RemObjects.SDK.IROService
	{
		/// <summary>
		/// Each constructor only forwards to the RemObjects.SDK.Proxy base. This one takes the
		/// message format and the client channel directly.
		/// </summary>
		public HelpService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
				base(aMessage, aClientChannel)
		{
		}

		/// <summary>
		/// Same as the first constructor, but it also gives the base an interface name to use in
		/// place of the one from __GetInterfaceName.
		/// </summary>
		public HelpService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
				base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}

		/// <summary>
		/// Takes the message and channel together as one IRemoteService instead of as separate
		/// arguments.
		/// </summary>
		public HelpService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
				base(aRemoteService)
		{
		}

		/// <summary>
		/// IRemoteService form that also carries an override interface name.
		/// </summary>
		public HelpService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
				base(aRemoteService, aOverrideInterfaceName)
		{
		}

		/// <summary>
		/// Default interface name. The requests below call __GetActiveInterfaceName instead, so an
		/// override name given to a constructor can take its place.
		/// </summary>
		protected override string __GetInterfaceName()
		{
			return "HelpService";
		}

		/// <summary>
		/// 获取在线用户
		/// </summary>
		/// <param name="dataXml">返回用户信息</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns>返回获取是否成功</returns>
		public virtual bool GetOnLineEmployee(out string dataXml, out string errMsg)
		{
			// No inputs are written. The request names only the service, the interface and the
			// method.
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "GetOnLineEmployee");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// These reads come after Dispatch returns, because by then __Message holds the
			// server's reply.
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			// The out values are already in locals, so clearing the shared message here loses
			// nothing the caller needs.
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 剔除在线用户
		/// </summary>
		/// <param name="userId">用户Id</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns>返回剔除是否成功</returns>
		public virtual bool DeleteOnLineEmployee(string userId, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "DeleteOnLineEmployee");
			// userId is the only input and is sent as an Ansi string. The reply has no data part,
			// only Result and errMsg.
			__Message.WriteAnsiString("userId", userId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 添加区域
		/// </summary>
		/// <param name="country">国家</param>
		/// <param name="province">州/省</param>
		/// <param name="city">城市</param>
		/// <param name="postalcode">邮政编码</param>
		/// <param name="phoneCode">和机区号</param>
		/// <param name="checkFlag">是否地址优先</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns>添加是否成功</returns>
		public virtual bool AddPost(string country, string province, string city, string postalcode, string phoneCode, bool checkFlag, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "AddPost");
			// The inputs are written in parameter order, and checkFlag goes last as a boolean
			// under the key "checkFlag".
			__Message.WriteAnsiString("country", country);
			__Message.WriteAnsiString("province", province);
			__Message.WriteAnsiString("city", city);
			__Message.WriteAnsiString("postalcode", postalcode);
			__Message.WriteAnsiString("phoneCode", phoneCode);
			__Message.WriteBoolean("checkFlag", checkFlag);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 根据ID获取数据
		/// </summary>
		/// <param name="ID">ID</param>
		/// <param name="dataXml">返回数据</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns>是否获取成功</returns>
		public virtual bool GetPostById(int ID, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "GetPostById");
			// ID is sent as a 32-bit integer under the key "ID".
			__Message.WriteInt32("ID", ID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 根据ID删除数据
		/// </summary>
		/// <param name="ID">ID</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns>返回删除是否成功</returns>
		public virtual bool DeletePostById(int ID, out string errMsg)
		{
			// Same request as GetPostById, but the reply has no dataXml, only Result and errMsg.
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "DeletePostById");
			__Message.WriteInt32("ID", ID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 根据ID修改数据
		/// </summary>
		/// <param name="ID">ID</param>
		/// <param name="country">国家</param>
		/// <param name="province">州/省</param>
		/// <param name="city">城市</param>
		/// <param name="postalcode">邮政编码</param>
		/// <param name="phoneCode">和机区号</param>
		/// <param name="checkFlag">是否地址优先</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns>返回修改是否成功</returns>
		public virtual bool UpdatePostById(int ID, string country, string province, string city, string postalcode, string phoneCode, bool checkFlag, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "UpdatePostById");
			// Sends the same fields as AddPost, with ID written first to select the record.
			__Message.WriteInt32("ID", ID);
			__Message.WriteAnsiString("country", country);
			__Message.WriteAnsiString("province", province);
			__Message.WriteAnsiString("city", city);
			__Message.WriteAnsiString("postalcode", postalcode);
			__Message.WriteAnsiString("phoneCode", phoneCode);
			__Message.WriteBoolean("checkFlag", checkFlag);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 初始化国家下拉框
		/// </summary>
		/// <param name="dataXml">返回数据</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns>返回初始化是否成功</returns>
		public virtual bool GetProvinceItems(out string dataXml, out string errMsg)
		{
			// No inputs. The reply is read as Result, then dataXml, then errMsg, the same as
			// GetOnLineEmployee.
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "GetProvinceItems");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 获取记录数据
		/// </summary>
		/// <param name="searchWay">检索方式</param>
		/// <param name="searchType">检索类型</param>
		/// <param name="searchValue">检索值</param>
		/// <param name="dataXml">返回数据</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns>记录数据</returns>
		public virtual bool GetPost(string searchWay, string searchType, string searchValue, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "GetPost");
			// The three search strings are passed unchanged. How they are interpreted is up to the
			// server.
			__Message.WriteAnsiString("searchWay", searchWay);
			__Message.WriteAnsiString("searchType", searchType);
			__Message.WriteAnsiString("searchValue", searchValue);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 调整序号
		/// </summary>
		public virtual bool GetPostOrderById(out string dataXml, out string errMsg)
		{
			// No inputs are written, so the request names no record. The reply carries dataXml and
			// errMsg.
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "GetPostOrderById");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 获取州/省/城市信息
		/// </summary>
		/// <param name="currentField">当前字段</param>
		/// <param name="country">国家</param>
		/// <param name="province">州/省</param>
		/// <param name="dataXml">返回数据</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns>州/省/城市数据信息</returns>
		public virtual bool GetProvinceOrCityInfo(string currentField, string country, string province, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "GetProvinceOrCityInfo");
			// Writes currentField, country and province in that order, all as Ansi strings.
			__Message.WriteAnsiString("currentField", currentField);
			__Message.WriteAnsiString("country", country);
			__Message.WriteAnsiString("province", province);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 修改是否地址优先
		/// </summary>
		/// <param name="id">记录ID</param>
		/// <returns>是否修改成功</returns>
		public virtual bool UpdateCheck(int id)
		{
			// id goes out under the lower-case key "id", unlike the "ID" key used by the other
			// record methods.
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "UpdateCheck");
			__Message.WriteInt32("id", id);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// This method has no errMsg output, so a failure shows only as a false return value.
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			return __Result;
		}

		/// <summary>
		/// 判断所填的国家省份城市是否已存在
		/// </summary>
		/// <param name="country">国家</param>
		/// <param name="province">州/省</param>
		/// <param name="city">城市</param>
		/// <param name="errMsg">返回错误信息</param>
		/// <returns>返回验证是否成功</returns>
		public virtual bool CheckedExistPost(string country, string province, string city, out string errMsg)
		{
			// Only country, province and city are sent. Postal code, phone code and checkFlag are
			// not part of this request.
			__Message.InitializeRequestMessage(__ClientChannel, "HelpServer", __GetActiveInterfaceName(), "CheckedExistPost");
			__Message.WriteAnsiString("country", country);
			__Message.WriteAnsiString("province", province);
			__Message.WriteAnsiString("city", city);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __Result;
		}
	}
}
