namespace ContractMgrService.ROService.DataRevelationServer
{
    using ContractMgrService.ROService;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// The RemObjects server calls this to get a service object. Each call returns a new
    /// GridAndRelationDataService, so instances share no state through this path.
    /// </summary>
    [ActivatorAttribute]
	public class GridAndRelationDataService_Activator : ServiceActivator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IROService CreateInstance()
		{
			return new GridAndRelationDataService();
		}
	}


	/// <summary>
	/// Static dispatch methods, one per operation of IGridAndRelationDataService. Each one reads
	/// the request parameters, calls the service, then turns the same message into the response.
	/// The parameter names and the order of reads and writes must match the interface definition
	/// the clients use.
	/// </summary>
	[InvokerAttribute]
	public class GridAndRelationDataService_Invoker : Invoker
	{
		/// <summary>
		/// GetSearchFieldList takes userCode and funCode and returns dataXml and errMsg beside the
		/// boolean Result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetSearchFieldList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            string  userCode;
            int     funCode;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            string  dataXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			userCode = __Message.ReadAnsiString("userCode");
			// All request values are read before the message is reinitialized for the response,
			// because the same message object carries both.
			funCode = __Message.ReadInt32("funCode");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetSearchFieldList(userCode,funCode, out dataXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetSearchFieldList");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			// The outputs are written whatever Result is, so a false Result still sends dataXml
			// and errMsg. The compiler forces the service to assign every out parameter on every
			// path.
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			// FinalizeMessage completes the response, so every field must be written before it.
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// GetGridData is a paged read keyed by GUID. pageCount comes back from the service so the
		/// client can bound its later page requests.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetGridData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            string  GUID;
            int     currentPage;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            int     pageCount;
            string  keyFieldName;
            string  dataXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			GUID = __Message.ReadAnsiString("GUID");
			// currentPage is passed on as read. Its valid range is decided by the service, not
			// here.
			currentPage = __Message.ReadInt32("currentPage");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetGridData(GUID,currentPage, out pageCount, out keyFieldName, out dataXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetGridData");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			// The response fields are Result, pageCount, keyFieldName, dataXml, errMsg, and the
			// client reads them under these names.
			__Message.WriteInt32("pageCount", pageCount);
			__Message.WriteAnsiString("keyFieldName", keyFieldName);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// GetDataWithDataCount works like GetGridData but adds dataCount. It is written between
		/// pageCount and keyFieldName.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetDataWithDataCount(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            string  GUID;
            int     currentPage;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            int     pageCount;
            int     dataCount;
            string  keyFieldName;
            string  dataXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			GUID = __Message.ReadAnsiString("GUID");
			currentPage = __Message.ReadInt32("currentPage");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetDataWithDataCount(GUID,currentPage, out pageCount, out dataCount, out keyFieldName, out dataXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetDataWithDataCount");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			__Message.WriteInt32("pageCount", pageCount);
			__Message.WriteInt32("dataCount", dataCount);
			__Message.WriteAnsiString("keyFieldName", keyFieldName);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// GetRelatingFunctionList takes seven inputs, read in the order funCode, iPage, userCode,
		/// language, execMode, oper, obj. Keep this order in step with the interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetRelatingFunctionList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            int     funCode;
            int     iPage;
            string  userCode;
            string  language;
            string  execMode;
            string  oper;
            string  obj;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            string  dataXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			funCode = __Message.ReadInt32("funCode");
			iPage = __Message.ReadInt32("iPage");
			userCode = __Message.ReadAnsiString("userCode");
			language = __Message.ReadAnsiString("language");
			execMode = __Message.ReadAnsiString("execMode");
			oper = __Message.ReadAnsiString("oper");
			obj = __Message.ReadAnsiString("obj");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetRelatingFunctionList(funCode,iPage,userCode,language,execMode,oper,obj, out dataXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetRelatingFunctionList");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// The operation name given to InitializeResponseMessage must stay identical to the
		/// interface method name, character for character.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetCurrentFuntionXml(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            int     funCode;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            string  dataXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			funCode = __Message.ReadInt32("funCode");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetCurrentFuntionXml(funCode, out dataXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetCurrentFuntionXml");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// This output goes on the wire as detailRelationDataXml, not dataXml, and clients look it
		/// up by that name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetDetailRelationFunData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            int     funCode;
            string  userCode;
            string  language;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            string  detailRelationDataXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			funCode = __Message.ReadInt32("funCode");
			userCode = __Message.ReadAnsiString("userCode");
			language = __Message.ReadAnsiString("language");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetDetailRelationFunData(funCode,userCode,language, out detailRelationDataXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetDetailRelationFunData");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			__Message.WriteAnsiString("detailRelationDataXml", detailRelationDataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// The result goes out as outFieldItem. Renaming it here breaks clients that read that
		/// field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetGridOperationFiledNameList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            string  formName;
            string  dataSetName;
            string  userCode;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            string  outFieldItem;
            string  errMsg;

			// Read the message parameters from the Request Message
			formName = __Message.ReadAnsiString("formName");
			dataSetName = __Message.ReadAnsiString("dataSetName");
			userCode = __Message.ReadAnsiString("userCode");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetGridOperationFiledNameList(formName,dataSetName,userCode, out outFieldItem, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetGridOperationFiledNameList");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			__Message.WriteAnsiString("outFieldItem", outFieldItem);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// GetGridFieldCaption reads tableName and language, and returns captionXml.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetGridFieldCaption(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            string  tableName;
            string  language;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            string  captionXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			tableName = __Message.ReadAnsiString("tableName");
			language = __Message.ReadAnsiString("language");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetGridFieldCaption(tableName,language, out captionXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetGridFieldCaption");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			__Message.WriteAnsiString("captionXml", captionXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// This method reads funId, not funCode, then tableName and parentValue. The message key
		/// names must match the client exactly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetSearchTreeData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            int     funId;
            string  tableName;
            string  parentValue;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            string  dataXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			funId = __Message.ReadInt32("funId");
			tableName = __Message.ReadAnsiString("tableName");
			parentValue = __Message.ReadAnsiString("parentValue");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetSearchTreeData(funId,tableName,parentValue, out dataXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetSearchTreeData");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// XmlConfig and TopCount are capitalised wire names. Recasing them changes the message
		/// contract.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetTopData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            string  XmlConfig;
            int     TopCount;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            string  keyFieldName;
            string  dataXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			XmlConfig = __Message.ReadAnsiString("XmlConfig");
			TopCount = __Message.ReadInt32("TopCount");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetTopData(XmlConfig,TopCount, out keyFieldName, out dataXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetTopData");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			__Message.WriteAnsiString("keyFieldName", keyFieldName);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// GetCollectData takes only a GUID and returns dataXml and errMsg.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetCollectData(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            string  GUID;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            string  dataXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			GUID = __Message.ReadAnsiString("GUID");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetCollectData(GUID, out dataXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetCollectData");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}


		/// <summary>
		/// strGUID and strKeyFieldName are the wire names here, unlike GetTopData's keyFieldName.
		/// Both sides must use these exact names.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void Invoke_GetTopDataByGUID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
		{
			// Parameter declarations
            string  strGUID;
            int     TopCount;
			
			// Boolean variable for storing the result of the call
			bool __Result;

			// Output Parameter declarations
            string  strKeyFieldName;
            string  dataXml;
            string  errMsg;

			// Read the message parameters from the Request Message
			strGUID = __Message.ReadAnsiString("strGUID");
			TopCount = __Message.ReadInt32("TopCount");

			// Invoke the actual method on your SDKService
			__Result = ((IGridAndRelationDataService)__Instance).GetTopDataByGUID(strGUID,TopCount, out strKeyFieldName, out dataXml, out errMsg);

			// Initialize the Response Message
			__Message.InitializeResponseMessage(__ServerChannelInfo, "GridAndRelationDataService", "GridAndRelationDataService", "GetTopDataByGUID");
			
			// Write the supplied output params to the Response Message.
			__Message.WriteBoolean("Result",  __Result);
			__Message.WriteAnsiString("strKeyFieldName", strKeyFieldName);
			__Message.WriteAnsiString("dataXml", dataXml);
			__Message.WriteAnsiString("errMsg", errMsg);
			__Message.FinalizeMessage();

			// Set default response options
			__oResponseOptions = (ResponseOptions)0;
		}
	}
}
