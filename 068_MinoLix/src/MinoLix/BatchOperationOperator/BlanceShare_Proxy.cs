/*
 * Client-side stub for the remote BlanceShare service, built on RemObjects SDK, in which each
 * public method turns one local call into one request/response round trip. Every call starts a
 * request on the shared __Message and names the service, the active interface and the method. It
 * then writes its arguments under fixed field names, finalizes the message and dispatches it
 * through __ClientChannel. The result and any out values are read back from that same message
 * object, which is then cleared. All methods reuse the one message held by the base Proxy, so two
 * calls overlapping on one instance would write into the same message.
 */
using System.Web;
using MinoLix.WorkFlowClient;

namespace MinoLix.BatchOperationOperator
{
	using RemObjects.SDK;
	using RemObjects.SDK.Types;

	/// <summary>
	/// Implements IBlanceShare by forwarding each member to the server, and is the type
	/// CoBlanceShare.Create returns. Every call is virtual, so a subclass can replace a single
	/// operation without touching the rest.
	/// </summary>
	public class BlanceShare_Proxy : Proxy, IBlanceShare, IROService
	{
		/// <summary>
		/// Binds the proxy to an explicit message format and channel, which the base Proxy exposes
		/// to every call below as __Message and __ClientChannel.
		/// </summary>
		public BlanceShare_Proxy(IMessage aMessage, IClientChannel aClientChannel)
			: base(aMessage, aClientChannel)
		{
		}
		
		/// <summary>
		/// Also hands aOverrideInterfaceName to the base Proxy. The calls below take their
		/// interface name from __GetActiveInterfaceName(), while the service name they send stays
		/// the literal "BlanceShare".
		/// </summary>
		public BlanceShare_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
			: base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		/// <summary>
		/// Builds the proxy from an IRemoteService instead of from a separate message and channel,
		/// leaving the base Proxy to obtain both from it.
		/// </summary>
		public BlanceShare_Proxy(IRemoteService aRemoteService)
			: base(aRemoteService)
		{
		}
		
		public BlanceShare_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
			: base(aRemoteService, aOverrideInterfaceName)
		{
		}
		
		/// <summary>
		/// Interface name reported to the base Proxy. Each request below separately hard-codes the
		/// same text as its service name, so a rename has to change both.
		/// </summary>
		protected override string __GetInterfaceName()
		{
			return "BlanceShare";
		}

		/// <summary>
		/// Sends five string fields and returns only the server's boolean Result; no out values
		/// come back.
		/// </summary>
		public virtual bool BlanceShareOperator(string DataSetXML, string PrimaryKey, string SharePeopleIDs, string CurrentUserID, string FunctionID)
		{
			// Starts a new request on the shared message, naming the service, the active interface
			// and the remote method that the server dispatches on.
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "BlanceShareOperator");
			__Message.WriteAnsiString("DataSetXML", DataSetXML);
			__Message.WriteAnsiString("PrimaryKey", PrimaryKey);
			__Message.WriteAnsiString("SharePeopleIDs", SharePeopleIDs);
			__Message.WriteAnsiString("CurrentUserID", CurrentUserID);
			__Message.WriteAnsiString("FunctionID", FunctionID);
			// Completes the request body. It has to come after the last write and before Dispatch,
			// because the reads that follow depend on the reply that Dispatch places in this same
			// message.
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			// Clearing the message leaves the shared object empty for the next call. There is no
			// try/finally, so this line is reached only when Dispatch and every read have
			// succeeded.
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// Same write, dispatch, read and clear sequence as above, with three string fields and a
		/// boolean reply.
		/// </summary>
		public virtual bool RecallAudingOperator(string DataSetXml, string KeyField, string FunctionID)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "RecallAudingOperator");
			__Message.WriteAnsiString("DataSetXml", DataSetXml);
			__Message.WriteAnsiString("KeyField", KeyField);
			__Message.WriteAnsiString("FunctionID", FunctionID);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// The four strings are written in the order DataSetXML, KeyField, FunctionID,
		/// PrincialPeople, which differs from the parameter order of BlanceShareOperator even
		/// though the two share field kinds.
		/// </summary>
		public virtual bool BatchRemoveOperator(string DataSetXML, string KeyField, string FunctionID, string PrincialPeople)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "BatchRemoveOperator");
			__Message.WriteAnsiString("DataSetXML", DataSetXML);
			__Message.WriteAnsiString("KeyField", KeyField);
			__Message.WriteAnsiString("FunctionID", FunctionID);
			__Message.WriteAnsiString("PrincialPeople", PrincialPeople);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// Table name, field list and value list travel as three separate strings; the proxy
		/// neither checks them nor pairs fields with values.
		/// </summary>
		public virtual bool UpdateDataBase(string TableName, string FieldList, string ValueList, string userid)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "UpdateDataBase");
			__Message.WriteAnsiString("TableName", TableName);
			__Message.WriteAnsiString("FieldList", FieldList);
			__Message.WriteAnsiString("ValueList", ValueList);
			__Message.WriteAnsiString("userid", userid);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// Sends a Guid string and an Int32 page number. It gets back the Result flag plus a page
		/// count, the key field, the data set XML and the error text. All four out values are
		/// assigned from the reply before the method returns, whatever Result says.
		/// </summary>
		public virtual bool GetDataSetAll(string Guid, int CurrentPage, out int PageCount, out string KeyField, out string DataSetXml, out string ErrorInfo)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "GetDataSetAll");
			__Message.WriteAnsiString("Guid", Guid);
			__Message.WriteInt32("CurrentPage", CurrentPage);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			PageCount = __Message.ReadInt32("PageCount");
			KeyField = __Message.ReadAnsiString("KeyField");
			DataSetXml = __Message.ReadAnsiString("DataSetXml");
			ErrorInfo = __Message.ReadAnsiString("ErrorInfo");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// Unlike most calls here, the reply's Result is a string, read with ReadAnsiString rather
		/// than ReadBoolean.
		/// </summary>
		public virtual string BindJieSuanFangXiang(string language, string EMGNID, string EMFieldName)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "BindJieSuanFangXiang");
			__Message.WriteAnsiString("language", language);
			__Message.WriteAnsiString("EMGNID", EMGNID);
			__Message.WriteAnsiString("EMFieldName", EMFieldName);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			string __Result = __Message.ReadAnsiString("Result");
			__Message.Clear();
			
			return __Result;
		}

		public virtual bool BatchBlancePlanSave(string detailInfo, string content)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "BatchBlancePlanSave");
			__Message.WriteAnsiString("detailInfo", detailInfo);
			__Message.WriteAnsiString("content", content);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// Mixes field kinds: the two bounds go through WriteDateTime, pageCount goes as Int32, and
		/// the searchLogType value goes through the generic writer. The reply carries a data set
		/// string and a record count besides the flag.
		/// </summary>
		public virtual bool SearchLog(string searchType, System.DateTime startTime, System.DateTime endTime, int pageCount, searchLogType searchWay, out string systemDataset, out int dataRecordCount)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "SearchLog");
			__Message.WriteAnsiString("searchType", searchType);
			__Message.WriteDateTime("startTime", startTime);
			__Message.WriteDateTime("endTime", endTime);
			__Message.WriteInt32("pageCount", pageCount);
			// The enum goes through the generic Write, which receives typeof(searchLogType) and
			// StreamingFormat.Default to decide how the value is streamed.
			__Message.Write("searchWay", searchWay, typeof(searchLogType), StreamingFormat.Default);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			systemDataset = __Message.ReadAnsiString("systemDataset");
			dataRecordCount = __Message.ReadInt32("dataRecordCount");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// Company text and icon travel in one request. The icon is an SDK Binary, written with the
		/// same generic Write as the enum in SearchLog.
		/// </summary>
		public virtual bool SaveCompanyInfo(string companyInfo, Binary companyIcon)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "SaveCompanyInfo");
			__Message.WriteAnsiString("companyInfo", companyInfo);
			__Message.Write("companyIcon", companyIcon, typeof(RemObjects.SDK.Types.Binary), StreamingFormat.Default);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// Four strings go in and a string Result comes back, as in BindJieSuanFangXiang.
		/// </summary>
		public virtual string GetOtherTableLanguage(string sourceTableName, string tableName, string fieldName, string languageType)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "GetOtherTableLanguage");
			__Message.WriteAnsiString("sourceTableName", sourceTableName);
			__Message.WriteAnsiString("tableName", tableName);
			__Message.WriteAnsiString("fieldName", fieldName);
			__Message.WriteAnsiString("languageType", languageType);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			string __Result = __Message.ReadAnsiString("Result");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// funCode is sent here as a string, whereas SaveInterfaceButtonTitle sends its funCode as
		/// Int32.
		/// </summary>
		public virtual bool SaveDetailConfig(string funCode, string configInfo, string operatorType)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "SaveDetailConfig");
			__Message.WriteAnsiString("funCode", funCode);
			__Message.WriteAnsiString("configInfo", configInfo);
			__Message.WriteAnsiString("operatorType", operatorType);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}

		public virtual bool OperatorDailyDiction(string para)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "OperatorDailyDiction");
			__Message.WriteAnsiString("para", para);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// Returns the reply's Result as a double through ReadDouble; this is the only call in the
		/// proxy whose return is neither bool nor string.
		/// </summary>
		public virtual double GetBalanceMoney(string contractID)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "GetBalanceMoney");
			__Message.WriteAnsiString("contractID", contractID);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			double __Result = __Message.ReadDouble("Result");
			__Message.Clear();
			
			return __Result;
		}

		public virtual bool UpGradeViewField(string GNID, string viewName)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "UpGradeViewField");
			__Message.WriteAnsiString("GNID", GNID);
			__Message.WriteAnsiString("viewName", viewName);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}

		public virtual bool DeletePopedom(string popedomName)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "DeletePopedom");
			__Message.WriteAnsiString("popedomName", popedomName);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// The only input is contractID; outData and outFileName are both filled from the reply
		/// along with the flag.
		/// </summary>
		public virtual bool SaveContractContent(string contractID, out string outData, out string outFileName)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "SaveContractContent");
			__Message.WriteAnsiString("contractID", contractID);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			outData = __Message.ReadAnsiString("outData");
			outFileName = __Message.ReadAnsiString("outFileName");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// funCode is written with WriteInt32 between two strings, so the field kinds here are
		/// string, Int32, string.
		/// </summary>
		public virtual bool SaveInterfaceButtonTitle(string basicAndExtendInfo, int funCode, string language)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "SaveInterfaceButtonTitle");
			__Message.WriteAnsiString("basicAndExtendInfo", basicAndExtendInfo);
			__Message.WriteInt32("funCode", funCode);
			__Message.WriteAnsiString("language", language);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}

		/// <summary>
		/// Like every call above, it returns only after Dispatch has produced the reply that the
		/// read below takes Result from.
		/// </summary>
		public virtual bool SavePopedom(string name, string flag, string xml)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "BlanceShare", __GetActiveInterfaceName(), "SavePopedom");
			__Message.WriteAnsiString("name", name);
			__Message.WriteAnsiString("flag", flag);
			__Message.WriteAnsiString("xml", xml);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("Result");
			__Message.Clear();
			
			return __Result;
		}
	}
}
