using System.Xml;
using Newtonsoft.Json.Linq;


/// <summary>
/// FieldPropery 的摘要说明
/// </summary>
public class FieldPropery
{
    #region   

    /// <summary>
    /// Created once per instance in the constructor, and every save on this instance goes through
    /// it.
    /// </summary>
    private RemMainModuleDataVindicatePageConfigConfigOp RFCC;

    public FieldPropery()
    {
        RFCC = new RemMainModuleDataVindicatePageConfigConfigOp();
    }

    /// <summary>
    /// 取出节点
    /// </summary>
    /// <param name="Dom"></param>
    /// <param name="NodeName"></param>
    /// <returns></returns>
    private XmlNodeList GetXmlNodeList(XmlDocument Dom, string NodeName)
    {
        // Matches elements with this name at any depth, not only direct children of the root.
        XmlNodeList DomList = Dom.GetElementsByTagName(NodeName);
        return DomList;
    }


    /// <summary>
    /// 保存字段属性
    /// </summary>
    /// <param name="Language"></param>
    /// <param name="iFunCode"></param>
    /// <param name="FieldPropertyDataXml"></param>
    public void SaveFieldProperty(string Language, int iFunCode, string FieldPropertyDataXml)
    {
        #region 保存字段属性

        // Only delegates, so both public entry points save the same way.
        SaveMainModuleDataVindicateFieldPropery(Language, iFunCode, FieldPropertyDataXml);
        #endregion
    }

    /// <summary>
    /// 保存大删查改数据概要字段属性
    /// </summary>
    /// <param name="Language"></param>
    /// <param name="iFunCode"></param>
    /// <param name="FieldPropertyDataXml"></param>
    public void  SaveMainModuleDataVindicateFieldPropery(string Language, int iFunCode, string FieldPropertyDataXml)
    {
        // The XML is passed on as a string, unparsed, and the language and function code are
        // passed unchanged.
        RFCC.SaveMainModuleDataVindicateFieldPropery(Language,  iFunCode,  FieldPropertyDataXml);
    }
    #endregion
}
