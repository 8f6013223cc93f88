/*
 * Client proxy for the remote CommonSqlOperator service, built on RemObjects SDK, plus a factory
 * that returns it as ICommonSqlOperator. Each operation follows the same steps on the inherited
 * __Message: initialize a request named after the operation, write the arguments as ANSI strings,
 * finalize, and dispatch it over __ClientChannel. Then it reads Result and any out values by name
 * from that same message and clears it. Calls on one proxy share this one message, so each call's
 * data exists only between initialization and Clear.
 */
namespace MinoLix.CommonQuery
{
	using MinoLix.DataBaseClient;
	using MinoLix.EMData;
	using RemObjects.SDK;
	
	
	public class CommonSqlOperator_Proxy : Proxy, ICommonSqlOperator, IROService
	{
		
		/// <summary>
		/// All constructors forward to Proxy. The overloads that take aOverrideInterfaceName pass
		/// an alternative interface name to the base; the others rely on __GetInterfaceName.
		/// </summary>
		public CommonSqlOperator_Proxy(IMessage aMessage, IClientChannel aClientChannel) : 
				base(aMessage, aClientChannel)
		{
		}
		
		public CommonSqlOperator_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : 
				base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		public CommonSqlOperator_Proxy(IRemoteService aRemoteService) : 
				base(aRemoteService)
		{
		}
		
		public CommonSqlOperator_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : 
				base(aRemoteService, aOverrideInterfaceName)
		{
		}
		
		/// <summary>
		/// Fixed interface name given to the base Proxy when no override name is supplied.
		/// </summary>
		protected override string __GetInterfaceName()
		{
			return "CommonSqlOperator";
		}
		
		public virtual bool CommonQuery(string outputField, string tableName, string parameterXml, string otherCondition, out string outputXml, out string errorInfo)
		{
			// The service name is always CommonSqlOperator, while the interface name comes from
			// __GetActiveInterfaceName, which can differ when an override was given.
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonSqlOperator", this.__GetActiveInterfaceName(), "CommonQuery");
			this.__Message.WriteAnsiString("outputField", outputField);
			this.__Message.WriteAnsiString("tableName", tableName);
			this.__Message.WriteAnsiString("parameterXml", parameterXml);
			this.__Message.WriteAnsiString("otherCondition", otherCondition);
			this.__Message.FinalizeMessage();
			// Dispatch sends the request over the channel. The reads below come from the reply
			// held in the same __Message, so they must follow this call.
			this.__ClientChannel.Dispatch(this.__Message);
			// The reply fields are read by name: Result first, then the outputXml and errorInfo
			// out values.
			bool ret = this.__Message.ReadBoolean("Result");
			outputXml = this.__Message.ReadAnsiString("outputXml");
			errorInfo = this.__Message.ReadAnsiString("errorInfo");
			// Clear resets the shared message for the next call. It is not reached if Dispatch or
			// a read throws.
			this.__Message.Clear();
			return ret;
		}
		
		/// <summary>
		/// Same request pattern with only the table name and parameter XML; the reply carries a
		/// success flag and errorInfo.
		/// </summary>
		public virtual bool CommonDelete(string tableName, string parameterXml, out string errorInfo)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonSqlOperator", this.__GetActiveInterfaceName(), "CommonDelete");
			this.__Message.WriteAnsiString("tableName", tableName);
			this.__Message.WriteAnsiString("parameterXml", parameterXml);
			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			bool ret = this.__Message.ReadBoolean("Result");
			errorInfo = this.__Message.ReadAnsiString("errorInfo");
			this.__Message.Clear();
			return ret;
		}
		
		/// <summary>
		/// Sends updateXml alongside the parameter XML, so the server receives both the values and
		/// the row parameters in one call.
		/// </summary>
		public virtual bool CommonUpdate(string tableName, string updateXml, string parameterXml, out string errorInfo)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonSqlOperator", this.__GetActiveInterfaceName(), "CommonUpdate");
			this.__Message.WriteAnsiString("tableName", tableName);
			this.__Message.WriteAnsiString("updateXml", updateXml);
			this.__Message.WriteAnsiString("parameterXml", parameterXml);
			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			bool ret = this.__Message.ReadBoolean("Result");
			errorInfo = this.__Message.ReadAnsiString("errorInfo");
			this.__Message.Clear();
			return ret;
		}
		
		/// <summary>
		/// Sends the table name and filedAndValueXml, and reads back a success flag and errorInfo.
		/// </summary>
		public virtual bool CommonInsert(string tableName, string filedAndValueXml, out string errorInfo)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonSqlOperator", this.__GetActiveInterfaceName(), "CommonInsert");
			this.__Message.WriteAnsiString("tableName", tableName);
			this.__Message.WriteAnsiString("filedAndValueXml", filedAndValueXml);
			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			bool ret = this.__Message.ReadBoolean("Result");
			errorInfo = this.__Message.ReadAnsiString("errorInfo");
			this.__Message.Clear();
			return ret;
		}
		
		/// <summary>
		/// The reply is a plain string in Result with no errorInfo, so a caller has no separate
		/// error text for this call.
		/// </summary>
		public virtual string BaleWhereCondition(string parameterList, string parameterValue, string parameterOperator, string parameterSeparator)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonSqlOperator", this.__GetActiveInterfaceName(), "BaleWhereCondition");
			this.__Message.WriteAnsiString("parameterList", parameterList);
			this.__Message.WriteAnsiString("parameterValue", parameterValue);
			this.__Message.WriteAnsiString("parameterOperator", parameterOperator);
			this.__Message.WriteAnsiString("parameterSeparator", parameterSeparator);
			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			string ret = this.__Message.ReadAnsiString("Result");
			this.__Message.Clear();
			return ret;
		}
		
		/// <summary>
		/// Sends the field name and value strings and returns the string the server puts in Result.
		/// </summary>
		public virtual string BaleUpdateList(string updateFieldName, string updateFieldValue)
		{
			this.__Message.InitializeRequestMessage(this.__ClientChannel, "CommonSqlOperator", this.__GetActiveInterfaceName(), "BaleUpdateList");
			this.__Message.WriteAnsiString("updateFieldName", updateFieldName);
			this.__Message.WriteAnsiString("updateFieldValue", updateFieldValue);
			this.__Message.FinalizeMessage();
			this.__ClientChannel.Dispatch(this.__Message);
			string ret = this.__Message.ReadAnsiString("Result");
			this.__Message.Clear();
			return ret;
		}
	}
	
	/// <summary>
	/// Factory that hides the proxy type behind ICommonSqlOperator; its two overloads match the
	/// constructors that take no override interface name.
	/// </summary>
	public class CoCommonSqlOperator
	{
		
		public static ICommonSqlOperator Create(IMessage aMessage, IClientChannel aClientChannel)
		{
			return new CommonSqlOperator_Proxy(aMessage, aClientChannel);
		}
		
		public static ICommonSqlOperator Create(IRemoteService aRemoteService)
		{
			return new CommonSqlOperator_Proxy(aRemoteService);
		}
	}
}
