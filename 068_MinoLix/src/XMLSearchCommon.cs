/*
 * Turns a search-definition XML document into a permission-aware query and runs it. First the
 * @-variables in the XML text are substituted, the text is loaded, and the output field list may
 * get a top prefix. An EMPopedomQueryBuilder is then configured from the document's FunCode,
 * condition, order, field and view nodes, the user's info and the module's permission flags. It is
 * built and passed, with an optional group-by clause, to DBCommon. The one DBCommon created in the
 * constructor serves the user lookup, the permission-flag lookup and the final query.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Data;
using System.Text.RegularExpressions;
using MinoLix.Util.Xml;

/// <summary>
/// XML检索公共类,切换web页面复用检索实体代码
/// </summary>
public class XmlSearchCommon
{
    #region 字段
    //数据库操作类
    private DBCommon dbc = null;
    #endregion 字段

    #region 构造函数
    public XmlSearchCommon() 
    {
        // Every method that touches the database goes through this one DBCommon instance.
        dbc = new DBCommon();
    } 
    #endregion 构造函数

    /// <summary>
    /// 根据检索模块xml取得根据权限检索出结果集
    /// </summary>
    /// <param name="userID">用户ID</param>
    /// <param name="searchXml">检索xml</param>
    /// <param name="dicParamlist">检索条件中含有变量的匹配字典</param>
    /// <returns></returns>
    public DataSet GetTableDataBySearchXml(string userID, string searchXml,Dictionary<string,string> dicParamlist)
    {
        // Variables are replaced in the raw text before parsing, so the substituted values become
        // part of the XML markup itself.
        searchXml = ReplaceSearchXmlByDic(searchXml, dicParamlist);
        XmlDocument oXmlSearch = new XmlDocument();
        oXmlSearch.LoadXml(searchXml);
        return GetTableDataBySearchXmlDoc(userID,oXmlSearch);
    }

    /// <summary>
    /// 根据检索模块xml取得根据权限检索出结果集
    /// </summary>
    /// <param name="userID">用户ID</param>
    /// <param name="oXmlSearch">检索xml</param>
    /// <returns></returns>
    public DataSet GetTableDataBySearchXmlDoc(string userID, XmlDocument oXmlSearch)
    {
        //设置检索xml的数据检索数量
        string sSearchTopCount = XmlOperator.GetInnerText(oXmlSearch, "TopCount");
        if (!String.IsNullOrEmpty(sSearchTopCount))
        {
            // TopCount is parsed as an int, so it must be numeric text; a value of 0 leaves the
            // field list unchanged. This must run before GetSqlBuilder, which reads
            // SearchFieldItem.
            SetSearchXmlTopCount(int.Parse(sSearchTopCount), oXmlSearch);
        }

        //检索xml
        MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder CreateQuerySql = this.GetSqlBuilder(oXmlSearch, userID);

        //分组
        string sGroupByField = XmlOperator.GetInnerText(oXmlSearch, "GroupByField");
        if (!String.IsNullOrEmpty(sGroupByField))
        {
            sGroupByField = " Group By " + sGroupByField;
            // For example, a GroupByField of "DeptID" becomes " Group By DeptID", passed as extra
            // SQL text along with the built query.
            return this.dbc.GetTbDataByPopedomQuery(CreateQuerySql, sGroupByField);
        }
        else
        {
            return this.dbc.GetTbDataByPopedomQuery(CreateQuerySql, "");
        }
    }

    /// <summary>
    /// 设置检索Xml的数量
    /// </summary>
    /// <param name="topCount"></param>
    private void SetSearchXmlTopCount(Int32 topCount, XmlDocument oXml)
    {
        if (topCount != 0)
        {
            // For topCount 20 and a SearchFieldItem of "a,b", the node becomes "top 20 a,b". The
            // trailing space keeps the prefix apart from the field list.
            AddXmlNoteValue(oXml, "SearchFieldItem", "top " + topCount + " ");
        }
    }

    /// <summary>
    /// 添加xml对应节点的值，加在现有值之前
    /// </summary>
    public void AddXmlNoteValue(XmlDocument oXml, string noteName, string noteValue)
    {
        // Prepends rather than replaces: the new value is joined in front of the node's current
        // text and written back.
        string allValue = XmlOperator.GetInnerText(oXml, noteName);
        XmlOperator.ModifyNodeText(oXml, noteName, noteValue + allValue);
    }

    /// <summary>
    /// 设置检索获取的字段集
    /// </summary>
    /// <param name="searchFieldItems"></param>
    public void SetSearchXmlSearchFieldItems(XmlDocument oXml, string searchFieldItems)
    {
        // Overwrites SearchFieldItem entirely, unlike AddXmlNoteValue, which keeps the existing
        // text.
        XmlOperator.ModifyNodeText(oXml, "SearchFieldItem", searchFieldItems);
    }

    /// <summary>
    /// 使用检索xml获取查询编译器
    /// </summary>
    /// <param name="oXml">检索xml</param>
    /// <returns></returns>
    public MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder GetSqlBuilder(XmlDocument oXml,string userID)
    {
        MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder createQuerySql = new MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder();
        
        string gnid = XmlOperator.GetInnerText(oXml, "FunCode");

        // The condition and order groups are read as inner XML so their markup is kept; the other
        // nodes are read as plain text.
        string xmlOrderConditionGroup = XmlOperator.GetInnerXml(oXml, "XMLOrderConditionGroup");
        string xmlConditionGroup = XmlOperator.GetInnerXml(oXml, "XmlConditionGroup");

        createQuerySql.StrXMLQuery = GetStrXMLQuery(xmlConditionGroup);
        createQuerySql.StrXMLOrder = GetStrXMLOrder(xmlOrderConditionGroup);
        createQuerySql.StrOutFields = XmlOperator.GetInnerText(oXml, "SearchFieldItem");
        createQuerySql.StrViewName = XmlOperator.GetInnerText(oXml, "ViewName");

        // User details are looked up with the module id before the permission flags are set and
        // before ExecuteBuild runs.
        SetQuerySqlUser(createQuerySql, userID, gnid);

        if (!String.IsNullOrEmpty(gnid))
        {
            SetQuerySqlExist(createQuerySql, gnid);


            //获得查询编译器版本
            string sVer = System.Configuration.ConfigurationManager.AppSettings["PopedomQueryVer"];
            // With no PopedomQueryVer setting the version is 0; otherwise the setting must parse
            // as an int.
            createQuerySql.QueryBuilderVersion = (sVer == null) ? 0 : int.Parse(sVer.ToString());

        }
        //查询模式:-不进行权限检索 
        if (!createQuerySql.ExistPrincipal || gnid.Equals("0") || gnid.Equals("104") || gnid.Equals("105") || gnid.Equals("127"))
        {
            createQuerySql.FindMode = 0;
        }
        else
        {
            createQuerySql.FindMode = 1;
        }
        try
        {
            // Build errors are logged and not rethrown. The caller still receives the builder, and
            // GetTableDataBySearchXmlDoc runs the query with whatever state it has.
            createQuerySql.ExecuteBuild();

        }
        catch (Exception e)
        {
            MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
        }
        return createQuerySql;
    }

    /// <summary>
    /// 根据查询视图名拼接检索视图xml串并赋功能ID
    /// </summary>
    /// <param name="viewName"></param>
    /// <param name="gnid"></param>
    /// <returns></returns>
    public XmlDocument BuildSearchXmlByViewName(string viewName, string gnid)
    {
        // Builds condition XML for the given view with "*" as the second argument. A FunCode
        // element holding gnid is then added under the first LoadSearchCondition element; this is
        // the node GetSqlBuilder later reads.
        MinoLix.Util.XmlCondition.XmlConditionBuilder xmlBuilder = new MinoLix.Util.XmlCondition.XmlConditionBuilder(viewName, "*");
        XmlDocument oXmlDoc = new XmlDocument();
        oXmlDoc.LoadXml(xmlBuilder.GetXmlCondition());

        //加入模块id
        XmlOperator.AddXmlElement(oXmlDoc, (XmlElement)oXmlDoc.GetElementsByTagName("LoadSearchCondition")[0], "FunCode", gnid);

        return oXmlDoc;
    }

    /// <summary>
    /// 获得检索xml字典
    /// </summary>
    /// <param name="userID">用户ID</param>
    /// <returns></returns>
    public Dictionary<string, string> GetDicPatamListForSearchXml(string userID,string aheadOfTime="100")
    {
        // With the default "100", @AheadDate is today plus 100 days. @DelayDate is built by
        // putting a minus sign in front of the text, so it is today minus 100 days. All dates use
        // the current culture's short date format.
        return new Dictionary<string, string> 
            {
               {"@UserID",  userID                          },
               {"@CurrentDate",System.DateTime.Now.ToShortDateString() },
               {"@AheadDate",System.DateTime.Now.AddDays(int.Parse(aheadOfTime)).ToShortDateString()} ,//设置来文提前日期
               {"@DelayDate",System.DateTime.Now.AddDays(int.Parse("-" + aheadOfTime)).ToShortDateString()} //设置点击收文日期
            };
    }

    /// <summary>
    /// 使用字典替换检索串中变量
    /// </summary>
    /// <param name="searchXml">检索xml</param>
    /// <param name="dicParamlist">替代字典</param>
    /// <returns></returns>
    public string ReplaceSearchXmlByDic(string searchXml, Dictionary<string, string> dicParamlist)
    {
        // Uses plain string replacement in dictionary order, so each key is replaced everywhere it
        // occurs. A key that is a prefix of another, such as "@User" and "@UserID", would also
        // change the longer one.
        foreach (KeyValuePair<string, string> kv in dicParamlist)
        {
            searchXml = searchXml.Replace(kv.Key, kv.Value);            
        }
        return searchXml;
    }

    /// <summary>
    /// 获得客户端缓存
    /// </summary>
    /// <returns></returns>
    public EMDataCache.EMClientDataCache GetClientDataCache()
    {
        // Uses HttpContext.Current.Application as the store, so this must run within a web
        // request. LoadAll is called only when SysModuleList is still null.
        EMDataCache.EMClientDataCache clientDataCache = new EMDataCache.EMClientDataCache();

        clientDataCache.DataCacheContainer = System.Web.HttpContext.Current.Application;
        if (clientDataCache.SysModuleList == null)
        {
            clientDataCache.LoadAll();
        }
        return clientDataCache;
    }

    /// <summary>
    /// 获得Xml节点的值
    /// </summary>
    /// <param name="searchXml"></param>
    /// <param name="noteName"></param>
    /// <returns></returns>
    public string GetXmlNoteValueByNoteName(string searchXml, string noteName)
    {
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        // The XML is parsed fresh on every call, and invalid text makes LoadXml throw an
        // XmlException.
        xmlDoc.LoadXml(searchXml);
        return XmlOperator.GetInnerText(xmlDoc, noteName);
    }

    /// <summary>
    /// 获得xml字符串生成的XElement
    /// </summary>
    /// <param name="xml"></param>
    /// <returns></returns>
    public XElement GetXElementByString(string xml)
    {
        // The text is encoded as UTF-8 bytes and loaded back from a memory stream.
        return XElement.Load(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
    }

    #region 私有函数
    /// <summary>
    /// 条件
    /// </summary>
    /// <param name="xmlConditionGroup"></param>
    /// <returns></returns>
    private string GetStrXMLQuery(string xmlConditionGroup)
    {
        string strXMLQuery = xmlConditionGroup;

        // An empty condition group is replaced by a single condition that compares "1" with the
        // value "1", joined by AND. This way the builder still gets a condition.
        if (String.IsNullOrEmpty(xmlConditionGroup))
        {
            MinoLix.Util.XmlCondition.XmlConditionBuilder xmlBuilder = new MinoLix.Util.XmlCondition.XmlConditionBuilder();
            xmlBuilder.AppendSelCondition(1, "1", MinoLix.Util.XmlCondition.EnumOperator.Equal,
            MinoLix.Util.XmlCondition.EnumFieldDataType.Int, MinoLix.Util.XmlCondition.EnumConditionType.Value, "1",
            1, MinoLix.Util.XmlCondition.EnumLinkLogic.AND);
            XmlDocument oXml = new XmlDocument();
            oXml.LoadXml(xmlBuilder.GetXmlCondition());
            strXMLQuery = XmlOperator.GetInnerXml(oXml, "XmlConditionGroup");
        }
        return AppendXmlHeadNameSpace(strXMLQuery);
    }

    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="sSearchOrderXml"></param>
    /// <returns></returns>
    private string GetStrXMLOrder(string sSearchOrderXml)
    {
        // No default is supplied here: an empty order group is wrapped as it is.
        string strXMLOrder = sSearchOrderXml;
        return AppendXmlHeadNameSpace(strXMLOrder);
    }

    /// <summary>
    /// 给检索Xml追加头结点与XML头
    /// </summary>
    /// <param name="Xml"></param>
    /// <returns></returns>
    private string AppendXmlHeadNameSpace(string Xml)
    {
        // The incoming XML is added as a text node, not parsed, so its markup characters are
        // escaped inside <root>. The declaration plus that root element is then passed through
        // StrOperator.ReplaceSpeStr.
        XmlDocument xDoc = new XmlDocument();
        XmlDeclaration xDec = xDoc.CreateXmlDeclaration("1.0", "UTF-8", "");
        xDoc.PrependChild(xDec);
        XmlElement xEle = xDoc.CreateElement("root");
        XmlText xTxt = xDoc.CreateTextNode(Xml);
        xDoc.AppendChild(xEle);
        xDoc.LastChild.AppendChild(xTxt);
        return MinoLix.Util.Str.StrOperator.ReplaceSpeStr(xDoc.InnerXml);
    }

    /// <summary>
    /// 从权限模块表获得相关权限判断
    /// </summary>
    /// <param name="createQuerySql"></param>
    /// <param name="gnid"></param>
    private void SetQuerySqlExist(MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder createQuerySql, string gnid)
    {
        //从权限模块表获得相关权限判断
        DataSet ds = dbc.GetDBDataByField("*", DBTableName.TB_EMMPFC, "GNID", gnid, null, null, null);

        // Only the first row matching GNID is used, and each of its columns maps to one builder
        // flag.
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
        {
            DataRow row = ds.Tables[0].Rows[0];
            //主责
            createQuerySql.ExistDepart = row.EMGet<bool>("ExistDepart");
            //主管部门
            createQuerySql.ExistSuperDepartList = row.EMGet<bool>("ExistSuperDepart");
            //分管
            createQuerySql.ExistPrincipal = row.EMGet<bool>("ExistPrincipal");
            //公开
            createQuerySql.ExistPublic = row.EMGet<bool>("ExistPublic");
            //共享
            createQuerySql.ExistShare = row.EMGet<bool>("ExistShare");
            //督办人
            createQuerySql.ExistDirectorList = row.EMGet<bool>("ExistDirector");
            //录入人
            createQuerySql.ExistTypist = row.EMGet<bool>("ExistTypist");
            //管理部门
            createQuerySql.Existmanagerialdepart = row.EMGet<bool>("Existmanagerialdepart");
            //共享部门
            createQuerySql.ExistSharedepart = row.EMGet<bool>("ExistSharedepart");
            //密级
            createQuerySql.Existsecretgrade = row.EMGet<bool>("Existsecretgrade");
        }
        else
        {
            // With no row for the module every flag is false, which makes GetSqlBuilder choose
            // FindMode 0.
            createQuerySql.ExistDepart = false;
            createQuerySql.ExistSuperDepartList = false;
            createQuerySql.ExistPrincipal = false;
            createQuerySql.ExistPublic = false;
            createQuerySql.ExistShare = false;
            createQuerySql.ExistDirectorList = false;
            createQuerySql.ExistTypist = false;
            createQuerySql.Existmanagerialdepart = false;
            createQuerySql.ExistSharedepart = false;
            createQuerySql.Existsecretgrade = false;
        }
    }

    /// <summary>
    /// 设置查询编译器的用户信息
    /// </summary>
    /// <param name="createQuerySql"></param>
    /// <param name="userID"></param>
    /// <param name="gnid"></param>
    private void SetQuerySqlUser(MinoLix.EMPopedomQueryBuilderLib.EMPopedomQueryBuilder createQuerySql, string userID, string gnid)
    {
        string strUserGrade = "";//职务级别
        string strUserDepartmentID = "";//职务部门
        string strUserSuperDepartmentID = "";//职务主管部门
        string strUserManagerialdepartID = "";//管理部门
        // GetUserInfo fills the four strings by ref. Any it leaves untouched stay empty and reach
        // the builder as empty strings.
        dbc.GetUserInfo(userID, gnid, ref strUserGrade, ref strUserDepartmentID, ref strUserSuperDepartmentID, ref strUserManagerialdepartID);

        createQuerySql.StrUserID = userID;

        createQuerySql.strUserGrade = strUserGrade;//职务级别
        createQuerySql.StrUserDepartmentID = strUserDepartmentID; //职务部门
        createQuerySql.StrUserSuperDepartmentID = strUserSuperDepartmentID;//职务主管部门
        createQuerySql.StrUserManagerialdepartID = strUserManagerialdepartID;//管理部门
    }
    #endregion 私有函数
}
