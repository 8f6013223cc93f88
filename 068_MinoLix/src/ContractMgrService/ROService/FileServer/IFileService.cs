/*
 * Declares a RemObjects SDK remote service contract for stored files. It covers saving and
 * modifying file records, listing file types, versions and files, reading one file's info,
 * deleting, checking whether changes are allowed, and moving content either as Binary data or
 * through FTP-named methods. Every method returns a bool and passes error text back through
 * errMsg.
 */
using System.Web;
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;

namespace ContractMgrService.ROService.FileServer
{
    public interface IFileService : RemObjects.SDK.IROService
    {
        bool SaveFtpFile(string GUID, string tempFieldType, out string errMsg);

        /// <summary>
        /// LoadFtpFile hands back the content itself as Binary, while LoadToFtp further down
        /// returns only a fileName. Both locate the row by a key field name and value, plus an
        /// image field name and funId.
        /// </summary>
        bool LoadFtpFile(string GUID, string keyFieldName, string keyfiledValue, string strImageFieldName, int funId, out Binary fieldValue, out string errMsg);

        /// <summary>
        /// Save takes GUID and tempGUID as two separate inputs alongside the descriptive fields.
        /// Modify takes the same set without sourceID, and names the category parameter
        /// fileCategory where Save calls it fileType.
        /// </summary>
        bool Save(string sourceID, string GUID, string fileName, string fileType, string fileSubject, string author, string comment, string tempGUID, out string errMsg);

        bool Modify(string GUID, string fileName, string fileCategory, string fileSubject, string author, string comment, string tempGUID, out string errMsg);

        bool GetFileType(out string dataXml, out string errMsg);

        bool GetFileInfo(string ID, out string dataXml, out string errMsg);

        bool Delete(string ID, out string errMsg);

        bool GetFileVersions(string Fields, string sourceId, string imgFieldName, int gnid, out string dataXml, out string errMsg);

        bool GetWordContent(int id, out Binary fieldVal, out string errMsg);

		bool GetFiles(string GUID, string sourceID, out string dataXml, out string errMsg);

        /// <summary>
        /// 判断文件夹权限
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceID"></param>
        /// <param name="currentUserID"></param>
        /// <param name="isAllow"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool IsAllowModify(int funId, string sourceID, string currentUserID, out bool isAllow, out string errMsg);

        //ftp不需要本地路径
        bool LoadToFtp(string gUId, string keyFieldName, string keyFieldValue, string strImageFieldName, int funId, out string fileName, out string errMsg);
    }
}
