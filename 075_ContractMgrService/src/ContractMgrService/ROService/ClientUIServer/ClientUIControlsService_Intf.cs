/*
 * Client proxy for the remote ClientUIControlsService. Every wrapper follows one fixed sequence on
 * the shared __Message. It initializes the request with the service name, the active interface
 * name and the method name, writes each argument under its parameter name, and finalizes. It then
 * dispatches through __ClientChannel, reads Result and the out strings back from the same message,
 * and clears it for the next call. The names written and read must match the server's field names
 * exactly. CoClientUIControlsService offers two factory overloads that hand back the proxy typed
 * as the interface.
 */
using RemObjects.SDK.Server;
using ContractMgrService.ROService.Logic.Common;
using Mirono.DEO;
using MinoLix.DataBaseClient;
using RemObjects.SDK;
namespace ContractMgrService.ROService.ClientUIServer
{
    /// <summary>
    /// Implements IClientUIControlsService by turning each method call into one request/response
    /// round trip over the channel held by the Proxy base.
    /// </summary>
    public class ClientUIControlsService_Proxy : Proxy, IClientUIControlsService
    {
    
        /// <summary>
        /// 初始化对象
        /// </summary>
        /// <param name="aMessage"></param>
        /// <param name="aClientChannel"></param>
        public ClientUIControlsService_Proxy( IMessage aMessage, IClientChannel aClientChannel) : base (aMessage, aClientChannel)
        {  
        }

        /// <summary>
        /// Passes aOverrideInterfaceName to the base Proxy, so the wrappers send whatever
        /// __GetActiveInterfaceName returns in place of the default interface name.
        /// </summary>
        public ClientUIControlsService_Proxy( IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base (aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Builds the proxy from an IRemoteService rather than from an explicit message and channel
        /// pair.
        /// </summary>
        public ClientUIControlsService_Proxy( IRemoteService aRemoteService) : base (aRemoteService)
        {
        }

        public ClientUIControlsService_Proxy( IRemoteService aRemoteService, string aOverrideInterfaceName) : base (aRemoteService, aOverrideInterfaceName)
        {
        }

        //
        // Proxy internals
        //
        protected  override string  __GetInterfaceName()
        {
            // Default interface name used when no override is given. It must equal the service
            // name the server registers.
            return "ClientUIControlsService";
        }

        //
        // Wrappers for ClientUIControlsService
        //
        public  virtual bool  CreateFormControls(int emgnid, string postId, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg)
        {
            // The seven arguments are written in signature order. Dispatch then sends the request
            // and leaves the response in the same message, from which Result,
            // "serializedFormControls" and "errMsg" are read.
            __Message.InitializeRequestMessage(__ClientChannel, "ClientUIControlsService", __GetActiveInterfaceName(), "CreateFormControls");
            __Message.WriteInt32("emgnid", emgnid);
            __Message.WriteAnsiString("postId", postId);
            __Message.WriteAnsiString("language", language);
            __Message.WriteAnsiString("ieVersion", ieVersion);
            __Message.WriteAnsiString("createType", createType);
            __Message.WriteAnsiString("dataVindicateXml", dataVindicateXml);
            __Message.WriteBoolean("controlState", controlState);
            __Message.FinalizeMessage();
            // Reads must come after Dispatch, since until then the message still holds the
            // request.
            __ClientChannel.Dispatch(__Message);
            bool Result = __Message.ReadBoolean("Result");
            serializedFormControls = __Message.ReadAnsiString("serializedFormControls");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing empties the shared message so the next wrapper call starts from an empty
            // message.
            __Message.Clear();
            return Result;
        }
        
        /// <summary>
        /// 取得控件定义位置
        /// </summary>
        /// <param name="EMGNID"></param>
        /// <param name="controlPosXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public  virtual bool  GetControlsPos(int EMGNID, out string controlPosXml, out string errMsg)
        {
            // Sends only the integer "EMGNID" field and reads "controlPosXml" back.
            __Message.InitializeRequestMessage(__ClientChannel, "ClientUIControlsService", __GetActiveInterfaceName(), "GetControlsPos");
            __Message.WriteInt32("EMGNID", EMGNID);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool Result = __Message.ReadBoolean("Result");
            controlPosXml = __Message.ReadAnsiString("controlPosXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return Result;
        }
        
        /// <summary>
        /// 取得主子表数据
        /// </summary>
        /// <param name="EMGNID"></param>
        /// <param name="keyFieldValue"></param>
        /// <param name="operState"></param>
        /// <param name="userId"></param>
        /// <param name="masterRecordSetXml"></param>
        /// <param name="detailRecordSetXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public  virtual bool  GetMasterAndDetailRecordSetXML(int EMGNID, object keyFieldValue, string operState, string userId, out string masterRecordSetXml, out string detailRecordSetXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ClientUIControlsService", __GetActiveInterfaceName(), "GetMasterAndDetailRecordSetXML");
            __Message.WriteInt32("EMGNID", EMGNID);
            // keyFieldValue is written as a variant, so any object type the message can stream may
            // be sent as the key.
            __Message.WriteVariant("keyFieldValue", keyFieldValue);
            __Message.WriteAnsiString("operState", operState);
            __Message.WriteAnsiString("userId", userId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // Two record-set XML strings come back, master first and then detail, followed by
            // "errMsg".
            bool Result = __Message.ReadBoolean("Result");
            masterRecordSetXml = __Message.ReadAnsiString("masterRecordSetXml");
            detailRecordSetXml = __Message.ReadAnsiString("detailRecordSetXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return Result;
        }
        
        /// <summary>
        /// 取得主子表数据列定义
        /// </summary>
        /// <param name="EMGNID"></param>
        /// <param name="keyFieldValue"></param>
        /// <param name="operState"></param>
        /// <param name="userId"></param>
        /// <param name="ResultDataType"></param>
        /// <param name="masterRecordSetXml"></param>
        /// <param name="detailRecordSetXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public  virtual bool  GetMasterAndDetailRecordSetSchemaXML(int EMGNID, object keyFieldValue, string operState, string userId, ResultType ResultDataType, out string masterRecordSetXml, out string detailRecordSetXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "ClientUIControlsService", __GetActiveInterfaceName(), "GetMasterAndDetailRecordSetSchemaXML");
            __Message.WriteInt32("EMGNID", EMGNID);
            __Message.WriteVariant("keyFieldValue", keyFieldValue);
            __Message.WriteAnsiString("operState", operState);
            __Message.WriteAnsiString("userId", userId);
            // The enum is written through the general Write with its type and the default
            // streaming format, because it has no typed writer like the strings and integers do.
            __Message.Write("ResultDataType",  ResultDataType, typeof(ResultType), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool Result = __Message.ReadBoolean("Result");
            masterRecordSetXml = __Message.ReadAnsiString("masterRecordSetXml");
            detailRecordSetXml = __Message.ReadAnsiString("detailRecordSetXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return Result;
        }
        
        /// <summary>
        /// 创建表单控件并返回控件属性
        /// </summary>
        /// <param name="emgnid">功能编号</param>
        /// <param name="postId">请求编号</param>
        /// <param name="openType">操作类型</param>
        /// <param name="language">语言</param>
        /// <param name="ieVersion">IE版本</param>
        /// <param name="createType">创建类型：Directe-直接生成控件属性（包括存储过程）；DataAccess-从数据库中读取控件属性</param>
        /// <param name="dataVindicateXml">数据结构校验字符串</param>
        /// <param name="serializedFormControls">输出xml类型控件属性</param>
        /// <param name="errMsg">输出错误提示</param>
        /// <param name="controlState">true不需要返回设置部分刷新</param>
        /// <returns>返回true成功，false失败</returns>
        public  virtual bool  CreateFormControlXml(int emgnid, string postId, string openType, string language, string ieVersion, string createType, string dataVindicateXml, bool controlState, out string serializedFormControls, out string errMsg)
        {
            // Same round trip as CreateFormControls, with an extra "openType" string written
            // between postId and language.
            __Message.InitializeRequestMessage(__ClientChannel, "ClientUIControlsService", __GetActiveInterfaceName(), "CreateFormControlXml");
            __Message.WriteInt32("emgnid", emgnid);
            __Message.WriteAnsiString("postId", postId);
            __Message.WriteAnsiString("openType", openType);
            __Message.WriteAnsiString("language", language);
            __Message.WriteAnsiString("ieVersion", ieVersion);
            __Message.WriteAnsiString("createType", createType);
            __Message.WriteAnsiString("dataVindicateXml", dataVindicateXml);
            __Message.WriteBoolean("controlState", controlState);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool Result = __Message.ReadBoolean("Result");
            serializedFormControls = __Message.ReadAnsiString("serializedFormControls");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return Result;
        }
    }

    /// <summary>
    /// Static factory that hides the proxy type. It exposes only the two constructors that take no
    /// override name.
    /// </summary>
    public class CoClientUIControlsService
    {

        public static IClientUIControlsService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            // Returns a new proxy each call, so callers do not share a message between proxies
            // made here.
            return new ClientUIControlsService_Proxy( aMessage, aClientChannel);
        }

        public static IClientUIControlsService Create(IRemoteService aRemoteService)
        {
            return new ClientUIControlsService_Proxy(aRemoteService);
        }
    }
}
