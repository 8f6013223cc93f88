/*
 * Saves, updates, deletes and loads group summary schemes through a remote group summary service.
 * Each call gets the service from the AccessROServer created in the constructor. A false result
 * from the service becomes an Exception carrying the service's errMsg. On add, the scheme's XML
 * comes from a GroupConditionVindicator built from the helper's language and application state.
 */
using System;
using System.Web;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using RalroRia.Webs.EntityClass;

public class GroupSchemeVindHelper : SchemeVindHelperBase
{
    private string _Language;

    public string Language
    {
        get { return _Language; }
        set { _Language = value; }
    }
    private HttpApplicationState _application;

    public HttpApplicationState Application
    {
        get { return _application; }
        set { _application = value; }
    }

    /// <summary>
    /// Created once per helper and used by every operation below.
    /// </summary>
    private AccessROServer aros;

    public GroupSchemeVindHelper(string language, HttpApplicationState application)
    {
        _Language = language;
        _application = application;
        aros = new AccessROServer();
    }

    public override void ExecAdd(string schemeCode, string schemeName, string description, bool publicMark, int funcCode, string userId, string viewName, string chkcommonUse)
    {
        string errMsg = "";
        // Builds the key by string concatenation; for example, funcCode 12 and userId "u7" give
        // "12u7GroupCondition".
        string applicationKey = funcCode + userId + "GroupCondition";
        string xml = "";
        GroupConditionVindicator gcv = new GroupConditionVindicator(Language, Application, funcCode, viewName);
        // The key is set before GetDataXml is called, so the XML is read for this function and
        // user.
        gcv.ApplicationKey = applicationKey;
        xml = gcv.GetDataXml();
        bool flag = aros.GetGroupSummaryService().AddGroupSummaryMethod(schemeCode, userId, schemeName, description, xml, publicMark, viewName, chkcommonUse, out errMsg);
        if (!flag)
            throw new Exception(errMsg);
    }

    /// <summary>
    /// Update changes only the scheme's name, description and flags; it sends no condition XML.
    /// </summary>
    public override void ExecUpdate(string schemeCode, string schemeName, string description, bool publicMark, string chkcommonUse)
    {
        string errMsg = "";
        bool flag = aros.GetGroupSummaryService().UpdateGroupSummaryMethod(schemeCode, schemeName, description, publicMark, chkcommonUse, out errMsg);
        if (!flag)
            throw new Exception(errMsg);
    }

    /// <summary>
    /// Not an override, unlike ExecAdd and ExecUpdate.
    /// </summary>
    public void Del(string schemeCode)
    {
        string errMsg = "";
        bool flag = aros.GetGroupSummaryService().DeleteGroupSummaryMethod(schemeCode, out errMsg);
        if (!flag)
            throw new Exception(errMsg);

    }


    public System.Data.DataSet GetGroupScheme(string schemaCode)
    {
        System.Data.DataSet ds = null;
        string xml = "";
        string errMsg = "";
        bool flag = aros.GetGroupSummaryService().GetGroupMethodForCode(schemaCode, out xml, out errMsg);
        if (!flag)
            throw new Exception(errMsg);

        // The XML returned by the service is turned into a DataSet only after a true result.
        ds = OperateDataSet.ToDataSet(xml);
        
        return ds;
    }

}
