/*
 * Client-side access to a remote file service over the RemObjects SDK: callers get an IFileService
 * from CoFileService, and each method of FileService_Proxy turns its arguments into one request
 * message and waits until the reply is read back. Every method uses the message object held by the
 * base proxy in the same sequence: it initializes the request with service, interface and method
 * names, writes the inputs by name, finalizes, dispatches through the client channel, reads
 * "Result" and then each out value, and clears the message. All methods of an instance share that
 * one message object, so each call ends by clearing it. Every operation returns a bool and reports
 * text through errMsg, and the server decides what both mean.
 */
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.FileServer {
  /// <summary>
  /// Methods are virtual, so a subclass can replace a single remote call without touching the
  /// others.
  /// </summary>
  public class FileService_Proxy : RemObjects.SDK.Proxy, IFileService, RemObjects.SDK.IROService {
    
    /// <summary>
    /// The four constructors only forward to the base proxy. Two take an explicit message format
    /// plus channel, and two take an IRemoteService. The overloads with aOverrideInterfaceName also
    /// pass that name to the base.
    /// </summary>
    public FileService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : 
        base(aMessage, aClientChannel) {
    }
    
    public FileService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : 
        base(aMessage, aClientChannel, aOverrideInterfaceName) {
    }
    
    public FileService_Proxy(RemObjects.SDK.IRemoteService aRemoteService) : 
        base(aRemoteService) {
    }
    
    public FileService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : 
        base(aRemoteService, aOverrideInterfaceName) {
    }
    
    /// <summary>
    /// Requests send the literal "FileService" as the service name and __GetActiveInterfaceName()
    /// as the interface name, so an override name given to a constructor can change only the
    /// latter.
    /// </summary>
    protected override string __GetInterfaceName() {
      return "FileService"; 
    }
    
    /// <summary>
    /// Writes GUID and tempFieldType as ANSI strings and reads back the Result flag and errMsg;
    /// only these two identifiers travel in the request.
    /// </summary>
    public virtual bool SaveFtpFile(string GUID, string tempFieldType, out string errMsg) {
       // The parameter names and writer types below form the wire contract with the server.
       // Renaming a string key or switching WriteAnsiString to another writer changes what the
       // server receives.
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "SaveFtpFile");
       base.__Message.WriteAnsiString("GUID", GUID);
       base.__Message.WriteAnsiString("tempFieldType", tempFieldType);
       // FinalizeMessage comes after the last write and before Dispatch, which sends the request
       // and leaves the reply in the same message object, so the reads below take values from the
       // response.
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       errMsg = base.__Message.ReadAnsiString("errMsg");
       // Clear resets the shared message so the next call on this proxy does not start with
       // leftover data; it runs only after every out value has been read.
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Sends four strings and the integer funId, then reads the binary payload fieldValue through
    /// the generic Read with typeof(Binary) and casts the returned object to Binary.
    /// </summary>
    public virtual bool LoadFtpFile(string GUID, string keyFieldName, string keyfiledValue, string strImageFieldName, int funId, out Binary fieldValue, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "LoadFtpFile");
       base.__Message.WriteAnsiString("GUID", GUID);
       base.__Message.WriteAnsiString("keyFieldName", keyFieldName);
       base.__Message.WriteAnsiString("keyfiledValue", keyfiledValue);
       base.__Message.WriteAnsiString("strImageFieldName", strImageFieldName);
       base.__Message.WriteInt32("funId", funId);
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       fieldValue = (Binary)base.__Message.Read("fieldValue", typeof(Binary), StreamingFormat.Default);
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Sends eight strings describing a file entry, from sourceID first to tempGUID last, and gets
    /// back only the success flag and errMsg; no identifier of the saved entry is returned.
    /// </summary>
    public virtual bool Save(string sourceID, string GUID, string fileName, string fileType, string fileSubject, string author, string comment, string tempGUID, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "Save");
       base.__Message.WriteAnsiString("sourceID", sourceID);
       base.__Message.WriteAnsiString("GUID", GUID);
       base.__Message.WriteAnsiString("fileName", fileName);
       base.__Message.WriteAnsiString("fileType", fileType);
       base.__Message.WriteAnsiString("fileSubject", fileSubject);
       base.__Message.WriteAnsiString("author", author);
       base.__Message.WriteAnsiString("comment", comment);
       base.__Message.WriteAnsiString("tempGUID", tempGUID);
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Same shape as Save, but it is sent without sourceID and carries fileCategory where Save
    /// sends fileType.
    /// </summary>
    public virtual bool Modify(string GUID, string fileName, string fileCategory, string fileSubject, string author, string comment, string tempGUID, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "Modify");
       base.__Message.WriteAnsiString("GUID", GUID);
       base.__Message.WriteAnsiString("fileName", fileName);
       base.__Message.WriteAnsiString("fileCategory", fileCategory);
       base.__Message.WriteAnsiString("fileSubject", fileSubject);
       base.__Message.WriteAnsiString("author", author);
       base.__Message.WriteAnsiString("comment", comment);
       base.__Message.WriteAnsiString("tempGUID", tempGUID);
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Takes no inputs, so the request carries only the names set by InitializeRequestMessage; the
    /// reply supplies dataXml and errMsg.
    /// </summary>
    public virtual bool GetFileType(out string dataXml, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "GetFileType");
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       dataXml = base.__Message.ReadAnsiString("dataXml");
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Sends ID and reads dataXml and then errMsg, in the same order as GetFileType and GetFiles.
    /// </summary>
    public virtual bool GetFileInfo(string ID, out string dataXml, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "GetFileInfo");
       base.__Message.WriteAnsiString("ID", ID);
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       dataXml = base.__Message.ReadAnsiString("dataXml");
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Sends only ID and returns the success flag with errMsg.
    /// </summary>
    public virtual bool Delete(string ID, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "Delete");
       base.__Message.WriteAnsiString("ID", ID);
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Sends three strings plus the integer gnid, which WriteInt32 sends as a 32-bit number rather
    /// than as text.
    /// </summary>
    public virtual bool GetFileVersions(string Fields, string sourceId, string imgFieldName, int gnid, out string dataXml, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "GetFileVersions");
       base.__Message.WriteAnsiString("Fields", Fields);
       base.__Message.WriteAnsiString("sourceId", sourceId);
       base.__Message.WriteAnsiString("imgFieldName", imgFieldName);
       base.__Message.WriteInt32("gnid", gnid);
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       dataXml = base.__Message.ReadAnsiString("dataXml");
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Here id is an int written with WriteInt32, and the result is a Binary read the same way as
    /// LoadFtpFile's fieldValue.
    /// </summary>
    public virtual bool GetWordContent(int id, out Binary fieldVal, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "GetWordContent");
       base.__Message.WriteInt32("id", id);
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       fieldVal = (Binary)base.__Message.Read("fieldVal", typeof(Binary), StreamingFormat.Default);
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Sends GUID and sourceID and gets a single dataXml string back along with errMsg.
    /// </summary>
    public virtual bool GetFiles(string GUID, string sourceID, out string dataXml, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "GetFiles");
       base.__Message.WriteAnsiString("GUID", GUID);
       base.__Message.WriteAnsiString("sourceID", sourceID);
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       dataXml = base.__Message.ReadAnsiString("dataXml");
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Reads two booleans: Result, which becomes the return value, and isAllow, which comes back
    /// separately. A caller that checks only the return value never sees isAllow.
    /// </summary>
    public virtual bool IsAllowModify(int funId, string sourceID, string currentUserID, out bool isAllow, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "IsAllowModify");
       base.__Message.WriteInt32("funId", funId);
       base.__Message.WriteAnsiString("sourceID", sourceID);
       base.__Message.WriteAnsiString("currentUserID", currentUserID);
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       isAllow = base.__Message.ReadBoolean("isAllow");
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
    
    /// <summary>
    /// Takes the same five inputs as LoadFtpFile but receives a fileName string instead of binary
    /// content.
    /// </summary>
    public virtual bool LoadToFtp(string gUId, string keyFieldName, string keyFieldValue, string strImageFieldName, int funId, out string fileName, out string errMsg) {
       base.__Message.InitializeRequestMessage(__ClientChannel, "FileService", __GetActiveInterfaceName(), "LoadToFtp");
       base.__Message.WriteAnsiString("gUId", gUId);
       base.__Message.WriteAnsiString("keyFieldName", keyFieldName);
       base.__Message.WriteAnsiString("keyFieldValue", keyFieldValue);
       base.__Message.WriteAnsiString("strImageFieldName", strImageFieldName);
       base.__Message.WriteInt32("funId", funId);
       __Message.FinalizeMessage();
       __ClientChannel.Dispatch(__Message);
       bool result = base.__Message.ReadBoolean("Result");
       fileName = base.__Message.ReadAnsiString("fileName");
       errMsg = base.__Message.ReadAnsiString("errMsg");
       base.__Message.Clear(); 
       return result; 
    }
  }
  
  /// <summary>
  /// Hands out proxies typed as IFileService, so callers depend on the interface rather than on
  /// FileService_Proxy; neither overload passes an override interface name.
  /// </summary>
  public class CoFileService {
    
    public static IFileService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
       return new FileService_Proxy(aMessage, aClientChannel);
    }
    
    public static IFileService Create(RemObjects.SDK.IRemoteService aRemoteService) {
      return new FileService_Proxy(aRemoteService);
    }
  }
  
  /// <summary>
  /// Every operation returns bool and reports text through an errMsg out parameter; any data comes
  /// back only through out parameters.
  /// </summary>
  public interface IFileService {
    
    bool SaveFtpFile(string GUID, string tempFieldType, out string errMsg);
    
    bool LoadFtpFile(string GUID, string keyFieldName, string keyfiledValue, string strImageFieldName, int funId, out Binary fieldValue, out string errMsg);
    
    bool Save(string sourceID, string GUID, string fileName, string fileType, string fileSubject, string author, string comment, string tempGUID, out string errMsg);
    
    bool Modify(string GUID, string fileName, string fileCategory, string fileSubject, string author, string comment, string tempGUID, out string errMsg);
    
    bool GetFileType(out string dataXml, out string errMsg);
    
    bool GetFileInfo(string ID, out string dataXml, out string errMsg);
    
    bool Delete(string ID, out string errMsg);
    
    bool GetFileVersions(string Fields, string sourceId, string imgFieldName, int gnid, out string dataXml, out string errMsg);
    
    bool GetWordContent(int id, out Binary fieldVal, out string errMsg);
    
    bool GetFiles(string GUID, string sourceID, out string dataXml, out string errMsg);
    
    bool IsAllowModify(int funId, string sourceID, string currentUserID, out bool isAllow, out string errMsg);
    
    bool LoadToFtp(string gUId, string keyFieldName, string keyFieldValue, string strImageFieldName, int funId, out string fileName, out string errMsg);
  }
  
}
