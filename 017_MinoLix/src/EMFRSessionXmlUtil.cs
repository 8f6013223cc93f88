/*
 * Builds the search-session XML that describes a query: each public method creates one named block
 * under the document root and fills it with <Name>text</Name> children through AddXMLElement. The
 * document must already have a root element, since every method appends to DocumentElement. Call
 * order matters: AddXMLConditionNode writes into the root's third child and
 * AddXMLOrderConditionNode into its fourth, so the blocks before them must already be in place.
 * XMLCondition blocks made here are what EMXmlConditionHelp.GetSearchStr later reads back into
 * SQL.
 */
using System.Xml;

public static class EMFRSessionXmlUtil
{
    /// <summary>
    /// 从EMSession加载时插入指定的的节点
    /// </summary>
    /// <param name="AXMLDoc">XML文档对象</param>
    public static void AddXMLLoadConditionNode(XmlDocument AXMLDoc, string AFunCode, string AReaderData, string AViewName, string AKeyField, string ASearchFieldItem, string AppID, string ALanguage, string LoadStyle, string SessionID, string _GridMode)
    {
        // The block is appended after any existing children of the root, so calling this twice
        // leaves two LoadSearchCondition blocks rather than replacing the first.
        XmlElement LoadSearchCondition = AXMLDoc.CreateElement("LoadSearchCondition");
        AXMLDoc.DocumentElement.AppendChild(LoadSearchCondition);

        AddXMLElement(AXMLDoc, LoadSearchCondition, "FunCode", AFunCode);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "ReaderData", AReaderData);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "ViewName", AViewName);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "KeyField", AKeyField);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "SearchFieldItem", ASearchFieldItem);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "AppID", AppID);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "Language", ALanguage);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "LoadStyle", LoadStyle);
        // Child order follows these calls, not the parameter list: GridMode is written before
        // SessionID even though it is the last parameter.
        AddXMLElement(AXMLDoc, LoadSearchCondition, "GridMode", _GridMode);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "SessionID", SessionID);
    }
    /// <summary>
    /// 添加查询条件的节点
    /// </summary>
    /// <param name="AXMLDoc">XML文档对象</param>
    /// <param name="AFunCode">功能编码</param>
    /// <param name="AViewName">视图名</param>
    /// <param name="AKeyField">关键字</param>
    /// <param name="ASearchFieldItem">查询范围字串</param>
    /// <param name="AReaderData">当查询结果为0或大于1的时候在输入什么字可以直接打开单据</param>
    /// <param name="AIsMain">是否要加载查询界面</param>
    /// <param name="APageMode">打开页面模式</param>
    /// <param name="APageType">页面类型</param>
    /// <param name="AFindMode">查询模式</param>
    public static void AddXMLLoadConditionNode(XmlDocument AXMLDoc, string AFunCode, string AViewName,
                                               string AKeyField, string ASearchFieldItem,
                                               string AReaderData, string AIsMain,
                                               string APageMode, string APageType, string AFindMode, string AppID, string ALanguage)
    {
        // Second overload: same block name, but it carries IsMain, OpenPageMode, PageType and
        // FindMode instead of LoadStyle, GridMode and SessionID, and SearchFieldItem comes before
        // ReaderData.
        XmlElement LoadSearchCondition = AXMLDoc.CreateElement("LoadSearchCondition");
        AXMLDoc.DocumentElement.AppendChild(LoadSearchCondition);

        AddXMLElement(AXMLDoc, LoadSearchCondition, "FunCode", AFunCode);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "ViewName", AViewName);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "KeyField", AKeyField);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "SearchFieldItem", ASearchFieldItem);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "ReaderData", AReaderData);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "IsMain", AIsMain);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "Language", ALanguage);
        // APageMode is stored under the element name OpenPageMode.
        AddXMLElement(AXMLDoc, LoadSearchCondition, "OpenPageMode", APageMode);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "PageType", APageType);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "FindMode", AFindMode);
        AddXMLElement(AXMLDoc, LoadSearchCondition, "AppID", AppID);
    }
    /// <summary>
    /// 添加元素
    /// </summary>
    public static void AddXMLElement(XmlDocument AXmlDocument, XmlElement AparentNode, string strElementName, string strElementValue)
    {
        // The child is attached before its text is added; the value goes in through
        // CreateTextNode, so characters such as < or & are stored as text and escaped when the
        // document is written, not parsed as markup.
        XmlElement childElement = AXmlDocument.CreateElement(strElementName);
        AparentNode.AppendChild(childElement);
        XmlText XmlElementValue = AXmlDocument.CreateTextNode(strElementValue);
        childElement.AppendChild(XmlElementValue);
    }
    /// <summary>
    /// AddXMLPopedomNode
    /// </summary>
    public static void AddXMLPopedomNode(XmlDocument AXMLDoc, string APopedomLevel, string ADeptCode, string ACurrentUserCode,
                                         string AUpDeptCode, string AUpUserCode, string APositionID, string AManageDeptCode)
    {
        // Like the load block, this block is appended at the end of the root, so its position
        // among the root's children depends on what was added before it.
        XmlElement XMLPopedomNode = AXMLDoc.CreateElement("Popedom");
        AXMLDoc.DocumentElement.AppendChild(XMLPopedomNode);

        AddXMLElement(AXMLDoc, XMLPopedomNode, "PopedomLevel", APopedomLevel);
        AddXMLElement(AXMLDoc, XMLPopedomNode, "DeptCode", ADeptCode);
        // Element names differ from parameter names: ACurrentUserCode becomes CurrentUser and
        // AManageDeptCode becomes UserManagerialdepartID, written ahead of UpUserCode.
        AddXMLElement(AXMLDoc, XMLPopedomNode, "CurrentUser", ACurrentUserCode);
        AddXMLElement(AXMLDoc, XMLPopedomNode, "UpDeptCode", AUpDeptCode);
        AddXMLElement(AXMLDoc, XMLPopedomNode, "UserManagerialdepartID", AManageDeptCode);
        AddXMLElement(AXMLDoc, XMLPopedomNode, "UpUserCode", AUpUserCode);
        AddXMLElement(AXMLDoc, XMLPopedomNode, "PositionID", APositionID);

    }
    /// <summary>
    /// 添加查询条件
    /// </summary>
    public static void AddXMLConditionNode(XmlDocument AXMLDoc, string AFieldname, string AOperator, string ADatatype, string AConditionValue, string ALinkLogic, string ALeftParenthesis, string AConditionType, string ARightParenthesis)
    {
        XmlElement sXmlConditionNode = AXMLDoc.CreateElement("XMLCondition");
        // The condition goes into the root's third child (index 2), whatever that element is, so
        // the root must already hold at least three children when this is called.
        AXMLDoc.DocumentElement.ChildNodes[2].AppendChild(sXmlConditionNode);

        // The order of these children does not matter to EMXmlConditionHelp.GetNodeConditionSql,
        // which picks each value by element name.
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XFieldName", AFieldname);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XOperator", AOperator);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XDataType", ADatatype);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XConditionValue", AConditionValue);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XLinkLogic", ALinkLogic);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XLeftParenthesis", ALeftParenthesis);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XConditionType", AConditionType);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XRightParenthesis", ARightParenthesis);
    }
    //添加查询条件对象
    /// <summary>
    /// 添加一个条件
    /// </summary>
    public static void AddConditionToXml(XmlDocument AXMLDoc, string AFieldname, string AOperator, string ADatatype, string AConditionValue, string ALinkLogic, string ALeftParenthesis, string AConditionType, string ARightParenthesis)
    {
        XmlElement sXmlConditionNode = AXMLDoc.CreateElement("XMLCondition");
        // Unlike AddXMLConditionNode, the condition is appended directly to the root; GetSearchStr
        // searches for XMLCondition at any depth, so both placements are read.
        AXMLDoc.DocumentElement.AppendChild(sXmlConditionNode);

        AddXMLElement(AXMLDoc, sXmlConditionNode, "XFieldName", AFieldname);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XOperator", AOperator);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XDataType", ADatatype);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XConditionValue", AConditionValue);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XLinkLogic", ALinkLogic);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XLeftParenthesis", ALeftParenthesis);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XConditionType", AConditionType);
        AddXMLElement(AXMLDoc, sXmlConditionNode, "XRightParenthesis", ARightParenthesis);
    }
    /// <summary>
    /// 添加排序条件
    /// </summary>
    public static void AddXMLOrderConditionNode(XmlDocument AXMLDoc, string AFieldname, string XOrderMode)
    {
        //添加排序节点
        XmlElement sXmlOrderConditionNode = AXMLDoc.CreateElement("XMLOrderConditionGroup");
        // Every call appends a new XMLOrderConditionGroup, so repeated calls create one group per
        // sort field.
        AXMLDoc.DocumentElement.AppendChild(sXmlOrderConditionNode);
        sXmlOrderConditionNode = AXMLDoc.CreateElement("XMLOrderCondition");
        // The sort entry lands in the root's fourth child (index 3); that is the group just
        // appended only when the root held exactly three children before this call.
        AXMLDoc.DocumentElement.ChildNodes[3].AppendChild(sXmlOrderConditionNode);
        AddXMLElement(AXMLDoc, sXmlOrderConditionNode, "XFieldName", AFieldname);
        AddXMLElement(AXMLDoc, sXmlOrderConditionNode, "XOrder", XOrderMode);
    }

}
