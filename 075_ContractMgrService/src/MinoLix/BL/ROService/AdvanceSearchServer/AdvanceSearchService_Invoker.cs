/*
 * Server-side dispatch for AdvanceSearchService over the RemObjects SDK. The class marked
 * [Invoker] has one static Invoke_ method per remote operation. Each reads its inputs by name from
 * the request into locals, casts the service instance to IAdvanceSearchService and calls the
 * matching method. It then turns the same message into the response, writing Result, dataXml where
 * the operation has it, and errMsg. The names read and written here must match those used by the
 * client proxy, or values are lost. The [Activator] class supplies the service object by
 * constructing a new AdvanceSearchService in each CreateInstance call.
 */
using System;

using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.AdvanceSearchServer
{
    /// <summary>
    /// The Invoker attribute is how the SDK finds this class and routes incoming calls to its
    /// static methods.
    /// </summary>
    [Invoker]
    public class AdvanceSearchService_Invoker : Invoker
    {
        public AdvanceSearchService_Invoker()
        {
        }

        public static void Invoke_Add(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            // Nine inputs are read here, the most of any operation, and they are passed to Add in
            // this same order.
            string code = __Message.ReadAnsiString("code");
            string userId = __Message.ReadAnsiString("userId");
            string methodName = __Message.ReadAnsiString("methodName");
            string description = __Message.ReadAnsiString("description");
            string searchCondition = __Message.ReadAnsiString("searchCondition");
            string orderSetting = __Message.ReadAnsiString("orderSetting");
            bool isOpen = __Message.ReadBoolean("isOpen");
            string tableName = __Message.ReadAnsiString("tableName");
            string chkcommonUse = __Message.ReadAnsiString("chkcommonUse");
            string errMsg;

            // The instance arrives as IROService and must implement IAdvanceSearchService, or this
            // cast throws.
            bool Result =
                ((IAdvanceSearchService)__Instance).Add(code, userId, methodName, description, searchCondition, orderSetting, isOpen, tableName, chkcommonUse, out errMsg);
            // All request values are already in locals before the message is reinitialized as the
            // response for "Add".
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AdvanceSearchService", "AdvanceSearchService", "Add");

            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            // None is set on every path, so no special response handling is requested.
            __oResponseOptions = ResponseOptions.None;
        }

        /// <summary>
        /// Deletion needs only the code identifying the saved search.
        /// </summary>
        public static void Invoke_Del(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string code = __Message.ReadAnsiString("code");
            string errMsg;

            bool Result =
                ((IAdvanceSearchService)__Instance).Del(code, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AdvanceSearchService", "AdvanceSearchService", "Del");

            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }

        /// <summary>
        /// Update receives no userId or tableName, so code alone picks the record whose name,
        /// description, open flag and common-use flag are changed.
        /// </summary>
        public static void Invoke_Update(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string code = __Message.ReadAnsiString("code");
            string methodName = __Message.ReadAnsiString("methodName");
            string description = __Message.ReadAnsiString("description");
            bool isOpen = __Message.ReadBoolean("isOpen");
            string chkcommonUse = __Message.ReadAnsiString("chkcommonUse");
            string errMsg;

            bool Result =
                ((IAdvanceSearchService)__Instance).Update(code, methodName, description, isOpen, chkcommonUse, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AdvanceSearchService", "AdvanceSearchService", "Update");

            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }

        /// <summary>
        /// Returns the saved search for code as dataXml, alongside Result and errMsg.
        /// </summary>
        public static void Invoke_GetDetailMethod(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string code = __Message.ReadAnsiString("code");
            string dataXml, errMsg;

            bool Result =
                ((IAdvanceSearchService)__Instance).GetDetailMethod(code, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AdvanceSearchService", "AdvanceSearchService", "GetDetailMethod");

            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }

        /// <summary>
        /// Like GetDetailMethod, but the method name and isOpen flag are also sent to the service.
        /// </summary>
        public static void Invoke_GetDetailOpenMethod(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string code = __Message.ReadAnsiString("code");
            string methodName = __Message.ReadAnsiString("methodName");
            bool isOpen = __Message.ReadBoolean("isOpen");
            string dataXml, errMsg;

            bool Result =
                ((IAdvanceSearchService)__Instance).GetDetailOpenMethod(code, methodName, isOpen, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AdvanceSearchService", "AdvanceSearchService", "GetDetailOpenMethod");

            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }

        /// <summary>
        /// Looked up by user and table instead of by code, to list the searches already stored for
        /// that pair.
        /// </summary>
        public static void Invoke_GetExistMethod(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string userId = __Message.ReadAnsiString("userId");
            string tableName = __Message.ReadAnsiString("tableName");
            string dataXml, errMsg;

            bool Result =
                ((IAdvanceSearchService)__Instance).GetExistMethod(userId, tableName, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AdvanceSearchService", "AdvanceSearchService", "GetExistMethod");

            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }

        /// <summary>
        /// Takes only code and returns its result through dataXml like the other read operations.
        /// </summary>
        public static void Invoke_GetSchemeNameAndFlag(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            string code = __Message.ReadAnsiString("code");
            string dataXml, errMsg;

            bool Result =
                ((IAdvanceSearchService)__Instance).GetSchemeNameAndFlag(code, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "AdvanceSearchService", "AdvanceSearchService", "GetSchemeNameAndFlag");

            __Message.WriteBoolean("Result", Result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.None;
        }
    }

    /// <summary>
    /// The Activator attribute registers this class as the factory the SDK calls when it needs an
    /// AdvanceSearchService instance.
    /// </summary>
    [Activator]
    public class AdvanceSearchService_Activator : ServiceActivator
    {
        public AdvanceSearchService_Activator() : base()
        {
        }
       
        /// <summary>
        /// Each call builds a fresh AdvanceSearchService; whether and when the SDK calls it is
        /// decided outside this class.
        /// </summary>
        public override IROService CreateInstance()
        {
            return new AdvanceSearchService();
        }
    }
}
