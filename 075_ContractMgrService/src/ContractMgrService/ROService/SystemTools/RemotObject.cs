/*
 * Client-side RemObjects SDK proxy for the PersonalitySearchConfigRem service, with a small static
 * factory. Every service method runs the same sequence on the proxy's shared __Message: initialize
 * the request with the service name, the active interface name and the method name; write inputs
 * as ANSI strings; finalize; dispatch through __ClientChannel; read the Boolean "Result" and any
 * out strings; then Clear the message. Each call reuses that single message object, so two calls
 * on one proxy must not run at the same time.
 */
namespace ContractMgrService.ROService.SystemTools
{
	using RemObjects.SDK;

/// <summary>
/// PersonalitySearchConfigRem_Proxy proxy for PersonalitySearchConfigRem
/// </summary>
public class PersonalitySearchConfigRem_Proxy : Proxy, IPersonalitySearchConfigRem, IROService 
{
	
	/// <summary>
	/// Uses a message and client channel that the caller supplies.
	/// </summary>
	public PersonalitySearchConfigRem_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) {}
	
	/// <summary>
	/// Also passes an override interface name to the base class.
	/// </summary>
	public PersonalitySearchConfigRem_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {}
	
	/// <summary>
	/// Takes the message and channel from an IRemoteService component instead of separate objects.
	/// </summary>
	public PersonalitySearchConfigRem_Proxy(IRemoteService aRemoteService) : base (aRemoteService) {}
	
	public PersonalitySearchConfigRem_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base (aRemoteService, aOverrideInterfaceName) {}
	
	/// <summary>
	/// Name the base Proxy class uses for this interface; each request method also passes the same
	/// literal as the service name.
	/// </summary>
	protected override string __GetInterfaceName() 
	{
		return "PersonalitySearchConfigRem"; 
	}
	
	/// <summary>
	/// Sends no inputs; returns the server's Result flag and reads outXml and errMsg back in that
	/// order.
	/// </summary>
	public virtual bool GetModulesHaveSearchMode(out string outXml, out string errMsg) 
	{
		__Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", this.__GetActiveInterfaceName(), "GetModulesHaveSearchMode");
		__Message.FinalizeMessage();
		__ClientChannel.Dispatch(__Message);
		bool __GetModulesHaveSearchModeResult = __Message.ReadBoolean("Result");
		outXml = __Message.ReadAnsiString("outXml");
		errMsg = __Message.ReadAnsiString("errMsg");
		// Emptying the shared message after the reads lets the next call on this proxy start from
		// a fresh request.
		__Message.Clear();
		return __GetModulesHaveSearchModeResult;
	}
	
	/// <summary>
	/// Writes userId, then searchMode; only errMsg comes back alongside Result.
	/// </summary>
	public virtual bool SaveSearchConfigByUserID(string userId, string searchMode, out string errMsg) 
	{
		__Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", this.__GetActiveInterfaceName(), "SaveSearchConfigByUserID");
		__Message.WriteAnsiString("userId", userId);
		__Message.WriteAnsiString("searchMode", searchMode);
		__Message.FinalizeMessage();
		__ClientChannel.Dispatch(__Message);
		bool __SaveSearchConfigByUserIDResult = __Message.ReadBoolean("Result");
		errMsg = __Message.ReadAnsiString("errMsg");
		__Message.Clear();
		return __SaveSearchConfigByUserIDResult;
	}
	
	/// <summary>
	/// Same as SaveSearchConfigByUserID, with GNID written between userId and searchMode.
	/// </summary>
	public virtual bool SaveSearchConfigByUserIDAndGNID(string userId, string GNID, string searchMode, out string errMsg) 
	{
		__Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", this.__GetActiveInterfaceName(), "SaveSearchConfigByUserIDAndGNID");
		__Message.WriteAnsiString("userId", userId);
		__Message.WriteAnsiString("GNID", GNID);
		__Message.WriteAnsiString("searchMode", searchMode);
		__Message.FinalizeMessage();
		__ClientChannel.Dispatch(__Message);
		bool __SaveSearchConfigByUserIDAndGNIDResult = __Message.ReadBoolean("Result");
		errMsg = __Message.ReadAnsiString("errMsg");
		__Message.Clear();
		return __SaveSearchConfigByUserIDAndGNIDResult;
	}
	
	/// <summary>
	/// The language string is the only input; the reply carries outXml and errMsg.
	/// </summary>
	public virtual bool GetTableFieldByLanguage(string language, out string outXml, out string errMsg) 
	{
		__Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", this.__GetActiveInterfaceName(), "GetTableFieldByLanguage");
		__Message.WriteAnsiString("language", language);
		__Message.FinalizeMessage();
		__ClientChannel.Dispatch(__Message);
		bool __GetTableFieldByLanguageResult = __Message.ReadBoolean("Result");
		outXml = __Message.ReadAnsiString("outXml");
		errMsg = __Message.ReadAnsiString("errMsg");
		__Message.Clear();
		return __GetTableFieldByLanguageResult;
	}
	
	/// <summary>
	/// Keyed by userId alone; the reply carries outXml and errMsg.
	/// </summary>
	public virtual bool GetInfoFromTableByUserID(string userId, out string outXml, out string errMsg) 
	{
		__Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", this.__GetActiveInterfaceName(), "GetInfoFromTableByUserID");
		__Message.WriteAnsiString("userId", userId);
		__Message.FinalizeMessage();
		__ClientChannel.Dispatch(__Message);
		bool __GetInfoFromTableByUserIDResult = __Message.ReadBoolean("Result");
		outXml = __Message.ReadAnsiString("outXml");
		errMsg = __Message.ReadAnsiString("errMsg");
		__Message.Clear();
		return __GetInfoFromTableByUserIDResult;
	}
	
	/// <summary>
	/// Unlike the other readers, this one returns its data in a field named "outStr", not "outXml".
	/// </summary>
	public virtual bool GetSeachModeByUserIDAndGNID(string userId, string GNID, out string outStr, out string errMsg) 
	{
		__Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", this.__GetActiveInterfaceName(), "GetSeachModeByUserIDAndGNID");
		__Message.WriteAnsiString("userId", userId);
		__Message.WriteAnsiString("GNID", GNID);
		__Message.FinalizeMessage();
		__ClientChannel.Dispatch(__Message);
		bool __GetSeachModeByUserIDAndGNIDResult = __Message.ReadBoolean("Result");
		outStr = __Message.ReadAnsiString("outStr");
		errMsg = __Message.ReadAnsiString("errMsg");
		__Message.Clear();
		return __GetSeachModeByUserIDAndGNIDResult;
	}
	
	/// <summary>
	/// Sends only userId; success or failure shows only through Result and errMsg.
	/// </summary>
	public virtual bool AddInfoToTable(string userId, out string errMsg) 
	{
		__Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", this.__GetActiveInterfaceName(), "AddInfoToTable");
		__Message.WriteAnsiString("userId", userId);
		__Message.FinalizeMessage();
		__ClientChannel.Dispatch(__Message);
		bool __AddInfoToTableResult = __Message.ReadBoolean("Result");
		errMsg = __Message.ReadAnsiString("errMsg");
		__Message.Clear();
		return __AddInfoToTableResult;
	}
	
	/// <summary>
	/// The reply field is named "dataXml", so the read must use that name.
	/// </summary>
	public virtual bool GetSearchConfigByUserIDData(string userId, out string dataXml, out string errMsg) 
	{
		__Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", this.__GetActiveInterfaceName(), "GetSearchConfigByUserIDData");
		__Message.WriteAnsiString("userId", userId);
		__Message.FinalizeMessage();
		__ClientChannel.Dispatch(__Message);
		bool __GetSearchConfigByUserIDDataResult = __Message.ReadBoolean("Result");
		dataXml = __Message.ReadAnsiString("dataXml");
		errMsg = __Message.ReadAnsiString("errMsg");
		__Message.Clear();
		return __GetSearchConfigByUserIDDataResult;
	}
	
	/// <summary>
	/// Sends the whole configuration as one dataXml string; no user id is written separately.
	/// </summary>
	public virtual bool SaveSearchModeConfig(string dataXml, out string errMsg) 
	{
		__Message.InitializeRequestMessage(this.__ClientChannel, "PersonalitySearchConfigRem", this.__GetActiveInterfaceName(), "SaveSearchModeConfig");
		__Message.WriteAnsiString("dataXml", dataXml);
		__Message.FinalizeMessage();
		__ClientChannel.Dispatch(__Message);
		bool __SaveSearchModeConfigResult = __Message.ReadBoolean("Result");
		errMsg = __Message.ReadAnsiString("errMsg");
		__Message.Clear();
		return __SaveSearchModeConfigResult;
	}
}

/// <summary>
/// CoPersonalitySearchConfigRem provides static methods to create instances of PersonalitySearchConfigRem_Proxy
/// </summary>
public class CoPersonalitySearchConfigRem
{
	/// <summary>
	/// Both overloads return the proxy behind the interface type, so callers depend only on
	/// IPersonalitySearchConfigRem; neither passes an override interface name.
	/// </summary>
	public static IPersonalitySearchConfigRem Create(IMessage aMessage, IClientChannel aClientChannel)
	{
		return new PersonalitySearchConfigRem_Proxy(aMessage, aClientChannel);
	}
	
	public static IPersonalitySearchConfigRem Create(IRemoteService aRemoteService)
	{
		return new PersonalitySearchConfigRem_Proxy(aRemoteService);
	}
}
}
