/*
 * Remote service contract, derived from IROService, for attachments tied to a source id. It lists
 * them, reads categories and single records, saves, modifies and deletes them, and grants access.
 * It has no error outputs: lookups return strings and changes return bool.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace MinoLix.Service { 
  /// <summary>
  /// Interface declaration for IAppendFileService.
  /// Implemented by <link AppendFileService>AppendFileService</link>
  /// </summary> 
  public interface IAppendFileService : IROService {
    string ObtainAllAppendFile(string GUID, string sourceID);
    string ObtainFileCategory();
    /// <summary>
    /// Takes both a GUID and a tempGUID, and Modify likewise takes a tempFileGUID alongside the
    /// record ID.
    /// </summary>
    bool Save(string sourceID, string GUID, string fileName, string fileCategory, string fileSubject, string author, string comment, string tempGUID);
    bool Modify(string ID, string fileName, string fileCategory, string fileSubject, string author, string comment, string tempFileGUID);
    bool Delete(string ID);

    string ObtainFileAccordID(string ID,string fields);

    /// <summary>
    /// 对附件增加权限
    /// </summary>
    /// <param name="funCode">功能号</param>
    /// <param name="sourceID">数据源ID</param>
    /// <param name="currentUserID">当前登录用户ID</param>
    bool ModfiyPopedom(int funCode, string sourceID, string currentUserID);
  }
}
#endregion
