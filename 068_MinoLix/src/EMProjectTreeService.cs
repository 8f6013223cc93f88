/*
 * Builds project, contract or combined project-contract tree nodes for a web service, and turns
 * XML search parameters into search GUIDs. GetEMTree parses the tree type, then BindTreeData gets
 * a search GUID from CreatSearchGUID, fetches data sets as XML from the project tree server and
 * loads them into an EMProjectTree before it builds the nodes. GetTreeSearchGUID and
 * CreatSearchGUID both get GUIDs from EMSessionCreator, with a client cache over the ASP.NET
 * Application state, so both need HttpContext.Current.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using MinoLix.Common.EmException;
using MinoLix.ZalvoTra;
using MinoLix.ProjectTree;
using MinoLix.EMData;
using MinoLix.Util.XmlCondition;
using MinoLix.Util.Xml;
using System.Xml;


/// <summary>
/// Allowed does not force ASP.NET compatibility on; without it HttpContext.Current is null and the
/// GUID methods throw NullReferenceException.
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
public class EMProjectTreeService : IEMProjectTreeService
{
    public List<EMTreeNode> GetEMTree(string treeType, string oldGUID, string userID)
    {
        //====把string转换为枚举类型
        ProjectTreeType treeType1 = (ProjectTreeType)Enum.Parse(typeof(ProjectTreeType), treeType, true);
        EMProjectTree tree = new EMProjectTree();
        BindTreeData(treeType1, tree, oldGUID, userID);
        // The tree is built even if BindTreeData failed to fetch data, because fetch errors are
        // only logged.
        return tree.BuildEMTree();
    }


    /// <summary>
    /// Fills only the data set properties that match the tree type; an unknown type leaves the tree
    /// with only TreeType and ShowCategory set.
    /// </summary>
    private void BindTreeData(ProjectTreeType treeType, EMProjectTree tree, string oldGUID, string userID)
    {
        string treeGUID = "";
        string fieldNameStr = "";
        string tableNameStr = "";
        AccessROServer server = new AccessROServer();

        //树的类型
        tree.TreeType = treeType;
        tree.ShowCategory = false;
        switch (treeType)
        {
            //项目树
            case ProjectTreeType.PTree:
                // The GUID ties the fetch to this user's search session, which is how UserProjects
                // can differ from AllProjects.
                treeGUID = CreatSearchGUID(402, oldGUID, userID);
                fieldNameStr = "项目编号,上级项目编号,项目名称";
                tableNameStr = "项目表";
                string strUserProjects, strAllProjects, getTreeDSErrMsg;         //xml
                if (server.GetProjectTreeService().GetTreeDSByTableAndGUID(treeGUID, fieldNameStr, tableNameStr, out strUserProjects, out strAllProjects, out getTreeDSErrMsg))
                {
                    tree.UserProjects = DSXmlConvertor.GetDSFromXml(strUserProjects);
                    tree.AllProjects = DSXmlConvertor.GetDSFromXml(strAllProjects);

                }
                else
                {
                    // The error is logged, not thrown, so the data set properties stay unset for
                    // this case.
                    ExceptionHandler.GetMessageAndLogByException(new Exception(getTreeDSErrMsg));
                }

                break;
            //合同树
            case ProjectTreeType.CTree:
                // Contracts use function ID 302, where projects use 402, so each gets its own
                // search GUID.
                treeGUID = CreatSearchGUID(302, oldGUID, userID);
                fieldNameStr = "合同编号,上级合同编号,合同名称,合同金额,收付方向";
                tableNameStr = "合同表";
                if (server.GetProjectTreeService().GetTreeDSByTableAndGUID(treeGUID, fieldNameStr, tableNameStr, out strUserProjects, out strAllProjects, out getTreeDSErrMsg))
                {
                    tree.UserContracts = DSXmlConvertor.GetDSFromXml(strUserProjects);
                    tree.AllContracts = DSXmlConvertor.GetDSFromXml(strAllProjects);
                }
                else
                {
                    ExceptionHandler.GetMessageAndLogByException(new Exception(getTreeDSErrMsg));
                }
               
                break;
            //项目合同树
            case ProjectTreeType.PCTree:
                // Only the project half of this tree is scoped by a search GUID.
                treeGUID = CreatSearchGUID(402, oldGUID, userID);
                if (server.GetProjectTreeService().GetTreeDSByTableAndGUID(treeGUID, "项目编号,上级项目编号,项目名称", "项目表", out strUserProjects, out strAllProjects, out getTreeDSErrMsg))
                {
                    tree.UserProjects = DSXmlConvertor.GetDSFromXml(strUserProjects);
                    tree.AllProjects = DSXmlConvertor.GetDSFromXml(strAllProjects);
                }
                else
                {
                    ExceptionHandler.GetMessageAndLogByException(new Exception(getTreeDSErrMsg));
                }
                string strAllContracts;         //xml
                // Contracts are read in full without a GUID, and the project number column is
                // fetched so each contract can be related to a project.
                if (server.GetProjectTreeService().GetAllTableData("合同编号,合同名称,项目编号,合同金额,收付方向", "合同表", out strAllContracts, out getTreeDSErrMsg))
                {
                    tree.AllContracts = DSXmlConvertor.GetDSFromXml(strAllContracts);
                }
                else
                {
                    ExceptionHandler.GetMessageAndLogByException(new Exception(getTreeDSErrMsg));
                }
                break;
            default:
                break;
        }
    }

    private string CreatSearchGUID(int funID,string oldGUID,string userID)
    {
        EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
        // The cache reads the Application state of the current request, which needs an HTTP
        // context.
        clientCache.DataCacheContainer = System.Web.HttpContext.Current.Application;
        SysModuleList sysModuleInfo = clientCache.SysModuleList.FindFirst("FunctionID", funID);

        // A fixed single condition that compares the value 1 with the value 1, passed as the find
        // condition for the new GUID.
        string condition = "<SearchXml><XFieldName>1</XFieldName><XOperator>Equal</XOperator><XDataType>string</XDataType><XConditionValue>1</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis><XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>";
        EMSessionCreator creator = new EMSessionCreator();
        creator.FindCondition = condition;
        creator.FunCode = funID;
        creator.UserID = userID;
        creator.ClientCache = clientCache;
        creator.ModuleList = sysModuleInfo;
        creator.OldGUID = oldGUID;
        // OldGUID passes the caller's earlier GUID to the creator.
        string guid = creator.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
        return guid;
    }

    //根据一段xml查询条件得到Treeview的数据源
    public string GetTreeSearchGUID(string xmlStr)
    {
        XmlDocument xmldom = new XmlDocument();
        // With no resolver, LoadXml does not fetch external resources that the input refers to.
        xmldom.XmlResolver = null;
        xmldom.LoadXml(xmlStr);

        string Guid = "";
        // Every parameter is read from the caller's XML by element name.
        string fieldName = XmlOperator.GetInnerText(xmldom, "FieldName");
        string fieldValue = XmlOperator.GetInnerText(xmldom, "FieldValue");

        string children = XmlOperator.GetInnerText(xmldom, "Children");
        string orderField = XmlOperator.GetInnerText(xmldom, "OrderField");
        string orderType = XmlOperator.GetInnerText(xmldom, "OrderType");

        string funId = XmlOperator.GetInnerText(xmldom, "FunID");
        string userID = XmlOperator.GetInnerText(xmldom, "UserID");
        string oldGUID = XmlOperator.GetInnerText(xmldom, "OldGUID");

        XmlConditionBuilder builder = new XmlConditionBuilder();
        if (!string.IsNullOrEmpty(children))
        {
            // Each comma-separated child value becomes its own equality condition, e.g. Children
            // "A,B" with FieldName F adds F=A and F=B, both linked with OR.
            string[] childNodes = children.Split(',');
            foreach (string node in childNodes)
            {
                builder.AppendSelCondition(1, fieldName, EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, node, 1, EnumLinkLogic.OR);
            }
        }
        // The field value is always added, linked with AND; with Children "A,B" and FieldValue V
        // the builder holds F=A, F=B and F=V in that order.
        builder.AppendSelCondition(1, fieldName, EnumOperator.Equal, EnumFieldDataType.String, EnumConditionType.Value, fieldValue, 1, EnumLinkLogic.AND);

        string xmlSearch = builder.GetXmlCondition();
        xmldom = new XmlDocument();
        xmldom.LoadXml(xmlSearch);
        // Only the inner XML of XmlConditionGroup is passed on, without the group element.
        xmlSearch = XmlOperator.GetInnerXml(xmldom, "XmlConditionGroup");

        EMSessionCreator objSearchGuid = new EMSessionCreator();
        objSearchGuid.FindCondition = xmlSearch;
        // A missing or non-numeric FunID makes Int32.Parse throw here, before any GUID is
        // requested.
        objSearchGuid.FunCode = Int32.Parse(funId);
        objSearchGuid.OldGUID = oldGUID;
        objSearchGuid.UserID = userID;
        EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
        dataCache.DataCacheContainer = System.Web.HttpContext.Current.Application;
        objSearchGuid.ClientCache = dataCache;
        Guid = objSearchGuid.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);

        return Guid;
    }
}
