/*
 * Serves Ajax requests that arrive as an XML document. ExecDControl reads the ExecMode element and
 * then either returns a row count kept in application state or saves a search condition and
 * returns its GUID. The constructor sets neither EMApplication nor ClientDataCache, so callers
 * must assign them first, because those two modes read them. The private helpers check a column
 * against a result set and add one search-condition node to an XML document.
 */
using System;
using System.Linq;
using System.Web;
using System.Xml;
using MinoLix.CreateSearchDataXml;
using MinoLix.Util.Xml;
using MinoLix.EMGeneral;

/// <summary>
/// DControlAjax 的摘要说明
/// </summary>
public class DControlAjax
{
    /// <summary>
    /// Passed to the search-XML builder in the CreateGUID mode; it stays null until the property is
    /// set.
    /// </summary>
    private EMDataCache.EMClientDataCache _clientDataCache;
    private HttpApplicationState _EMApplication;
    /// <summary>
    /// 多视图Ajax帮助类构造函数
    /// </summary>
    public DControlAjax()
    {
    }
    public EMDataCache.EMClientDataCache ClientDataCache
    {
        get { return _clientDataCache; }
        set { _clientDataCache = value; }
    }
    public HttpApplicationState EMApplication
    {
        get { return _EMApplication; }
        set { _EMApplication = value; }
    }
    /// <summary>
    /// 确认执行方式,然后调度对应的方法
    /// </summary>
    /// <param name="oDoc"> Xml文档头节点</param>
    public string ExecDControl(XmlDocument oDoc)
    {
        string sValueOut = "";
        //确认Ajax执行方式
        string sAjaxExecMode = XmlOperator.GetInnerText(oDoc, "ExecMode");
        //实现Biz接口的对象
        EMGeneralSer dControlBiz = new EMGeneralSer();

        switch (sAjaxExecMode)
        {
            case "GetSearchRowCount":
                //获得总记录数

                string appKey = XmlOperator.GetInnerText(oDoc, "RowCountAppKey");
                // The application entry is looked up by the key the client sends; a key that isn't
                // present gives null, and calling ToString on it throws.
                sValueOut = EMApplication[appKey].ToString();
                break;

            case "CreateGUID":
                //保存检索数据XML
                //取得检索值
                string findCondition = XmlOperator.GetInnerText(oDoc, "findCondition");
                string orderByFieldList = XmlOperator.GetInnerText(oDoc, "orderByFieldList");
                string oldGuid = XmlOperator.GetInnerText(oDoc, "oldGuid");
                // int.Parse throws FormatException if linkFunCode is empty or is not a whole
                // number, so the request fails instead of returning a value.
                int funCode = int.Parse(XmlOperator.GetInnerText(oDoc, "linkFunCode"));
                EMGetSearchDataXml emDataXml = new EMGetSearchDataXml();
                // This is set before GetSearchXmlGuid, so the builder holds it when that call runs
                // with the cache, oldGuid, function code and condition.
                emDataXml.OrderByFieldXml = orderByFieldList;
                string sReturn = emDataXml.GetSearchXmlGuid(ClientDataCache, "", "", oldGuid, funCode, findCondition);
                sValueOut = sReturn;
                break;
        }
        // An ExecMode that matches neither case falls through the switch, and an empty string is
        // returned.
        return sValueOut;
    }
    /// <summary>
    /// 验证用户输入的检索字段名称 检索列表是否存在该列
    /// </summary>
    private bool ExistFindField(System.Data.DataSet ds, string fieldName)
    {
        // Only the first table of the set is checked; a DataSet with no tables throws here.
        return (ds.Tables[0].Columns.Contains(fieldName));
    }

    /// <summary>
    /// 建立生成XML数据检索条件XML模式对象
    /// </summary>
    private void AddXMLConditionNode(XmlDocument AXMLDoc, string AFieldname, string AOperator, string ADatatype, string AConditionValue,
                                     string ALinkLogic, string ALeftParenthesis, string AConditionType, string ARightParenthesis)
    {
        //为XML数据检索条件产生XML节点
        XmlElement FindFieldNodes = AXMLDoc.CreateElement("SearchXml");
        //将该节点追加到根节点上去
        AXMLDoc.DocumentElement.AppendChild(FindFieldNodes);        
        //向该节点追加列属性节点
        SessionXmlUtil.AddXMLElement(AXMLDoc, FindFieldNodes, "XFieldName", AFieldname);
        // The SearchXml node is already attached to DocumentElement, which must not be null. Each
        // value is handed to SessionXmlUtil.AddXMLElement under that node with its own X-prefixed
        // name.
        SessionXmlUtil.AddXMLElement(AXMLDoc, FindFieldNodes, "XOperator", AOperator);
        SessionXmlUtil.AddXMLElement(AXMLDoc, FindFieldNodes, "XDataType", ADatatype);
        SessionXmlUtil.AddXMLElement(AXMLDoc, FindFieldNodes, "XConditionValue", AConditionValue);
        SessionXmlUtil.AddXMLElement(AXMLDoc, FindFieldNodes, "XLinkLogic", ALinkLogic);
        SessionXmlUtil.AddXMLElement(AXMLDoc, FindFieldNodes, "XLeftParenthesis", ALeftParenthesis);
        SessionXmlUtil.AddXMLElement(AXMLDoc, FindFieldNodes, "XConditionType", AConditionType);
        SessionXmlUtil.AddXMLElement(AXMLDoc, FindFieldNodes, "XRightParenthesis", ARightParenthesis);
    }

}
