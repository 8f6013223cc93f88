/*
 * WCF contract for the project tree: GetEMTree returns EMTreeNode objects for a tree type, an old
 * GUID and a user, and GetTreeSearchGUID returns a string for an XML input.
 */
using System.Collections.Generic;
using System.ServiceModel;
using MinoLix.ZalvoTra;

/// <summary>
/// 项目树WCF服务接口
/// </summary>
[ServiceContract]
public interface IEMProjectTreeService
{
    [OperationContract]
    List<EMTreeNode> GetEMTree(string treeType, string oldGUID, string userID);

    [OperationContract]
    string GetTreeSearchGUID(string xmlStr);
}
