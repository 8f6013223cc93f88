/*
 * Client-side proxy for a remote attachment-file service keyed by source IDs, GUIDs and file IDs.
 * Each method initializes a request on the proxy's one message object, writes its inputs by name,
 * finalizes and dispatches it, reads the value named "Result", then clears the message. Unlike the
 * field configuration proxy, nothing here returns an error-message out value. Queries return their
 * data as a plain string and updates return only a boolean. Requests name the service
 * "AppendFile", while __GetInterfaceName reports "AppendFileService". CoAppendFileService creates
 * the proxy and returns it typed as IAppendFileService.
 */
using RemObjects.SDK;

namespace MinoLix.Service
{
    /// <summary>
    /// The four constructors either take a message and channel directly or take an IRemoteService,
    /// optionally with an interface name that replaces the default one.
    /// </summary>
    public class AppendFileService_Proxy : RemObjects.SDK.Proxy, IAppendFileService, RemObjects.SDK.IROService
    {
        public AppendFileService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        public AppendFileService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public AppendFileService_Proxy(RemObjects.SDK.IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public AppendFileService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// This name differs from the "AppendFile" service string passed in every request below;
        /// the two are separate arguments and changing one does not change the other.
        /// </summary>
        protected override string __GetInterfaceName()
        {
            return "AppendFileService";
        }

        /// <summary>
        /// Sends GUID and sourceID as ANSI strings; the whole answer is the one string stored under
        /// "Result".
        /// </summary>
        public virtual string ObtainAllAppendFile(string GUID, string sourceID)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "AppendFile", this.__GetActiveInterfaceName(), "ObtainAllAppendFile");
            this.__Message.WriteAnsiString("GUID", GUID);
            this.__Message.WriteAnsiString("sourceID", sourceID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            string result = this.__Message.ReadAnsiString("Result");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// No inputs are written, so the request is finalized immediately after initialization.
        /// </summary>
        public virtual string ObtainFileCategory()
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "AppendFile", this.__GetActiveInterfaceName(), "ObtainFileCategory");
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            string result = this.__Message.ReadAnsiString("Result");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// All eight inputs travel as ANSI strings under names that must match the server's
        /// parameter names exactly; the temporary file GUID is sent as "tempGUID".
        /// </summary>
        public virtual bool Save(string sourceID, string GUID, string fileName, string fileCategory, string fileSubject, string author, string comment, string tempGUID)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "AppendFile", this.__GetActiveInterfaceName(), "Save");
            this.__Message.WriteAnsiString("sourceID", sourceID);
            this.__Message.WriteAnsiString("GUID", GUID);
            this.__Message.WriteAnsiString("fileName", fileName);
            this.__Message.WriteAnsiString("fileCategory", fileCategory);
            this.__Message.WriteAnsiString("fileSubject", fileSubject);
            this.__Message.WriteAnsiString("author", author);
            this.__Message.WriteAnsiString("comment", comment);
            this.__Message.WriteAnsiString("tempGUID", tempGUID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Identifies the record by ID instead of sourceID and GUID, and sends the temporary file
        /// GUID under the different name "tempFileGUID".
        /// </summary>
        public virtual bool Modify(string ID, string fileName, string fileCategory, string fileSubject, string author, string comment, string tempFileGUID)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "AppendFile", this.__GetActiveInterfaceName(), "Modify");
            this.__Message.WriteAnsiString("ID", ID);
            this.__Message.WriteAnsiString("fileName", fileName);
            this.__Message.WriteAnsiString("fileCategory", fileCategory);
            this.__Message.WriteAnsiString("fileSubject", fileSubject);
            this.__Message.WriteAnsiString("author", author);
            this.__Message.WriteAnsiString("comment", comment);
            this.__Message.WriteAnsiString("tempFileGUID", tempFileGUID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Only the record ID is sent; the boolean under "Result" is returned as is.
        /// </summary>
        public virtual bool Delete(string ID)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "AppendFile", this.__GetActiveInterfaceName(), "Delete");
            this.__Message.WriteAnsiString("ID", ID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// Sends the record ID and a fields string; the server's reply is returned unparsed.
        /// </summary>
        public virtual string ObtainFileAccordID(string ID, string fields)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "AppendFile", this.__GetActiveInterfaceName(), "ObtainFileAccordID");
            this.__Message.WriteAnsiString("ID", ID);
            this.__Message.WriteAnsiString("fields", fields);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            string result = this.__Message.ReadAnsiString("Result");
            this.__Message.Clear();
            return result;
        }

        /// <summary>
        /// The method name string "ModfiyPopedom" must match the server spelling exactly; funCode
        /// goes out as Int32 and both IDs as ANSI strings.
        /// </summary>
        public virtual bool ModfiyPopedom(int funCode, string sourceID, string currentUserID)
        {
            this.__Message.InitializeRequestMessage(this.__ClientChannel, "AppendFile", this.__GetActiveInterfaceName(), "ModfiyPopedom");
            this.__Message.WriteInt32("funCode", funCode);
            this.__Message.WriteAnsiString("sourceID", sourceID);
            this.__Message.WriteAnsiString("currentUserID", currentUserID);
            this.__Message.FinalizeMessage();
            this.__ClientChannel.Dispatch(this.__Message);
            bool result = this.__Message.ReadBoolean("Result");
            this.__Message.Clear();
            return result;
        }
    }

    /// <summary>
    /// Both overloads return a new proxy typed as IAppendFileService, so callers depend on the
    /// interface rather than on AppendFileService_Proxy.
    /// </summary>
    public class CoAppendFileService
    {
        public static IAppendFileService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel)
        {
            return new AppendFileService_Proxy(aMessage, aClientChannel);
        }

        public static IAppendFileService Create(RemObjects.SDK.IRemoteService aRemoteService)
        {
            return new AppendFileService_Proxy(aRemoteService);
        }
    }
}
