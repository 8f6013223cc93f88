/*
 * Turns incoming remote messages into calls on FunModuleDefaultFieldConfigService and writes the
 * results back. Each static Invoke_ method reads its input fields from the message by name and
 * casts the framework-supplied instance to IFunModuleDefaultFieldConfigService. It then calls the
 * service method, initializes the response, writes Result followed by each out string in a fixed
 * order, and finalizes the message. The activator below supplies a new service instance whenever
 * the framework asks for one.
 */
using System;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.FunModuleDefaultFieldConfigService
{
    /// <summary>
    /// 系统功能节点默认搜索字段配置Service调用器
    /// </summary>
    [RemObjects.SDK.Server.Invoker]
    public class FunModuleDefaultFieldConfigService_Invoker : RemObjects.SDK.Server.Invoker
    {
        public FunModuleDefaultFieldConfigService_Invoker()
        {
        }

        public static void Invoke_Add(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // Inputs are read from __Message before InitializeResponseMessage turns the same
            // object into the reply.
            int funId = __Message.ReadInt32("funId");
            string searchFieldList = __Message.ReadAnsiString("searchFieldList");
            string errMsg;
            bool result = ((IFunModuleDefaultFieldConfigService)__Instance).Add(funId, searchFieldList, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunModuleDefaultFieldConfigService", "FunModuleDefaultFieldConfigService", "Add");
            // Result is written first and errMsg second. The field name here is lowercase errMsg,
            // unlike the ErrMsg field of EMSysRunServer, and it must match what the client reads.
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_Modify(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // Modify reads the same two fields in the same order as Add; only the service method
            // called differs.
            int funId = __Message.ReadInt32("funId");
            string searchFieldList = __Message.ReadAnsiString("searchFieldList");
            string errMsg;
            bool result = ((IFunModuleDefaultFieldConfigService)__Instance).Modify(funId, searchFieldList, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunModuleDefaultFieldConfigService", "FunModuleDefaultFieldConfigService", "Modify");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_Load(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string dataXml;
            string errMsg;
            bool result = ((IFunModuleDefaultFieldConfigService)__Instance).Load(funId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunModuleDefaultFieldConfigService", "FunModuleDefaultFieldConfigService", "Load");
            __Message.WriteBoolean("Result", result);
            // dataXml is always written, even when Load failed and left it as an empty string, so
            // the reply has the same fields on success and on failure.
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetSysModuleList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string dataXml;
            string errMsg;
            // Methods without inputs read nothing from the message and go straight to the call.
            bool result = ((IFunModuleDefaultFieldConfigService)__Instance).GetSysModuleList(out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunModuleDefaultFieldConfigService", "FunModuleDefaultFieldConfigService", "GetSysModuleList");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetSysMenuList(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string dataXml;
            string errMsg;
            // Uses the same reply layout as GetSysModuleList: Result, dataXml, then errMsg.
            bool result = ((IFunModuleDefaultFieldConfigService)__Instance).GetSysMenuList(out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunModuleDefaultFieldConfigService", "FunModuleDefaultFieldConfigService", "GetSysMenuList");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetViewFieldsByFunID(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string dataXml;
            string errMsg;
            // funId is read as Int32 and passed on unchanged; the reply carries every
            // SearchFieldList row for it as XML.
            bool result = ((IFunModuleDefaultFieldConfigService)__Instance).GetViewFieldsByFunID(funId, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunModuleDefaultFieldConfigService", "FunModuleDefaultFieldConfigService", "GetViewFieldsByFunID");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }

        public static void Invoke_GetKeyFieldByFunId(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string keyField;
            string errMsg;
            bool result = ((IFunModuleDefaultFieldConfigService)__Instance).GetKeyFieldByFunId(funId, out keyField, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FunModuleDefaultFieldConfigService", "FunModuleDefaultFieldConfigService", "GetKeyFieldByFunId");
            __Message.WriteBoolean("Result", result);
            // keyField takes the place of dataXml in this reply and is "" when the function id has
            // no SysFunit row.
            __Message.WriteAnsiString("keyField", keyField);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// 系统功能节点默认搜索字段配置Service激活器
    /// </summary>
    [RemObjects.SDK.Activator]
    public class FunModuleDefaultFieldConfigService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        public FunModuleDefaultFieldConfigService_Activator()
        {
        }

        public override IROService CreateInstance()
        {
            // Each request for a service instance gets a new FunModuleDefaultFieldConfigService.
            return new FunModuleDefaultFieldConfigService();
        }
    }
}
