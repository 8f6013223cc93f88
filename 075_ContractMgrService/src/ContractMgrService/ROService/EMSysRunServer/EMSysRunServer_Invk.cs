/*
 * Dispatches remote calls to the EMSysRunServer settings service. The activator creates a new
 * EMSysRunServer when the framework asks for an instance. Each static Invoke_ method casts that
 * instance to IEMSysRunServer, calls the matching method, and writes its return value and error
 * text into the response message.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.EMSysRunServer
{
	/// <summary>
	/// 系统运行配置Service调用器
	/// </summary>
	[RemObjects.SDK.Server.Invoker]
	public class EMSysRunServer_Invoker : RemObjects.SDK.Server.Invoker
	{
        public EMSysRunServer_Invoker()
		{
        }

        public static void Invoke_GetEMWFType(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string errMsg;
            int result = ((IEMSysRunServer)__Instance).GetEMWFType(out errMsg);
            // The response is initialized with the service and method name before any field is
            // written, and finalized after the last one. The field names Result and ErrMsg are
            // what the client reads back, so renaming them breaks the message layout both sides
            // share.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "EMSysRunServer", "EMSysRunServer", "GetEMWFType");
            __Message.WriteInt32("Result", result);
            __Message.WriteAnsiString("ErrMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetWordCompareType(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string errMsg;
            int result = ((IEMSysRunServer)__Instance).GetWordCompareType(out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "EMSysRunServer", "EMSysRunServer", "GetWordCompareType");
            __Message.WriteInt32("Result", result);
            __Message.WriteAnsiString("ErrMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetContractApplicationEdition(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string errMsg;
            string result = ((IEMSysRunServer)__Instance).GetContractApplicationEdition(out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "EMSysRunServer", "EMSysRunServer", "GetContractApplicationEdition");
            // The edition is a string, so it is written as an AnsiString rather than as Int32 like
            // the other two results.
            __Message.WriteAnsiString("Result", result);
            __Message.WriteAnsiString("ErrMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
	}

	/// <summary>
	/// 系统运行配置Service激活器
	/// </summary>
	[RemObjects.SDK.Activator]
	public class EMSysRunServer_Activator : RemObjects.SDK.Server.ServiceActivator
	{
        public EMSysRunServer_Activator()
		{
        }

        public override IROService CreateInstance()
        {
            // Returns a new service instance on every call rather than a shared one.
            return new EMSysRunServer();
        }
	}
}
