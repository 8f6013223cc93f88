/*
 * Rebuilds an EMSessionLoad object for a session GUID. ObtainEMSession reads the stored session
 * XML through EMGeneralSer, and GetEMSessionData copies each named XML element's inner text into
 * the matching property. Most values stay strings; only FunCode and ReaderDataNumber are parsed to
 * integers.
 */
using MinoLix.EMGeneral;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;

/// <summary>
/// 用于加载EMSession会话对象的数据
/// </summary>
public class EMSessionLoadData
{
    /// <summary>
    /// 根据GUID参数获取EMSession对象中的各项值
    /// </summary>
    /// <param name="GUID">GUID参数</param>
    /// <returns>返回EMSession对象</returns>
    public EMSessionLoad ObtainEMSession(string GUID)
    {
        EMGeneralSer session = new EMGeneralSer();

        string emLanguage = string.Empty;
        string emSessionXml = string.Empty;

        // The error output is read but not used; only the XML is parsed.
        session.ReadEMSessionXML(GUID, out emLanguage, out emSessionXml);
        return GetEMSessionData(emSessionXml);//获取SESSION值，并返回
    }

    /// <summary>
    /// 从XML格式的Session值中获取各项值
    /// </summary>
    /// <param name="emSessionXml">XML格式的Session值</param>
    /// <returns>返回装有Session各对象值的EMSessionLoad对象</returns>
    private EMSessionLoad GetEMSessionData(string emSessionXml)
    {
        EMSessionLoad session = new EMSessionLoad();
        // Every lookup below queries this one document by element name.
        System.Xml.XmlDocument xmlDoc = XmlOperator.Load(emSessionXml);

        // int.Parse throws on an empty or non-numeric FunCode, so session XML without a usable
        // FunCode fails the whole load.
        session.FunCode = int.Parse(XmlOperator.GetInnerText(xmlDoc, "FunCode"));//功能编号
        session.ViewName = XmlOperator.GetInnerText(xmlDoc, "ViewName");//视图
        session.KeyField = XmlOperator.GetInnerText(xmlDoc, "KeyField");//来源ID
        session.SearchFieldItem = XmlOperator.GetInnerText(xmlDoc, "SearchFieldItem");//快速查询条件 
        // An empty ReaderData falls back to 30 rows per page. Otherwise the text is parsed, so
        // "50" gives 50, and non-numeric text throws.
        if (XmlOperator.GetInnerText(xmlDoc, "ReaderData") == "")
        {
            session.ReaderDataNumber = 30;  //用户选择每页显示的条数
        }
        else
        {
            session.ReaderDataNumber = int.Parse(XmlOperator.GetInnerText(xmlDoc, "ReaderData"));  //用户选择每页显示的条数
        }
        session.OpenPageMode = XmlOperator.GetInnerText(xmlDoc, "OpenPageMode");//打开页面方式
        session.PageType = XmlOperator.GetInnerText(xmlDoc, "PageType");//操作类型
        session.PopedomLevel = XmlOperator.GetInnerText(xmlDoc, "PopedomLevel");//权限标示
        // The Exist flags are copied as raw strings with no conversion, so callers compare the
        // text themselves.
        session.ExistDepartment = XmlOperator.GetInnerText(xmlDoc, "ExistDepart");//下属部门是否存在数据
        session.ExistSuperDepartment = XmlOperator.GetInnerText(xmlDoc, "ExistSuperDepart");//上不部门节点是否存在数据
        session.ExistPrincipal = XmlOperator.GetInnerText(xmlDoc, "ExistPrincipal");//负责权限是否存在
        session.ExistPublic = XmlOperator.GetInnerText(xmlDoc, "ExistPublic");//公共权限是否存在数据
        session.ExistShare = XmlOperator.GetInnerText(xmlDoc, "ExistShare");//共享权限是否存在数据
        session.ExistDirector = XmlOperator.GetInnerText(xmlDoc, "ExistDirector");//保密员权限是否存在数据
        session.ExistTypist = XmlOperator.GetInnerText(xmlDoc, "ExistTypist"); //录入员权限是否存在数据
        // This value comes from the XmlConditionGroup element, not from a tag named after the
        // property.
        session.SearchConditionXml = XmlOperator.GetInnerText(xmlDoc, "XmlConditionGroup");//快速查询条件
        session.Language = XmlOperator.GetInnerText(xmlDoc, "Language");//语言
        session.AppID = XmlOperator.GetInnerText(xmlDoc, "AppID");//应用
        session.PositionID = XmlOperator.GetInnerText(xmlDoc, "PositionID");//岗位
        // Several properties read elements with other names: DepartmentID from DeptCode,
        // CurrentUserID from CurrentUser, and UpDepartmentID from UpDeptCode.
        session.DepartmentID = XmlOperator.GetInnerText(xmlDoc, "DeptCode");//部门
        session.CurrentUserID = XmlOperator.GetInnerText(xmlDoc, "CurrentUser");//当前用户
        session.UpDepartmentID = XmlOperator.GetInnerText(xmlDoc, "UpDeptCode");  //上级部门
        session.UpUserCode = XmlOperator.GetInnerText(xmlDoc, "UpUserCode"); //上级用户
        session.GridMode = XmlOperator.GetInnerText(xmlDoc, "GridMode");    //显示切换的值
        session.SessionID = XmlOperator.GetInnerText(xmlDoc, "SessionID");    //会话sessionID值

        return session;
    }
}
