/*
 * Client-side RemObjects SDK proxy through which a program calls a remote service to read and
 * update grid column captions, field flags and view lookup data. Every method follows the same
 * sequence on the message held by the Proxy base: it initializes a request, writes the arguments
 * by name, finalizes, dispatches over the client channel, reads "Result" and the out strings from
 * the reply, and clears the message. Each call then returns the boolean result, with errMsg
 * carrying the server's text. CoGridColumnCaptionConfigService is a static factory that hands
 * callers the proxy typed as the service interface.
 */
namespace Your.Namespaces.Goes.Here
{
    using RemObjects.SDK;

    /// <summary>
    /// Holds no state of its own, so every method works on the one message and channel kept by the
    /// base class; calls on one proxy instance must not overlap, or their request and reply fields
    /// would mix.
    /// </summary>
    public class GridColumnCaptionConfigService_Proxy : Proxy, IGridColumnCaptionConfigService, IROService
    {
        /// <summary>
        /// Uses the message format and channel given here, with the interface name from
        /// __GetInterfaceName.
        /// </summary>
        public GridColumnCaptionConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// aOverrideInterfaceName is handed to the base so a different interface name can be
        /// targeted on the same channel.
        /// </summary>
        public GridColumnCaptionConfigService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Takes the message and channel from an IRemoteService component instead of passing them
        /// separately.
        /// </summary>
        public GridColumnCaptionConfigService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public GridColumnCaptionConfigService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Returns the interface name, which differs from the "GridColumnCaptionConfigServer"
        /// string that each method passes to InitializeRequestMessage.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "GridColumnCaptionConfigService";
        }

        /// <summary>
        /// Updates one detail-grid column caption: funId and fieldName pick the column,
        /// updateLanguageField names the language column to change, and languageFieldValue is the
        /// new text.
        /// </summary>
        public virtual bool UpdateDetailGridViewCaption(int funId, string fieldName, string updateLanguageField, string languageFieldValue, out string errMsg)
        {
            // The request names the service string, the active interface name and the method name,
            // which must match the server's method for dispatch to reach it.
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdateDetailGridViewCaption");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("fieldName", fieldName);
            this.__Message.WriteAnsiString("updateLanguageField", updateLanguageField);
            this.__Message.WriteAnsiString("languageFieldValue", languageFieldValue);
            // FinalizeMessage closes the request, so every Write call has to come before it.
            this.__Message.FinalizeMessage();

            // Dispatch sends the request and leaves the reply in the same message object, which is
            // why the reads that follow use __Message again.
            this.__ClientChannel.Dispatch(this.__Message);
            // "Result" is read before errMsg, in the same order as every other method in this
            // class.
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            // Clearing readies the shared message for the next call; it runs only when dispatch
            // and the reads return normally, so an exception leaves the message uncleared.
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Main-grid version of the caption update, which also sends allowSearch and serialNumber
        /// for the column.
        /// </summary>
        public virtual bool UpdateMainGridViewCaption(int funId, string fieldName, string updateLanguageFieldName, string fieldLanguageCaption, bool allowSearch, int serialNumber, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdateMainGridViewCaption");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("fieldName", fieldName);
            this.__Message.WriteAnsiString("updateLanguageFieldName", updateLanguageFieldName);
            this.__Message.WriteAnsiString("fieldLanguageCaption", fieldLanguageCaption);
            this.__Message.WriteBoolean("allowSearch", allowSearch);
            this.__Message.WriteInt32("serialNumber", serialNumber);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends the caption together with three per-field booleans (visibility, read-only,
        /// must-fill), written in that order after the string arguments.
        /// </summary>
        public virtual bool UpdataDetailVindicatorGridColumnCaption(int funId, string fieldName, string updateLanguageFieldName, string languageFieldValue, bool fieldVisibility, bool fieldReadOnly, bool fieldMustFill, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdataDetailVindicatorGridColumnCaption");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("fieldName", fieldName);
            this.__Message.WriteAnsiString("updateLanguageFieldName", updateLanguageFieldName);
            this.__Message.WriteAnsiString("languageFieldValue", languageFieldValue);
            this.__Message.WriteBoolean("fieldVisibility", fieldVisibility);
            this.__Message.WriteBoolean("fieldReadOnly", fieldReadOnly);
            this.__Message.WriteBoolean("fieldMustFill", fieldMustFill);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends only the table or view name; the reply carries dataXml and errMsg, read in that
        /// order after Result.
        /// </summary>
        public virtual bool GetTableSchema(string tableOrViewName, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "GetTableSchema");
            this.__Message.WriteAnsiString("tableOrViewName", tableOrViewName);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Batch form of the main-grid update: modifyDataXml holds the changes for one funId and
        /// language, and is written with WriteUtf8String while the other strings use
        /// WriteAnsiString.
        /// </summary>
        public virtual bool UpdateMainGridViewCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdateMainGridViewCaptionByDataXml");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("language", language);
            this.__Message.WriteUtf8String("modifyDataXml", modifyDataXml);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Same shape as the main-grid batch update, targeting the detail-grid method on the server
        /// and again sending modifyDataXml as UTF-8.
        /// </summary>
        public virtual bool UpdateDetailGridViewCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdateDetailGridViewCaptionByDataXml");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("language", language);
            this.__Message.WriteUtf8String("modifyDataXml", modifyDataXml);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Batch form of UpdataDetailVindicatorGridColumnCaption; here modifyDataXml is written
        /// with WriteAnsiString like the language argument.
        /// </summary>
        public virtual bool UpdataDetailVindicatorGridColumnCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpdataDetailVindicatorGridColumnCaptionByDataXml");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("language", language);
            this.__Message.WriteAnsiString("modifyDataXml", modifyDataXml);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends funId and viewName, and returns only the result flag and errMsg.
        /// </summary>
        public virtual bool UpgradeViewField(int funId, string viewName, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "UpgradeViewField");
            this.__Message.WriteInt32("funId", funId);
            this.__Message.WriteAnsiString("viewName", viewName);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Writes language before funId, the reverse of the update methods; the reply returns
        /// dataXml and errMsg.
        /// </summary>
        public virtual bool GetFormDetailGridUIControlData(string language, int funId, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "GetFormDetailGridUIControlData");
            this.__Message.WriteAnsiString("language", language);
            this.__Message.WriteInt32("funId", funId);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// isDetail is sent as a boolean after the language and view name, and the reply supplies
        /// dataXml and errMsg.
        /// </summary>
        public virtual bool GetSysBaseViewFindConfigData(string language, string viewName, bool isDetail, out string dataXml, out string errMsg)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "GridColumnCaptionConfigServer", this.__GetActiveInterfaceName(), "GetSysBaseViewFindConfigData");
            this.__Message.WriteAnsiString("language", language);
            this.__Message.WriteAnsiString("viewName", viewName);
            this.__Message.WriteBoolean("isDetail", isDetail);
            this.__Message.FinalizeMessage();

            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            dataXml = this.__Message.ReadAnsiString("dataXml");
            errMsg = this.__Message.ReadAnsiString("errMsg");

            this.__Message.Clear();
            return result;
        }
    }

    /// <summary>
    /// Offers only the two factory overloads that do not take an override interface name, so
    /// callers get the default name from __GetInterfaceName.
    /// </summary>
    public class CoGridColumnCaptionConfigService
    {
        /// <summary>
        /// Wraps an existing message and channel pair in a new proxy, one per call.
        /// </summary>
        public static IGridColumnCaptionConfigService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new GridColumnCaptionConfigService_Proxy(aMessage, aClientChannel);
        }

        /// <summary>
        /// Builds a proxy from a configured IRemoteService, returned as the service interface.
        /// </summary>
        public static IGridColumnCaptionConfigService Create(IRemoteService aRemoteService)
        {
            return new GridColumnCaptionConfigService_Proxy(aRemoteService);
        }
    }
}
