/*
 * Client-side proxy for the remote BasicDataService. Each method writes its string arguments into
 * a RemObjects message and sends it over the client channel. It then reads back a boolean Result
 * plus named string outputs, such as XML payloads and an error message. Every call runs the same
 * fixed sequence on the one message object held by the base Proxy: initialize, write, finalize,
 * dispatch, read, clear. A call therefore has to finish before the next call on the same proxy
 * reuses that object. CoBasicDataService builds these proxies and hands them back typed only as
 * IBasicDataService.
 */
namespace ContractMgrService.ROService.SystemTools
{
    using RemObjects.SDK;

	/// <summary>
	/// Implements IBasicDataService by forwarding each method to the server. Parameters and results
	/// are written and read by name, so each name string here has to match the server's parameter
	/// name exactly.
	/// </summary>
	public class BasicDataService_Proxy : RemObjects.SDK.Proxy, IBasicDataService, RemObjects.SDK.IROService {

		/// <summary>
		/// The message format and channel are supplied directly; the base Proxy exposes them as
		/// __Message and __ClientChannel to every call below.
		/// </summary>
		public BasicDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) {
		}

		/// <summary>
		/// Same as the first constructor, but also hands an override interface name to the base
		/// Proxy along with the message and channel.
		/// </summary>
		public BasicDataService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {
		}

		/// <summary>
		/// Takes message and channel from an existing remote service object instead of separate
		/// arguments.
		/// </summary>
		public BasicDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base(aRemoteService) {
		}

		public BasicDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {
		}

		/// <summary>
		/// Default interface name, equal to the service name literal that every request below
		/// writes into its header.
		/// </summary>
		protected override string __GetInterfaceName() {
			return "BasicDataService";
		}

        /// <summary>
        /// 获得数据库清单
        /// </summary>
        /// <param name="strLanguage"></param>
        /// <param name="strDataXml">反回的数据库列表Xml</param>
        /// <param name="strErrMessage"></param>
        /// <returns></returns>
		public virtual bool GetDataBaseList(string strLanguage, out string strDataXml, out string strErrMessage) {
			// Reuses the proxy's single message object rather than allocating a new one per call.
			RemObjects.SDK.IMessage message = this.__Message;
			// The header carries the service name, the interface name from
			// __GetActiveInterfaceName and the method name the server will run.
			message.InitializeRequestMessage(this.__ClientChannel, "BasicDataService", this.__GetActiveInterfaceName(), "GetDataBaseList");
			// Only strLanguage is sent; the database list XML and the error text exist solely as
			// outputs.
			message.WriteAnsiString("strLanguage", strLanguage);
			// Completes the request so that Dispatch sends exactly the parameters written above.
			message.FinalizeMessage();
			// The response comes back in the same message object, which is why the reads below use
			// it rather than a new one.
			this.__ClientChannel.Dispatch(message);
			// The boolean outcome is read under the name Result, then each out value under its own
			// parameter name.
			bool result = message.ReadBoolean("Result");
			strDataXml = message.ReadAnsiString("strDataXml");
			strErrMessage = message.ReadAnsiString("strErrMessage");
			// Empties the shared message once every output has been read, so the next call on this
			// proxy starts from a fresh request.
			message.Clear();
			return result;
		}

		/// <summary>
		/// Same round trip as GetDataBaseList, but keyed by table name, with the control XML
		/// returned separately from the error text.
		/// </summary>
		public virtual bool GetBaseControlDataXml(string strTable, out string strControlXml, out string strErrMessage) {
			RemObjects.SDK.IMessage message = this.__Message;
			message.InitializeRequestMessage(this.__ClientChannel, "BasicDataService", this.__GetActiveInterfaceName(), "GetBaseControlDataXml");
			message.WriteAnsiString("strTable", strTable);
			message.FinalizeMessage();
			this.__ClientChannel.Dispatch(message);
			bool result = message.ReadBoolean("Result");
			strControlXml = message.ReadAnsiString("strControlXml");
			strErrMessage = message.ReadAnsiString("strErrMessage");
			message.Clear();
			return result;
		}

		/// <summary>
		/// Identical in shape to GetBaseControlDataXml, but invokes the server method
		/// GetBaseDataXml to return the table's data XML.
		/// </summary>
		public virtual bool GetBaseDataXml(string strTable, out string strDataXml, out string strErrMessage) {
			RemObjects.SDK.IMessage message = this.__Message;
			message.InitializeRequestMessage(this.__ClientChannel, "BasicDataService", this.__GetActiveInterfaceName(), "GetBaseDataXml");
			message.WriteAnsiString("strTable", strTable);
			message.FinalizeMessage();
			this.__ClientChannel.Dispatch(message);
			bool result = message.ReadBoolean("Result");
			strDataXml = message.ReadAnsiString("strDataXml");
			strErrMessage = message.ReadAnsiString("strErrMessage");
			message.Clear();
			return result;
		}

        /// <summary>
        /// 取消检查数据
        /// </summary>
        /// <param name="strTableName"></param>
        /// <param name="strKeyField">关键字段名</param>
        /// <param name="strKeyFieldVal">关键字段值</param>
        /// <param name="strErrMessage"></param>
        /// <returns></returns>
		public virtual bool UnCheckedData(string strTableName, string strKeyField, string strKeyFieldVal, out string strErrMessage) {
			RemObjects.SDK.IMessage message = this.__Message;
			message.InitializeRequestMessage(this.__ClientChannel, "BasicDataService", this.__GetActiveInterfaceName(), "UnCheckedData");
			message.WriteAnsiString("strTableName", strTableName);
			message.WriteAnsiString("strKeyField", strKeyField);
			// Key field name and value go as two separate strings that identify the record in
			// strTableName; only an error message comes back.
			message.WriteAnsiString("strKeyFieldVal", strKeyFieldVal);
			message.FinalizeMessage();
			this.__ClientChannel.Dispatch(message);
			bool result = message.ReadBoolean("Result");
			strErrMessage = message.ReadAnsiString("strErrMessage");
			message.Clear();
			return result;
		}

        /// <summary>
        /// 获取基础数据内容
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyField"></param>
        /// <param name="keyValue"></param>
        /// <param name="outXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
		public virtual bool GetBaseDataContent(string tableName, string keyField, string keyValue, out string outXml, out string errMsg) {
			RemObjects.SDK.IMessage message = this.__Message;
			message.InitializeRequestMessage(this.__ClientChannel, "BasicDataService", this.__GetActiveInterfaceName(), "GetBaseDataContent");
			message.WriteAnsiString("tableName", tableName);
			message.WriteAnsiString("keyField", keyField);
			// The three inputs are written in declaration order: table, key field name, key value.
			message.WriteAnsiString("keyValue", keyValue);
			message.FinalizeMessage();
			this.__ClientChannel.Dispatch(message);
			bool result = message.ReadBoolean("Result");
			// outXml holds the content of the record addressed by tableName, keyField and
			// keyValue.
			outXml = message.ReadAnsiString("outXml");
			errMsg = message.ReadAnsiString("errMsg");
			message.Clear();
			return result;
		}

		/// <summary>
		/// No key field or value is sent, only the table name and the record XML.
		/// </summary>
		public virtual bool AddSpecialBaseData(string tableName, string specialDataXml, out string errMsg) {
			RemObjects.SDK.IMessage message = this.__Message;
			message.InitializeRequestMessage(this.__ClientChannel, "BasicDataService", this.__GetActiveInterfaceName(), "AddSpecialBaseData");
			message.WriteAnsiString("tableName", tableName);
			message.WriteAnsiString("specialDataXml", specialDataXml);
			message.FinalizeMessage();
			this.__ClientChannel.Dispatch(message);
			bool result = message.ReadBoolean("Result");
			errMsg = message.ReadAnsiString("errMsg");
			message.Clear();
			return result;
		}

		public virtual bool UpdateSpecialBaseData(string tableName, string keyFieldName, string keyValue, string specialDataXml, out string errMsg) {
			RemObjects.SDK.IMessage message = this.__Message;
			message.InitializeRequestMessage(this.__ClientChannel, "BasicDataService", this.__GetActiveInterfaceName(), "UpdateSpecialBaseData");
			message.WriteAnsiString("tableName", tableName);
			message.WriteAnsiString("keyFieldName", keyFieldName);
			message.WriteAnsiString("keyValue", keyValue);
			// Update addresses the record by key name and value, and carries the new content as
			// XML written last.
			message.WriteAnsiString("specialDataXml", specialDataXml);
			message.FinalizeMessage();
			this.__ClientChannel.Dispatch(message);
			bool result = message.ReadBoolean("Result");
			errMsg = message.ReadAnsiString("errMsg");
			message.Clear();
			return result;
		}

		/// <summary>
		/// Delete sends the same table and key triple as the update, but without any XML body.
		/// </summary>
		public virtual bool DelSpecialBaseData(string tableName, string keyFieldName, string keyValue, out string errMsg) {
			RemObjects.SDK.IMessage message = this.__Message;
			message.InitializeRequestMessage(this.__ClientChannel, "BasicDataService", this.__GetActiveInterfaceName(), "DelSpecialBaseData");
			message.WriteAnsiString("tableName", tableName);
			message.WriteAnsiString("keyFieldName", keyFieldName);
			message.WriteAnsiString("keyValue", keyValue);
			message.FinalizeMessage();
			this.__ClientChannel.Dispatch(message);
			bool result = message.ReadBoolean("Result");
			errMsg = message.ReadAnsiString("errMsg");
			message.Clear();
			return result;
		}

        /// <summary>
        /// 保存客户基础数据中输入输出关系配置界面
        /// </summary>
        /// <param name="Tabname"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
		public virtual bool SaveFormBaseDataInputUIControl(string Tabname, string dataXml, out string errMsg) {
			RemObjects.SDK.IMessage message = this.__Message;
			message.InitializeRequestMessage(this.__ClientChannel, "BasicDataService", this.__GetActiveInterfaceName(), "SaveFormBaseDataInputUIControl");
			// Sent under the parameter name Tabname with this exact capitalization, followed by
			// the configuration XML.
			message.WriteAnsiString("Tabname", Tabname);
			message.WriteAnsiString("dataXml", dataXml);
			message.FinalizeMessage();
			this.__ClientChannel.Dispatch(message);
			bool result = message.ReadBoolean("Result");
			errMsg = message.ReadAnsiString("errMsg");
			message.Clear();
			return result;
		}
	}

	/// <summary>
	/// Factory whose two overloads mirror the proxy constructors that take no override name; the
	/// result is typed as the interface only.
	/// </summary>
	public class CoBasicDataService {

		/// <summary>
		/// Wraps an explicit message and channel pair in a new proxy.
		/// </summary>
		public static IBasicDataService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
			return new BasicDataService_Proxy(aMessage, aClientChannel);
		}

		/// <summary>
		/// Wraps an existing remote service object in a new proxy.
		/// </summary>
		public static IBasicDataService Create(RemObjects.SDK.IRemoteService aRemoteService) {
			return new BasicDataService_Proxy(aRemoteService);
		}
	}
}
