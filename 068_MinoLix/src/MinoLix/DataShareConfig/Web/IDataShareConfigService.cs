/*
 * A WCF service contract in which every operation is marked OperationContract, so each is callable
 * remotely, and identifiers and results all travel as strings.
 */
using System.ServiceModel;

namespace MinoLix.DataShareConfig.Web
{
    /// <summary>
    /// Contract of DataShareConfigService.svc, as the data-share configuration's Silverlight client (032) calls it.
    /// </summary>
    [ServiceContract]
    public interface IDataShareConfigService
    {
        [OperationContract]
        string GetPost(string postId);

        [OperationContract]
        string GetModelInfo(string Id);

        [OperationContract]
        string GetDataSharing();

        /// <summary>
        /// Save and delete (77) return an int rather than data, and the whole record arrives as one
        /// string named xml.
        /// </summary>
        [OperationContract]
        int SaveDataSharing(string xml);

        [OperationContract]
        int DeleteDataSharing(string id);

        [OperationContract]
        string GetDataSharingById(string id);

        [OperationContract]
        string GetPostUserInfo(string Id);

        [OperationContract]
        string GetDepInfo(string Id);

        [OperationContract]
        string GetUserByDep(string Id);
    }
}
