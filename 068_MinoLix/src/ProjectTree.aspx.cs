/*
 * Renders a project or contract tree and mirrors its shape into a hidden XML block. Page_Load
 * sizes the tree div and creates the AccessROServer link that every later data call uses. If the
 * service reports no parent project IDs, it shows a flat list of projects and stops. Otherwise the
 * TreeType parameter chooses a ProjectTreeType. BindTreeData then fills an EMProjectTree with
 * project and/or contract data sets; each one is fetched with a search GUID from CreatSearchGUID
 * and converted from XML. The tree is then built, its nodes are added to the control, and
 * BuildTreeStructure serializes the node hierarchy into hidTree.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;
using System.Data;
using MinoLix.ProjectTree;
using System.Xml;
using System.Xml.Linq;
using MinoLix.Util;
using MinoLix.Util.Xml;

public partial class WebPage_ProjectTree_ProjectTree : EMSessionPage
{
    private AccessROServer link;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        //添加自定义代码：显示树形的div的高度\宽度
        tvDiv.Style["height"] = PageHeight.ToString() + "px";
        tvDiv.Style["width"] = PageWidth.ToString() + "px";
        string treeType = XmlParam.GetParamValue("TreeType");

        // This must be set before either BindTreeData overload runs, because both call
        // link.GetProjectTreeService().
        link = new AccessROServer();

        // When no parent project IDs exist, the hierarchical path is skipped entirely, so TreeType
        // is not even parsed in this case.
        if (!link.GetProjectTreeService().IsExistParentProjId())
        {
            BindTreeData();
            return;
        }

        // The parse ignores case, so "ptree" matches PTree. A null TreeType throws
        // ArgumentNullException, and a name that is not in the enum throws ArgumentException.
        ProjectTreeType type = (ProjectTreeType)Enum.Parse(typeof(ProjectTreeType), treeType, true);
        EMProjectTree tree = new EMProjectTree();

        BindTreeData(type, tree);

        // The tree is built only after BindTreeData has filled its data-set properties, so a
        // failed fetch leaves the matching property unset when BuildTree runs.
        TreeNodeCollection tnc = tree.BuildTree();

        foreach (TreeNode tn in tnc)
        {
            ProjectTree.Nodes.Add(tn);
        }

        // The same top-level collection that was just added to the control is serialized, so the
        // hidden XML matches the visible tree.
        BuildTreeStructure(tnc);
    }

    private string CreatSearchGUID(int funID)
    {
        EMDataCache.EMClientDataCache emCache = new EMDataCache.EMClientDataCache();
        emCache.DataCacheContainer = Application;
        MinoLix.EMData.SysModuleList entity = emCache.SysModuleList.FindFirst("FunctionID", funID);

        // This is a fixed condition comparing the value 1 with 1, and it is identical for every
        // function ID.
        const string findCondition = "<SearchXml>"
                                   + "<XFieldName>1</XFieldName>"
                                   + "<XOperator>Equal</XOperator>"
                                   + "<XDataType>string</XDataType>"
                                   + "<XConditionValue>1</XConditionValue>"
                                   + "<XLinkLogic>and</XLinkLogic>"
                                   + "<XLeftParenthesis>(</XLeftParenthesis>"
                                   + "<XConditionType>isvalue</XConditionType>"
                                   + "<XRightParenthesis>)</XRightParenthesis></SearchXml>";

        // The new search session is tied to the module entry found in the cache for funID, and to
        // the page's current GUID as OldGUID.
        EMSessionCreator sc = new EMSessionCreator()
        {
            FindCondition = findCondition,
            FunCode = funID,
            UserID = UserID,
            ClientCache = emCache,
            ModuleList = entity,
            OldGUID = GUID
        };

        string searchGUID = sc.GetSearchGUID(EMSessionCreator.ExecMode.OpenNewWin);
        return searchGUID;
    }

    /// <summary>
    /// 绑定树形数据
    /// </summary>
    /// <param name="treeType"></param>
    /// <param name="tree"></param>
    private void BindTreeData(ProjectTreeType treeType, EMProjectTree tree)
    {
        string searchGUID = "";
        string fieldStr = "";
        string tableStr = "";

        tree.TreeType = treeType;
        tree.ShowCategory = false;
        // Each case fetches a user-scoped and an all-records data set as XML strings. On failure
        // the service message is written straight into the response, and the tree's properties for
        // that case stay unset.
        switch (treeType)
        {
            case ProjectTreeType.PTree:
                //创建缓存
                searchGUID = CreatSearchGUID(402);
                //查询字段
                fieldStr = "项目编号,上级项目编号,项目名称";
                //表名
                tableStr = "项目表";
                // These out variables are declared inside the case, so each branch uses its own
                // names; msg1 and m exist only to avoid clashes.
                string userProjDs = "", allProjDs = "", msg = "";
                if (link.GetProjectTreeService().GetTreeDSByTableAndGUID(searchGUID, fieldStr, tableStr,
                    out userProjDs, out allProjDs, out msg))
                {
                    tree.UserProjects = DSXmlConvertor.GetDSFromXml(userProjDs);
                    tree.AllProjects = DSXmlConvertor.GetDSFromXml(allProjDs);
                }
                else
                {
                    Response.Write(msg);
                }
                break;
            case ProjectTreeType.CTree:
                //创建缓存
                searchGUID = CreatSearchGUID(302);
                //查询字段
                fieldStr = "合同编号,上级合同编号,合同名称,合同金额,收付方向";
                //表名
                tableStr = "合同表";
                string userContsDs = "", allContsDs = "", msg1 = "";
                if (link.GetProjectTreeService().GetTreeDSByTableAndGUID(searchGUID, fieldStr, tableStr,
                    out userContsDs, out allContsDs, out msg1))
                {
                    tree.UserContracts = DSXmlConvertor.GetDSFromXml(userContsDs);
                    tree.AllContracts = DSXmlConvertor.GetDSFromXml(allContsDs);
                }
                else
                {
                    Response.Write(msg1);
                }
                break;
            // PCTree combines a permission-filtered project fetch with an unfiltered contract
            // fetch. The message variable m is reused, so a second failure overwrites the first
            // message.
            case ProjectTreeType.PCTree:
                //创建缓存
                searchGUID = CreatSearchGUID(402);
                //项目权限过滤
                string uProjDs = "", aProjDs = "", m = "";
                if (link.GetProjectTreeService().GetTreeDSByTableAndGUID(searchGUID,
                    "项目编号,上级项目编号,项目名称", "项目表", out uProjDs, out aProjDs, out m))
                {
                    tree.UserProjects = DSXmlConvertor.GetDSFromXml(uProjDs);
                    tree.AllProjects = DSXmlConvertor.GetDSFromXml(aProjDs);
                }
                else
                {
                    Response.Write(m);
                }

                //合同数据源
                string aContsDs = "";
                // Unlike the other fetches, contracts here come from GetAllTableData without a
                // search GUID, and only AllContracts is set.
                if (link.GetProjectTreeService().GetAllTableData("合同编号,合同名称,项目编号,合同金额,收付方向",
                    "合同表", out aContsDs, out m))
                {
                    tree.AllContracts = DSXmlConvertor.GetDSFromXml(aContsDs);
                }
                else
                {
                    Response.Write(m);
                }

                break;
        }
    }

    private void BindTreeData()
    {
        // This is the flat fallback: only the user-scoped project set (the first out argument) is
        // read, and each row becomes a top-level node with no children.
        string searchGUID = CreatSearchGUID(402);
        string fieldStr = "项目编号,项目名称"; string tableStr = "项目表";

        string projDs = "", userProjDs = "", msg = "";

        if (link.GetProjectTreeService().GetTreeDSByTableAndGUID(searchGUID, fieldStr, tableStr,
            out userProjDs, out projDs, out msg))
        {
            DataSet allprojds = DSXmlConvertor.GetDSFromXml(userProjDs);
            // This assumes the converted data set has at least one table; only its first table is
            // used.
            if (allprojds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow item in allprojds.Tables[0].Rows)
                {
                    TreeNode tn = new TreeNode();
                    tn.Text = item["项目名称"].ToString();
                    tn.Value = item["项目编号"].ToString();
                    // The project number is embedded inside double quotes in a javascript: link,
                    // so clicking the node calls OneLevelClick with that number.
                    tn.NavigateUrl = "javascript:OneLevelClick(\"" + tn.Value + "\")";
                    ProjectTree.Nodes.Add(tn);
                }
            }
        }
        else
        {
            Response.Write(msg);
        }
    }

    /// <summary>
    /// The root element collects every top-level node, and each nested element mirrors a child
    /// node, so the XML depth equals the tree depth.
    /// </summary>
    private void BuildTreeStructure(TreeNodeCollection tnc)
    {
        XDocument xmlDoc = new XDocument();
        XElement root = new XElement("root");

        foreach (TreeNode tn in tnc)
        {
            GetChildrenNodes(tn, root);
        }

        xmlDoc.Add(root);

        // The XML is written as inner HTML of the hidden element, indented because
        // SaveOptions.None keeps formatting.
        hidTree.InnerHtml = xmlDoc.ToString(SaveOptions.None);
    }

    private void GetChildrenNodes(TreeNode node, XElement xmlNode)
    {
        XElement xml = null;
        try
        {
            // The node value itself becomes the element name. Values that are not valid XML names,
            // such as "001" (it starts with a digit), make the XName conversion throw
            // XmlException.
            xml = new XElement(node.Value);
        }
        catch (XmlException)
        {
            // Prefixing gives such values a valid first character, so "001" becomes element
            // ZJL_001. A value that is still invalid, for example one containing a space, throws
            // out of this method.
            xml = new XElement("ZJL_" + node.Value);
        }

        xmlNode.Add(xml);

        // Recursion descends depth-first, so each child element is appended under its parent's
        // element in the original node order.
        if (node.ChildNodes.Count > 0)
        {
            foreach (TreeNode tn in node.ChildNodes)
            {
                GetChildrenNodes(tn, xml);
            }
        }
    }
}
