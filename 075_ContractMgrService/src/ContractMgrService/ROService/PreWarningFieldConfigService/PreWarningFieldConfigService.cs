/*
 * Exposes the pre-warning field configuration operations as a RemObjects SDK service built from
 * three cooperating types. The invoker's static methods read named parameters from an incoming
 * message and cast the service instance to IPreWarningFieldConfigService. They call the matching
 * method, then turn the same message into the reply by writing the result and the out values. The
 * activator creates PreWarningFieldConfigService instances, and each instance builds its own
 * PreWarningFieldConfigBL in its constructor and forwards every call to it unchanged. The
 * parameter names, the "PreWarningFieldConfig" library name and the service and method names
 * written into replies form the wire contract with clients, so renaming any of them changes that
 * contract.
 */
using System;
using System.ComponentModel;
using RemObjects.SDK.Server;
using RemObjects.SDK;
using ContractMgrService.ROService.Logic.PreWarningFieldConfig;

//预警字段配置业务接口
namespace ContractMgrService.ROService.PreWarningFieldConfigService
{
    #region PreWarningFieldConfigService Invokers

    /// <summary>
    ///类PreWarningFieldConfigService_Invoker的实现代码
    /// </summary>
    public class PreWarningFieldConfigService_Invoker : Invoker
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public PreWarningFieldConfigService_Invoker()
        {
        }

        #region IPreWarningFieldConfigService 成员
        /// <summary>
        ///Invoke_GetConfig 的实现代码
        /// </summary>
        /// <param name="__Instance">要实际调用的服务</param>
        /// <param name="__Message">消息(输入参数)</param>
        /// <param name="__ServerChannelInfo">服务器通道信息</param>
        /// <param name="__oResponseOptions">响应选项</param>
        public static void Invoke_GetConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The locals mirror the interface signature: two inputs, the bool result and the two
            // out strings that the business call fills.
            int funID;
            String userID;
            bool __returnValue;
            String dataXml;
            String errMsg;

            // Inputs are read by name before InitializeResponseMessage reuses this message object
            // for the reply; "funID" and "userID" must match the names the client writes.
            funID = __Message.ReadInt32(@"funID");
            userID = __Message.ReadAnsiString("userID");
            // The cast relies on the activator having supplied an object that implements
            // IPreWarningFieldConfigService; the bool and both out values come back from the
            // service unchanged.
            __returnValue = ((IPreWarningFieldConfigService)__Instance).GetConfig(funID, userID, out dataXml, out errMsg);
            // Sets up the reply with library "PreWarningFieldConfig", service
            // "PreWarningFieldConfigService" and method "GetConfig", so the client can pair it
            // with its request.
            __Message.InitializeResponseMessage(__ServerChannelInfo, @"PreWarningFieldConfig", @"PreWarningFieldConfigService", @"GetConfig");
            // Result, dataXml and errMsg are written in this order and under these names whether
            // the call succeeded or not; the client reads errMsg to learn why Result is false.
            __Message.WriteBoolean(@"Result", __returnValue);
            __Message.WriteAnsiString(@"dataXml", dataXml);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            // FinalizeMessage comes last so that every output value is inside the reply it
            // completes.
            __Message.FinalizeMessage();
            // No special response options are requested for this reply.
            __oResponseOptions = 0;
        }

        /// <summary>
        ///Invoke_UpdateConfig 的实现代码
        /// </summary>
        /// <param name="__Instance">要实际调用的服务</param>
        /// <param name="__Message">消息(输入参数)</param>
        /// <param name="__ServerChannelInfo">服务器通道信息</param>
        /// <param name="__oResponseOptions">响应选项</param>
        public static void Invoke_UpdateConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // UpdateConfig takes the same funID and userID as GetConfig plus a fieldList string,
            // and returns only a bool and an error message.
            int funID;
            String userID;
            String fieldList;
            bool __returnValue;
            String errMsg;

            funID = __Message.ReadInt32(@"funID");
            userID = __Message.ReadAnsiString("userID");
            // fieldList is handed on exactly as read; this method does no checking of its content.
            fieldList = __Message.ReadAnsiString("fieldList");
            __returnValue = ((IPreWarningFieldConfigService)__Instance).UpdateConfig(funID, userID, fieldList, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, @"PreWarningFieldConfig", @"PreWarningFieldConfigService", @"UpdateConfig");
            __Message.WriteBoolean(@"Result", __returnValue);
            // Only Result and errMsg go back; an update sends no data payload.
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = 0;
        }

        /// <summary>
        ///Invoke_InsertConfig 的实现代码
        /// </summary>
        /// <param name="__Instance">要实际调用的服务</param>
        /// <param name="__Message">消息(输入参数)</param>
        /// <param name="__ServerChannelInfo">服务器通道信息</param>
        /// <param name="__oResponseOptions">响应选项</param>
        public static void Invoke_InsertConfig(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // InsertConfig has the same wire shape as UpdateConfig, with funID, userID and
            // fieldList in and Result and errMsg out; only the method called and the name written
            // into the reply differ.
            int funID;
            String userID;
            String fieldList;
            bool __returnValue;
            String errMsg;

            funID = __Message.ReadInt32(@"funID");
            userID = __Message.ReadAnsiString("userID");
            fieldList = __Message.ReadAnsiString("fieldList");
            __returnValue = ((IPreWarningFieldConfigService)__Instance).InsertConfig(funID, userID, fieldList, out errMsg);
            // The method name written here is what tells this reply apart from the UpdateConfig
            // reply, whose payload has the same shape.
            __Message.InitializeResponseMessage(__ServerChannelInfo, @"PreWarningFieldConfig", @"PreWarningFieldConfigService", @"InsertConfig");
            __Message.WriteBoolean(@"Result", __returnValue);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = 0;
        }

        /// <summary>
        ///Invoke_GetViewFieldsByFunID 的实现代码
        /// </summary>
        /// <param name="__Instance">要实际调用的服务</param>
        /// <param name="__Message">消息(输入参数)</param>
        /// <param name="__ServerChannelInfo">服务器通道信息</param>
        /// <param name="__oResponseOptions">响应选项</param>
        public static void Invoke_GetViewFieldsByFunID(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // GetViewFieldsByFunID needs only funID; no user id is read for this call.
            int funID;
            bool __returnValue;
            String dataXml;
            String errMsg;

            funID = __Message.ReadInt32(@"funID");
            // dataXml and errMsg are both written to the reply whatever the returned bool is.
            __returnValue = ((IPreWarningFieldConfigService)__Instance).GetViewFieldsByFunID(funID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, @"PreWarningFieldConfig", @"PreWarningFieldConfigService", @"GetViewFieldsByFunID");
            __Message.WriteBoolean(@"Result", __returnValue);
            __Message.WriteAnsiString(@"dataXml", dataXml);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = 0;
        }

        ///<summary>
        ///Invoke_GetKeyFieldByFunId 的实现代码
        ///</summary>
        ///<param name="__Instance">要实际调用的服务</param>
        ///<param name="__Message">消息(输入参数)</param>
        ///<param name="__ServerChannelInfo">服务器通道信息</param>
        ///<param name="__oResponseOptions">响应选项</param>
        public static void Invoke_GetKeyFieldByFunId(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // GetKeyFieldByFunId returns a single key field name string instead of an XML payload.
            int funID;
            bool __returnValue;
            String keyField;
            String errMsg;
            funID = __Message.ReadInt32(@"funID");
            __returnValue = ((IPreWarningFieldConfigService)__Instance).GetKeyFieldByFunId(funID, out keyField, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, @"PreWarningFieldConfig", @"PreWarningFieldConfigService", @"GetKeyFieldByFunId");
            __Message.WriteBoolean(@"Result", __returnValue);
            // The out value is sent under the wire name "keyField".
            __Message.WriteAnsiString(@"keyField", keyField);
            __Message.WriteAnsiString(@"errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = 0;
        }
        #endregion
    }

    #endregion PreWarningFieldConfigService Invokers

    #region PreWarningFieldConfigService

    /// <summary>
    ///类PreWarningFieldConfigService 的实现代码
    /// </summary>
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
    [RemObjects.SDK.Server.ServiceAttribute(Name = "PreWarningFieldConfigService", InvokerClass = typeof(PreWarningFieldConfigService_Invoker), ActivatorClass = typeof(PreWarningFieldConfigService_Activator))]
    public class PreWarningFieldConfigService : RemObjects.SDK.Server.Service, IPreWarningFieldConfigService, RemObjects.SDK.IROService
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it has been assigned.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// Business-logic object that every interface method forwards to; each service instance
        /// gets its own.
        /// </summary>
        private ContractMgrService.ROService.Logic.PreWarningFieldConfig.PreWarningFieldConfigBL bl;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PreWarningFieldConfigService()
        {
            InitializeComponent();
            // Created in the constructor, so the forwarding methods below can rely on bl being set
            // for the whole life of the instance.
            bl = new ContractMgrService.ROService.Logic.PreWarningFieldConfig.PreWarningFieldConfigBL();
        }



        /// <summary>
        ///InitializeComponent 的实现代码
        /// 
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
        }

        /// <summary>
        ///Dispose 的实现代码
        /// 
        ///Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            // The container is released only on an explicit dispose (aDisposing true), while
            // base.Dispose runs in both cases so the SDK service base class still does its own
            // cleanup.
            if (aDisposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(aDisposing);
        }

        #region IPreWarningFieldConfigService 成员
        /// <summary>
        ///GetConfig 的实现代码
        /// </summary>
        /// <param name="funID">功能id</param>
        /// <param name="userID">用户id</param>
        /// <param name="dataXml">主表结构信息</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>成功则返回true，否则返回false</returns>
        public virtual bool GetConfig(int funID, string userID, out string dataXml, out string errMsg)
        {
            // Returns the business layer's bool and out values directly; no try/catch is added at
            // this level, so exceptions from bl propagate to the invoker.
            return bl.GetConfig(funID, userID, out dataXml, out errMsg);
        }

        /// <summary>
        ///UpdateConfig 的实现代码
        /// </summary>
        /// <param name="funID">功能id</param>
        /// <param name="userID">用户id</param>
        /// <param name="fieldList">预警字段信息</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>成功则返回true，否则返回false</returns>
        public virtual bool UpdateConfig(int funID, string userID, string fieldList, out string errMsg)
        {
            // Forwards fieldList unchanged; the bool and errMsg come straight from the business
            // layer.
            return bl.UpdateConfig(funID, userID, fieldList, out errMsg);
        }

        /// <summary>
        ///InsertConfig 的实现代码
        /// </summary>
        /// <param name="funID">功能id</param>
        /// <param name="userID">用户id</param>
        /// <param name="fieldList">预警字段信息</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>成功则返回true，否则返回false</returns>
        public virtual bool InsertConfig(int funID, string userID, string fieldList, out string errMsg)
        {
            return bl.InsertConfig(funID, userID, fieldList, out errMsg);
        }

        /// <summary>
        ///GetViewFieldsByFunID 的实现代码
        /// </summary>
        /// <param name="funID">功能id</param>
        /// <param name="dataXml">预警字段信息</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>成功则返回true，否则返回false</returns>
        public virtual bool GetViewFieldsByFunID(int funID, out string dataXml, out string errMsg)
        {
            return bl.GetViewFieldsByFunID(funID, out dataXml, out errMsg);
        }

        /// <summary>
        ///GetKeyFieldByFunId 的实现代码
        /// </summary>
        /// <param name="funID">功能id</param>
        /// <param name="keyField">出参，关键字段名称</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>成功则返回true，否则返回false</returns>
        public virtual bool GetKeyFieldByFunId(int funID, out string keyField, out string errMsg)
        {
            return bl.GetKeyFieldByFunId(funID, out keyField, out errMsg);
        }
        #endregion

    }

    #endregion PreWarningFieldConfigService

    #region Activators

    /// <summary>
    /// 类 PreWarningFieldConfigService_Activator 的实现代码
    /// </summary>
    public class PreWarningFieldConfigService_Activator : ServiceActivator
    {
        /// <summary>
        ///CreateInstance 的实现代码
        /// </summary>
        /// <returns>基础服务类</returns>
        public override IROService CreateInstance()
        {
            // Each activation yields a new service and with it a new PreWarningFieldConfigBL;
            // nothing in this file is shared between instances.
            return new PreWarningFieldConfigService();
        }
    }

    #endregion Activators
}
