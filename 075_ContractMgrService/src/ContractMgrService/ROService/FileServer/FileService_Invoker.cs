/*
 * Server-side dispatch for FileService. Each static Invoke_ method unpacks one incoming request
 * from the message, calls the matching IFileService method on the service instance, and writes the
 * Boolean Result and the out values back into the same message as the response. Within each
 * method, every request field is read before InitializeResponseMessage reuses the message for the
 * reply. The reply is finalized before the response options are set. Methods returning Binary data
 * register it with an ObjectDisposer so it is disposed after being written. FileService_Activator
 * supplies the instance these methods receive as __Instance.
 */
namespace ContractMgrService.ROService.FileServer
{
    /// <summary>
    /// InvokerAttribute marks this class for the SDK server side. Every method follows one
    /// template, so a new operation needs a new Invoke_ method whose read names and write names
    /// match the client exactly.
    /// </summary>
    [RemObjects.SDK.Server.InvokerAttribute()]
    public class FileService_Invoker : RemObjects.SDK.Server.Invoker
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FileService_Invoker()
        {
        }

        /// <summary>
        /// Reads GUID and tempFieldType, saves through the service, and replies with Result and
        /// errMsg. The wire name is GUID in capitals even though the local is gUId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_SaveFtpFile(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Keep these reads in the same order and under the same names as the client writes
            // them. A renamed or reordered read would no longer line up with the incoming request.
            string gUId = __Message.ReadAnsiString("GUID");
            string tempFieldType = __Message.ReadAnsiString("tempFieldType");
            // The outputs start at their defaults and are then set by the call. If the service
            // throws, no response is built here and the exception leaves this method.
            bool __result = default(bool);
            string errMsg = default(string);
            
            // The cast throws InvalidCastException if __Instance does not implement IFileService.
            // The activator at the end of this file creates a FileService for it.
            __result = ((IFileService)(__Instance)).SaveFtpFile(gUId, tempFieldType, out errMsg);
            // InitializeResponseMessage switches the same message object to the response. No
            // request field can be read after this point, which is why all reads come first.
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "SaveFtpFile");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            // roDefault selects the normal response handling. Because this is an out parameter,
            // every normal return must assign it.
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        /// <summary>
        /// Returns file content as a Binary together with Result and errMsg. This method and
        /// GetWordContent are the only two that wrap their body in try/finally.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_LoadFtpFile(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The disposer is created before the try, so the finally always has it to dispose,
            // whether the body completes or throws.
            RemObjects.SDK.ObjectDisposer __objects = new RemObjects.SDK.ObjectDisposer(1);
            try
            {
                string gUId = __Message.ReadAnsiString("GUID");
                string keyFieldName = __Message.ReadAnsiString("keyFieldName");
                // keyfiledValue is the wire name as spelled here. LoadToFtp reads its matching
                // field as keyFieldValue, so the two calls expect differently named fields from
                // the client.
                string keyfiledValue = __Message.ReadAnsiString("keyfiledValue");
                string strImageFieldName = __Message.ReadAnsiString("strImageFieldName");
                // funId is read last, as an Int32, after the four string fields.
                int funId = __Message.ReadInt32("funId");
                bool __result = default(bool);
                RemObjects.SDK.Types.Binary fieldValue = default(RemObjects.SDK.Types.Binary);
                string errMsg = default(string);
                
                __result = ((IFileService)(__Instance)).LoadFtpFile(gUId, keyFieldName, keyfiledValue, strImageFieldName, funId, out fieldValue, out errMsg);
                // The Binary is registered only after LoadFtpFile returns. If the service throws,
                // nothing has been added, and the finally disposes an empty disposer.
                __objects.Add(fieldValue);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "LoadFtpFile");
                __Message.WriteBoolean("Result", __result);
                // The Binary goes through the general Write with an explicit type and the default
                // streaming format, unlike the typed string and Boolean writers. It is written
                // before the finally disposes it.
                __Message.Write("fieldValue", fieldValue, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally
            {
                __objects.Dispose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_Save(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Save reads eight strings, from sourceID first to tempGUID last, and passes them to
            // the service in that same order.
            string sourceID = __Message.ReadAnsiString("sourceID");
            string gUId = __Message.ReadAnsiString("GUID");
            string fileName = __Message.ReadAnsiString("fileName");
            string fileType = __Message.ReadAnsiString("fileType");
            string fileSubject = __Message.ReadAnsiString("fileSubject");
            string author = __Message.ReadAnsiString("author");
            string comment = __Message.ReadAnsiString("comment");
            string tempGUID = __Message.ReadAnsiString("tempGUID");
            bool __result = default(bool);
            string errMsg = default(string);
            
            __result = ((IFileService)(__Instance)).Save(sourceID, gUId, fileName, fileType, fileSubject, author, comment, tempGUID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "Save");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_Modify(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Modify has the shape of Save without sourceID, and sends fileCategory where Save
            // sends fileType.
            string gUId = __Message.ReadAnsiString("GUID");
            string fileName = __Message.ReadAnsiString("fileName");
            string fileCategory = __Message.ReadAnsiString("fileCategory");
            string fileSubject = __Message.ReadAnsiString("fileSubject");
            string author = __Message.ReadAnsiString("author");
            string comment = __Message.ReadAnsiString("comment");
            string tempGUID = __Message.ReadAnsiString("tempGUID");
            bool __result = default(bool);
            string errMsg = default(string);
            
            __result = ((IFileService)(__Instance)).Modify(gUId, fileName, fileCategory, fileSubject, author, comment, tempGUID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "Modify");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetFileType(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // GetFileType reads no request fields, so the response is initialized with no prior
            // reads.
            bool __result = default(bool);
            string dataXml = default(string);
            string errMsg = default(string);
            
            __result = ((IFileService)(__Instance)).GetFileType(out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "GetFileType");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetFileInfo(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // ID is read as a string here and in Delete, while GetWordContent reads an Int32 id.
            string ID = __Message.ReadAnsiString("ID");
            bool __result = default(bool);
            string dataXml = default(string);
            string errMsg = default(string);
            
            __result = ((IFileService)(__Instance)).GetFileInfo(ID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "GetFileInfo");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_Delete(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            string ID = __Message.ReadAnsiString("ID");
            bool __result = default(bool);
            string errMsg = default(string);
            
            __result = ((IFileService)(__Instance)).Delete(ID, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "Delete");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetFileVersions(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Fields, sourceId and imgFieldName are read as strings, then gnid as Int32. The
            // result comes back as the XML string dataXml.
            string Fields = __Message.ReadAnsiString("Fields");
            string sourceId = __Message.ReadAnsiString("sourceId");
            string imgFieldName = __Message.ReadAnsiString("imgFieldName");
            int gnid = __Message.ReadInt32("gnid");
            bool __result = default(bool);
            string dataXml = default(string);
            string errMsg = default(string);
            
            __result = ((IFileService)(__Instance)).GetFileVersions(Fields, sourceId, imgFieldName, gnid, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "GetFileVersions");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetWordContent(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // Uses the same disposal pattern as LoadFtpFile, here for the Binary fieldVal returned
            // by GetWordContent.
            RemObjects.SDK.ObjectDisposer __objects = new RemObjects.SDK.ObjectDisposer(1);
            try
            {
                int id = __Message.ReadInt32("id");
                bool __result = default(bool);
                RemObjects.SDK.Types.Binary fieldVal = default(RemObjects.SDK.Types.Binary);
                string errMsg = default(string);
                
                __result = ((IFileService)(__Instance)).GetWordContent(id, out fieldVal, out errMsg);
                __objects.Add(fieldVal);
                __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "GetWordContent");
                __Message.WriteBoolean("Result", __result);
                __Message.Write("fieldVal", fieldVal, typeof(RemObjects.SDK.Types.Binary), RemObjects.SDK.StreamingFormat.Default);
                __Message.WriteAnsiString("errMsg", errMsg);
                __Message.FinalizeMessage();
                __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
            }
            finally
            {
                __objects.Dispose();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_GetFiles(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // The local here is named GUID rather than gUId, but the wire name is still GUID, as
            // in the other GUID reads.
            string GUID = __Message.ReadAnsiString("GUID");
            string sourceID = __Message.ReadAnsiString("sourceID");
            bool __result = default(bool);
            string dataXml = default(string);
            string errMsg = default(string);
            
            __result = ((IFileService)(__Instance)).GetFiles(GUID, sourceID, out dataXml, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "GetFiles");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteAnsiString("dataXml", dataXml);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_IsAllowModify(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string sourceID = __Message.ReadAnsiString("sourceID");
            string currentUserID = __Message.ReadAnsiString("currentUserID");
            bool __result = default(bool);
            // Two Booleans come back: Result for the call and isAllow as a separate out value,
            // each written under its own name.
            bool isAllow = default(bool);
            string errMsg = default(string);
            
            __result = ((IFileService)(__Instance)).IsAllowModify(funId, sourceID, currentUserID, out isAllow, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "IsAllowModify");
            __Message.WriteBoolean("Result", __result);
            __Message.WriteBoolean("isAllow", isAllow);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Invoke_LoadToFtp(RemObjects.SDK.IROService __Instance, RemObjects.SDK.IMessage __Message, RemObjects.SDK.Server.IServerChannelInfo __ServerChannelInfo, out RemObjects.SDK.Server.ResponseOptions __oResponseOptions)
        {
            // LoadToFtp reads its GUID under the field name gUId, not GUID as the other methods
            // do, so a client must send that exact name for this call.
            string gUId = __Message.ReadAnsiString("gUId");
            string keyFieldName = __Message.ReadAnsiString("keyFieldName");
            string keyFieldValue = __Message.ReadAnsiString("keyFieldValue");
            string strImageFieldName = __Message.ReadAnsiString("strImageFieldName");
            int funId = __Message.ReadInt32("funId");
            bool __result = default(bool);
            string fileName = default(string);
            string errMsg = default(string);
            
            __result = ((IFileService)(__Instance)).LoadToFtp(gUId, keyFieldName, keyFieldValue, strImageFieldName, funId, out fileName, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "FileService", "FileService", "LoadToFtp");
            __Message.WriteBoolean("Result", __result);
            // Unlike LoadFtpFile, which returns the content as a Binary, this call returns only a
            // fileName string, so no disposer is needed.
            __Message.WriteAnsiString("fileName", fileName);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = RemObjects.SDK.Server.ResponseOptions.roDefault;
        }
    }

    /// <summary>
    /// ActivatorAttribute marks this as the factory for FileService instances. Each CreateInstance
    /// call builds a new FileService, which becomes the __Instance the invoker methods cast to
    /// IFileService.
    /// </summary>
    [RemObjects.SDK.ActivatorAttribute()]
    public class FileService_Activator : RemObjects.SDK.Server.ServiceActivator
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FileService_Activator()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override RemObjects.SDK.IROService CreateInstance()
        {
            return new FileService();
        }
    }
}
