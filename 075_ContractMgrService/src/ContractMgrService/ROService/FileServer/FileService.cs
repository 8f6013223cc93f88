/*
 * Exposes file operations as a RemObjects SDK service, where every method hands its arguments
 * straight to a helper object and returns that helper's bool result along with its out values such
 * as errMsg. FTP transfers go through an FTPFileServer made fresh on each call. Attachment records
 * go through one AppendFileServer kept for the life of the service instance. Version queries use a
 * FileVersionManager made per call. The service adds no checks of its own, so all validation and
 * error text come from the helpers.
 */
namespace ContractMgrService.ROService.FileServer {
  using System.Diagnostics.CodeAnalysis;
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using RemObjects.SDK;
  using RemObjects.SDK.Types;
  using RemObjects.SDK.Server;
  
  
  /// <summary>
  /// The framework uses FileService_Invoker to turn incoming messages into calls on this class and
  /// FileService_Activator to create instances, under the published name FileService.
  /// </summary>
  [RemObjects.SDK.Server.Service(Name="FileService", InvokerClass=typeof(FileService_Invoker), ActivatorClass=typeof(FileService_Activator))]
  [RemObjects.SDK.Server.ClassFactories.StandardClassFactory()]
  public class FileService : Service, IFileService {

    /// <summary>
    /// Released in Dispose when it is non-null; the shown constructor never assigns it.
    /// </summary>
    Container components;

    /// <summary>
    /// Shared by Save, Modify, GetFileType, GetFileInfo, Delete, GetFiles and IsAllowModify, so any
    /// state it keeps lasts across those calls on the same service instance.
    /// </summary>
    AppendFileServer appendFileServer;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FileService() : 
        base() {
      //
      // This call is required by the Designer.
      //
      InitializeComponent();

      // Built in the constructor so the helper exists before any interface method can run.
      appendFileServer = new AppendFileServer();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent() {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool aDisposing) {
      // Child components are disposed only when aDisposing is true, while the base class is
      // disposed in both cases.
      if (aDisposing) {
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(aDisposing);
    }
    
    #region IFileService Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SaveFtpFile(string GUID, string tempFieldType, out string errMsg)
        {
            //将临时ftp中的文件转移的指定目的ftp
            FTPFileServer FTPServer = new FTPFileServer();
            return FTPServer.Save(GUID, tempFieldType,out errMsg);
           
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool LoadFtpFile(string GUID, string keyFieldName, string keyfiledValue, string strImageFieldName, int funId, out Binary fieldValue, out string errMsg)
        {
            // Because each call creates its own FTPFileServer, SaveFtpFile, LoadFtpFile and
            // LoadToFtp share no FTP helper state.
            FTPFileServer FTPServer = new FTPFileServer();
            return FTPServer.Load(GUID, keyFieldName, keyfiledValue, strImageFieldName, funId, out fieldValue, out errMsg);
        }


        public virtual bool Save(string sourceID, string GUID, string fileName, string fileType, string fileSubject, string author, string comment, string tempGUID, out string errMsg)
        {
            return appendFileServer.Save(sourceID, GUID, fileName, fileType, fileSubject, author, comment, tempGUID, out errMsg);
        }

        public virtual bool Modify(string GUID, string fileName, string fileCategory, string fileSubject, string author, string comment, string tempGUID, out string errMsg)
        {
            return appendFileServer.Modify(GUID, fileName, fileCategory, fileSubject, author, comment, tempGUID, out errMsg);
        }

        public virtual bool GetFileType(out string dataXml, out string errMsg)
        {
            return appendFileServer.GetFileType(out dataXml, out errMsg);
        }

        public virtual bool GetFileInfo(string ID, out string dataXml, out string errMsg)
        {
            return appendFileServer.GetFileInfo(ID, out dataXml, out errMsg);
        }

        public virtual bool Delete(string ID, out string errMsg)
        {
            return appendFileServer.Delete(ID, out errMsg);
        }

        public virtual bool GetFiles(string GUID, string sourceID, out string dataXml, out string errMsg)
        {
            return appendFileServer.GetFiles(GUID, sourceID, out dataXml, out errMsg);
        }

        public virtual bool IsAllowModify(int funId, string sourceID, string currentUserID, out bool isAllow, out string errMsg)
        {
            return appendFileServer.IsAllowModify(funId, sourceID, currentUserID, out  isAllow,out errMsg);
        }

        public virtual bool LoadToFtp(string gUId, string keyFieldName, string keyFieldValue, string strImageFieldName, int funId, out string fileName, out string errMsg)
        {
            FTPFileServer FTPServer = new FTPFileServer();
            return FTPServer.LoadToFtp(gUId, keyFieldName, keyFieldValue, strImageFieldName, funId, out  fileName, out errMsg);
        }

        public virtual bool GetFileVersions(string Fields, string sourceId, string imgFieldName, int gnid, out string dataXml, out string errMsg)
        {
            // The manager comes from the MinoLix.BL namespace and is created per call, as in
            // GetWordContent.
            MinoLix.BL.ROService.FileServer.FileVersionManager manager = new MinoLix.BL.ROService.FileServer.FileVersionManager();
            return manager.GetFileVersions(Fields, sourceId, imgFieldName, gnid, out dataXml, out errMsg);
        }

        public virtual bool GetWordContent(int id, out Binary fieldVal, out string errMsg)
        {
            MinoLix.BL.ROService.FileServer.FileVersionManager manager = new MinoLix.BL.ROService.FileServer.FileVersionManager();
            return manager.GetWordContent(id, out fieldVal, out errMsg);
        }
        #endregion
  }
}
