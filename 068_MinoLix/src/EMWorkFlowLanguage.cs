/*
 * Looks up captions and titles for numbered UI text in three languages, and builds the XML request
 * documents that carry load settings, permission data, filter conditions and sort order.
 * EMWorkFlowLanguage reads a DataSet stored in the application domain under "WFLanConfig". It
 * copies the first row with a matching ID into a UILanguageEntity, then returns the column pair
 * chosen by the current Language value. SessionXmlUtil appends sections under the root of a
 * caller's XmlDocument, and every builder writes each value through AddXMLElement. Two builders
 * address the root's children by position, so the order in which sections are added matters.
 */
using System;
using System.Linq;
using System.Data;

public class EMWorkFlowLanguage
{
    /// <summary>
    /// The constructor never assigns this field, so it starts at default(Language), which is
    /// Chinese because Chinese is the first enum member. Lookups made before _Language is set
    /// return Chinese text.
    /// </summary>
    private Language language;
    
    public EMWorkFlowLanguage()
    {
       
    }
    public Language _Language
    {
        get { return language; }
        set { language = value; }
    }
    /// <summary>
    /// Each member picks one column pair of the lookup row: Chinese and Chinese_Title, English and
    /// English_Title, or FanTi and FanTi_Title.
    /// </summary>
    public enum Language
    {
        Chinese,
        English,
        FanTi
    }
    /// <summary>
    /// Fills both the caption and the title for the text numbered iID. When no row matches, neither
    /// ref argument is touched, so whatever the caller put in them beforehand stays as the fallback
    /// text.
    /// </summary>
    public void getLanguageref(int iID, ref string strCaption, ref string strTitle)
    {
        UILanguageEntity entityLanguage = ULlanguage(iID);

        if (entityLanguage != null)
        {
            switch (language)
            {
                case Language.English:
                    strCaption = entityLanguage.English;
                    strTitle = entityLanguage.English_Title;
                    break;
                case Language.FanTi:
                    strCaption = entityLanguage.FanTi;
                    strTitle = entityLanguage.FanTi_Title;
                    break;
                // Chinese and any value outside the enum, such as an integer 7 cast to Language,
                // fall through to the Chinese columns.
                case Language.Chinese:
                default:
                    strCaption = entityLanguage.Chinese;
                    strTitle = entityLanguage.Chinese_Title;
                    break;
            }
        }
    }
    /// <summary>
    /// Caption-only form of the overload above, with the same lookup and the same fallback when the
    /// ID has no row.
    /// </summary>
    public void getLanguageref(int iID, ref string strCaption)
    {
        UILanguageEntity entityLanguage = ULlanguage(iID);

        if (entityLanguage != null)
        {
            switch (language)
            {
                case Language.English:
                    strCaption = entityLanguage.English;
                    break;
                case Language.FanTi:
                    strCaption = entityLanguage.FanTi;
                    break;
                case Language.Chinese:
                default:
                    strCaption = entityLanguage.Chinese;
                    break;
            }

        }
    }

    /// <summary>
    /// Builds the entity from the first matching row of table 0, or returns null when no row
    /// matches. The AppDomain slot must already hold a DataSet whose first table has an ID column
    /// and the six text columns read below; otherwise the cast, the table index or a column lookup
    /// throws.
    /// </summary>
    private UILanguageEntity ULlanguage(int ID)
    {
        UILanguageEntity entity = new UILanguageEntity();
        DataSet dsWFConfig = (DataSet)AppDomain.CurrentDomain.GetData("WFLanConfig");
        // The integer is quoted into a DataTable filter expression, so ID 42 becomes ID='42'.
        // Duplicate IDs are tolerated because only drs[0] is used.
        DataRow[] drs = dsWFConfig.Tables[0].Select("ID='" + ID + "'");
        if (drs.Length > 0)
        {
            // ToString turns a DBNull cell into an empty string, so a missing translation yields
            // empty text rather than null.
            entity.Chinese = drs[0]["Chinese"].ToString();
            entity.Id = ID;
            entity.English = drs[0]["English"].ToString();
            entity.Chinese_Title = drs[0]["Chinese_Title"].ToString();
            entity.English_Title = drs[0]["English_Title"].ToString();
            entity.FanTi = drs[0]["FanTi"].ToString();
            entity.FanTi_Title = drs[0]["FanTi_Title"].ToString();
            return entity;
        }
        else
        {
            return null;
        }
    }
}
/// <summary>
/// Each builder creates one section element, appends it as the last child of the document's root,
/// then adds one text child per value in the order written. The document must already have a root
/// element, because DocumentElement is used directly.
/// </summary>
public static class SessionXmlUtil
{
    /// <summary>
    /// 将请求条件添加到WorkFlow.Request.Condition的SessionEntity节点中
    /// </summary>
    /// <param name="AXMLDoc">XML文档</param>
    /// <param name="AFunCode">模块代号</param>
    /// <param name="AReaderData">层级关系</param>
    /// <param name="AViewName">主视图名称</param>
    /// <param name="AKeyField">主键字段</param>
    /// <param name="ASearchFieldItem">查询字段列表</param>
    public static void AddXMLLoadConditionNode(System.Xml.XmlDocument AXMLDoc, string AFunCode, string AReaderData, string AViewName, string AKeyField, string ASearchFieldItem, string AppID, string ALanguage,string LoadStyle,string SessionID, string _GridMode)
    {
        // This overload takes the reader data right after the function code, while the
        // twelve-parameter overload takes it after the search field list, so callers switching
        // overloads must reorder their arguments. GridMode is written before SessionID even though
        // the parameters come in the opposite order.
        System.Xml.XmlElement LXmlElement;
        LXmlElement = AXMLDoc.CreateElement("LoadSearchCondition");
        AXMLDoc.DocumentElement.AppendChild(LXmlElement);
        AddXMLElement(AXMLDoc, LXmlElement, "FunCode", AFunCode);
        AddXMLElement(AXMLDoc, LXmlElement, "ReaderData", AReaderData);
        AddXMLElement(AXMLDoc, LXmlElement, "ViewName", AViewName);
        AddXMLElement(AXMLDoc, LXmlElement, "KeyField", AKeyField);
        AddXMLElement(AXMLDoc, LXmlElement, "SearchFieldItem", ASearchFieldItem);
        AddXMLElement(AXMLDoc, LXmlElement, "AppID", AppID);
        AddXMLElement(AXMLDoc, LXmlElement, "Language", ALanguage);
        AddXMLElement(AXMLDoc, LXmlElement, "LoadStyle", LoadStyle);
        AddXMLElement(AXMLDoc, LXmlElement, "GridMode", _GridMode);
        AddXMLElement(AXMLDoc, LXmlElement, "SessionID", SessionID);
    }
    /// <summary>
    /// 将请求条件添加到WorkFlow.Request.Condition的SessionEntity节点中
    /// </summary>
    /// <param name="AXMLDoc">XML文档</param>
    /// <param name="AFunCode">模块代号</param>
    /// <param name="AViewName">主视图名称</param>
    /// <param name="AKeyField">主键字段</param>
    /// <param name="ASearchFieldItem">查询字段列表</param>
    /// <param name="AReaderData">层级关系</param>
    /// <param name="AIsMain">是否是主数据源</param>
    /// <param name="APageMode">打开信息模式——添加&amp;修改</param>
    /// <param name="APageType">页面类型</param>
    /// <param name="AFindMode">查询模式</param>
    public static void AddXMLLoadConditionNode(System.Xml.XmlDocument AXMLDoc, string AFunCode, string AViewName, string AKeyField, string ASearchFieldItem, string AReaderData, string AIsMain, string APageMode, string APageType, string AFindMode, string AppID, string ALanguage)
    {
        // Writes its children in a different order from the other overload: Language comes ahead
        // of OpenPageMode, PageType and FindMode, and AppID comes last. Any reader that walks
        // these children by position depends on this order.
        System.Xml.XmlElement LXmlElement;
        LXmlElement = AXMLDoc.CreateElement("LoadSearchCondition");
        AXMLDoc.DocumentElement.AppendChild(LXmlElement);
        AddXMLElement(AXMLDoc, LXmlElement, "FunCode", AFunCode);
        AddXMLElement(AXMLDoc, LXmlElement, "ViewName", AViewName);
        AddXMLElement(AXMLDoc, LXmlElement, "KeyField", AKeyField);
        AddXMLElement(AXMLDoc, LXmlElement, "SearchFieldItem", ASearchFieldItem);
        AddXMLElement(AXMLDoc, LXmlElement, "ReaderData", AReaderData);
        AddXMLElement(AXMLDoc, LXmlElement, "IsMain", AIsMain);
        AddXMLElement(AXMLDoc, LXmlElement, "Language", ALanguage);
        AddXMLElement(AXMLDoc, LXmlElement, "OpenPageMode", APageMode);
        AddXMLElement(AXMLDoc, LXmlElement, "PageType", APageType);
        AddXMLElement(AXMLDoc, LXmlElement, "FindMode", AFindMode);
        AddXMLElement(AXMLDoc, LXmlElement, "AppID", AppID); ;
    }
    /// <summary>
    /// 将指定Value添加为ParentNode下的文本节点
    /// </summary>
    /// <param name="AXmlDocument">XML文档</param>
    /// <param name="AparentNode">父节点</param>
    /// <param name="strElementName">节点名称</param>
    /// <param name="strElementValue">Value</param>
    public static void AddXMLElement(System.Xml.XmlDocument AXmlDocument, System.Xml.XmlElement AparentNode, string strElementName, string strElementValue)
    {
        // The value goes in as a text node, so characters such as < or & are escaped when the
        // document is saved instead of being parsed as markup.
        System.Xml.XmlElement xmlElement = AXmlDocument.CreateElement(strElementName);
        AparentNode.AppendChild(xmlElement);
        System.Xml.XmlText xmlText = AXmlDocument.CreateTextNode(strElementValue);
        xmlElement.AppendChild(xmlText);
    }

    /// <summary>
    /// 将权限条件添加到WorkFlow.Request.Condition的Popedom节点中
    /// </summary>
    /// <param name="AXMLDoc">XML文档</param>
    /// <param name="APopedomLevel">权限名</param>
    /// <param name="ADeptCode">部门编码</param>
    /// <param name="ACurrentUserCode">当前登录者Code</param>
    /// <param name="AUpDeptCode">上级部门编码</param>
    /// <param name="AUpUserCode">上级登录者Code</param>
    /// <param name="APositionID">当前登录者职位编码</param>
    /// <param name="AManageDeptCode">管理部门编码</param>
    public static void AddXMLPopedomNode(System.Xml.XmlDocument AXMLDoc, string APopedomLevel,
                                                           string ADeptCode, string ACurrentUserCode,
                                                           string AUpDeptCode, string AUpUserCode,
                                                           string APositionID, string AManageDeptCode)
    {
        // The current user's code is stored under the element name CurrentUser. The management
        // department element sits between UpDeptCode and UpUserCode rather than following the
        // parameter order.
        System.Xml.XmlElement LXmlElement;
        LXmlElement = AXMLDoc.CreateElement("Popedom");
        AXMLDoc.DocumentElement.AppendChild(LXmlElement);
        AddXMLElement(AXMLDoc, LXmlElement, "PopedomLevel", APopedomLevel);
        AddXMLElement(AXMLDoc, LXmlElement, "DeptCode", ADeptCode);
        AddXMLElement(AXMLDoc, LXmlElement, "CurrentUser", ACurrentUserCode);
        AddXMLElement(AXMLDoc, LXmlElement, "UpDeptCode", AUpDeptCode);
        /* 管理部门  部门经理输入  其他设置为0 */
        AddXMLElement(AXMLDoc, LXmlElement, "UserManagerialdepartID", AManageDeptCode);
        AddXMLElement(AXMLDoc, LXmlElement, "UpUserCode", AUpUserCode);
        AddXMLElement(AXMLDoc, LXmlElement, "PositionID", APositionID);
    }
    public static void AddXMLConditionNode(System.Xml.XmlDocument AXMLDoc, string AFieldname,
                                          string AOperator, string ADatatype,
                                           string AConditionValue, string ALinkLogic,
                                           string ALeftParenthesis, string AConditionType, string ARightParenthesis)
    {
        System.Xml.XmlElement LXmlElement;
        LXmlElement = AXMLDoc.CreateElement("XMLCondition");
        // Appends to the root's third child (index 2), not to the root itself, so the root must
        // already have at least three children. With only two children the index yields null and
        // AppendChild throws a NullReferenceException.
        AXMLDoc.DocumentElement.ChildNodes[2].AppendChild(LXmlElement);
        AddXMLElement(AXMLDoc, LXmlElement, "XFieldName", AFieldname);
        AddXMLElement(AXMLDoc, LXmlElement, "XOperator", AOperator);
        AddXMLElement(AXMLDoc, LXmlElement, "XDataType", ADatatype);
        AddXMLElement(AXMLDoc, LXmlElement, "XConditionValue", AConditionValue);
        AddXMLElement(AXMLDoc, LXmlElement, "XLinkLogic", ALinkLogic);
        AddXMLElement(AXMLDoc, LXmlElement, "XLeftParenthesis", ALeftParenthesis);
        AddXMLElement(AXMLDoc, LXmlElement, "XConditionType", AConditionType);
        AddXMLElement(AXMLDoc, LXmlElement, "XRightParenthesis", ARightParenthesis);
    }

    /// <summary>
    /// Builds the same XMLCondition element as AddXMLConditionNode but places it directly under the
    /// root as its last child, so no earlier sections are required.
    /// </summary>
    public static void AddConditionToXml(System.Xml.XmlDocument AXMLDoc, string AFieldname,
                                          string AOperator, string ADatatype,
                                           string AConditionValue, string ALinkLogic,
                                           string ALeftParenthesis, string AConditionType, string ARightParenthesis)
    {
        System.Xml.XmlElement LXmlElement;
        LXmlElement = AXMLDoc.CreateElement("XMLCondition");
        AXMLDoc.DocumentElement.AppendChild(LXmlElement);

        AddXMLElement(AXMLDoc, LXmlElement, "XFieldName", AFieldname);
        AddXMLElement(AXMLDoc, LXmlElement, "XOperator", AOperator);
        AddXMLElement(AXMLDoc, LXmlElement, "XDataType", ADatatype);
        AddXMLElement(AXMLDoc, LXmlElement, "XConditionValue", AConditionValue);
        AddXMLElement(AXMLDoc, LXmlElement, "XLinkLogic", ALinkLogic);
        AddXMLElement(AXMLDoc, LXmlElement, "XLeftParenthesis", ALeftParenthesis);
        AddXMLElement(AXMLDoc, LXmlElement, "XConditionType", AConditionType);
        AddXMLElement(AXMLDoc, LXmlElement, "XRightParenthesis", ARightParenthesis);
    }
    public static void AddXMLOrderConditionNode(System.Xml.XmlDocument AXMLDoc, string AFieldname, string XOrderMode)
    {
        System.Xml.XmlElement LXmlElement;
        LXmlElement = AXMLDoc.CreateElement("XMLOrderConditionGroup");
        AXMLDoc.DocumentElement.AppendChild(LXmlElement);
        LXmlElement = AXMLDoc.CreateElement("XMLOrderCondition");
        // The new group is appended last, yet the order condition goes into ChildNodes[3]. It
        // lands inside that group only when the root had exactly three children beforehand; with
        // more it goes into an earlier section, and with fewer the index yields null and the call
        // throws. Each call also adds another XMLOrderConditionGroup.
        AXMLDoc.DocumentElement.ChildNodes[3].AppendChild(LXmlElement);
        AddXMLElement(AXMLDoc, LXmlElement, "XFieldName", AFieldname);
        AddXMLElement(AXMLDoc, LXmlElement, "XOrder", XOrderMode);
    }
}
