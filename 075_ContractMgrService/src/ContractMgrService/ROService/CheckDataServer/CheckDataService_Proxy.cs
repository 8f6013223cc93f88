/*
 * Client-side stub for the check-data service: every operation sends one request named
 * "CheckDataService" plus its operation name and gets back a boolean "Result" and an "errMsg"
 * text. Each method follows the same order: initialize the request on the client channel, write
 * the arguments by name, finalize, dispatch, read the reply fields, then clear the message. The
 * proxy holds one message object for all its calls. CoCheckDataService only wraps the constructors
 * so callers receive the ICheckDataService interface rather than the proxy type.
 */
using RemObjects.SDK;
using RemObjects.SDK.Server;


using ContractMgrService.ROService.Common;
namespace ContractMgrService.ROService.CheckDataServer
{
	/// <summary>
	/// Description of CheckDataService.
	/// </summary> 
	public class CheckDataService_Proxy : RemObjects.SDK.Proxy, ICheckDataService, RemObjects.SDK.IROService
	{

		public CheckDataService_Proxy(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel) : base (aMessage, aClientChannel) 
		{
		}

		public CheckDataService_Proxy(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base (aMessage, aClientChannel, aOverrideInterfaceName) 
		{
		}

		public CheckDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : base (aRemoteService) 
		{
		}

		public CheckDataService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base (aRemoteService, aOverrideInterfaceName) 
		{
		}

		/// <summary>
		/// Supplies the interface name that the base proxy reports as the active interface unless a
		/// constructor passed an override name.
		/// </summary>
		protected override string __GetInterfaceName() 
		{
			return ("CheckDataService");
		}
        //检查数据修改权限
		public virtual bool IsCheckDataModification(int funId, string userCode, string language, string keyFieldValue, string mode, string wfMode, out string errMsg) 
		{
			// The interface part comes from __GetActiveInterfaceName, so an override name given to
			// the constructor is what is sent here.
			__Message.InitializeRequestMessage(this.__ClientChannel, "CheckDataService", this.__GetActiveInterfaceName(), "IsCheckDataModification");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("userCode", userCode);
			__Message.WriteAnsiString("language", language);
			__Message.WriteAnsiString("keyFieldValue", keyFieldValue);
			__Message.WriteAnsiString("mode", mode);
            __Message.WriteAnsiString("wfMode", wfMode);
			__Message.FinalizeMessage();
			// Dispatch sends the request and the same message object then holds the reply, which
			// is why the results are read back from __Message.
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");

			// Clearing the reused message leaves it empty for the next call made through this
			// proxy.
			__Message.Clear();
			return __Result;
		}

        //检查数据修改权限
		public virtual bool CanModifyData(int funId, string userId, string language, string keyFieldVal, out string errMsg) 
		{
			// Sends only four arguments; the server side runs DataChecker's five-argument check,
			// which takes no mode or workflow mode.
			__Message.InitializeRequestMessage(this.__ClientChannel, "CheckDataService", this.__GetActiveInterfaceName(), "CanModifyData");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("userId", userId);
			__Message.WriteAnsiString("language", language);
			__Message.WriteAnsiString("keyFieldVal", keyFieldVal);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");

			__Message.Clear();
			return __Result;
		}

        //检查数据修改权限
		public virtual bool IsApproveModifyData(int funId, string keyVal, string userId, out string errMsg) 
		{
			// Only the function id, key value and user id travel to the server; the result is the
			// permission flag produced by the server's approval check.
			__Message.InitializeRequestMessage(this.__ClientChannel, "CheckDataService", this.__GetActiveInterfaceName(), "IsApproveModifyData");
			__Message.WriteInt32("funId", funId);
			__Message.WriteAnsiString("keyVal", keyVal);
			__Message.WriteAnsiString("userId", userId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __Result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");

			__Message.Clear();
			return __Result;
		}
	}
    /// <summary>
    /// CheckDataService Co-Class. Call Create() (or new) to get a new instance of the default interface ICheckDataService.
    /// </summary> 
	public class CoCheckDataService
	{
		/// <summary>
		/// Both factories return a new proxy on each call, so proxies are never shared between
		/// callers.
		/// </summary>
		public static ICheckDataService Create(RemObjects.SDK.IMessage aMessage,RemObjects.SDK.IClientChannel aClientChannel) 
		{
			return new CheckDataService_Proxy(aMessage, aClientChannel);
		}

		public static ICheckDataService Create(RemObjects.SDK.IRemoteService aRemoteService) 
		{
			return new CheckDataService_Proxy(aRemoteService);
		}
	}

}
