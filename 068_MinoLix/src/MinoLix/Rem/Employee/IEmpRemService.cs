/*
 * Remote service contract, derived from IROService, for employee lookups. It returns employee info
 * by user and post, the employee view schema, review time limits and the users under a list of
 * post ids. Each method returns bool with an out error string.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace MinoLix.Rem.Employee { 
  /// <summary>
  /// Interface declaration for IEmpRemService.
  /// Implemented by <link EmpRemService>EmpRemService</link>
  /// </summary> 
  public interface IEmpRemService : IROService {

    /// <summary>
    /// postID is a single id here, while GetEmpByPostionID takes a list of them.
    /// </summary>
    bool GetEmpInfoByPostID( string userID,
							 string postID,

							 out string empInfo,
							 out string errorInfo);


    bool GetEmpViewSchema( out string empViewSchema,
						   out string errorInfo);

    /// <summary>
    /// 获取每个岗位的审核时长数据集
    /// </summary>
    bool GetApproveTimeLimit(string userIDList,
                                   out string dataXml,
                                   out string errMsg);

    /// <summary>
    /// 根据岗位Id，获得这些岗位下的所有用户
    /// </summary>
    bool GetEmpByPostionID(string PostIDList, out string dataXml,
        out string errMsg);
  }
}
#endregion
