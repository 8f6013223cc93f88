/*
 * A page base that adds client-side warning handling, remote schema loading and data-set caption
 * relabelling on top of the data-store setup it inherits. Warnings are sent to the browser as an
 * alert followed by a Close() script, through a JavaScriptAdapter bound to the current Response.
 * GetSchema fetches a function's view schema as XML from the remote common service and converts it
 * to a DataSet, throwing on failure. ModifyDsCaption finds a function's view name in module data
 * cached in application state and passes it, with the view configuration, to the caption updater.
 */
using System;
using RemObjects.SDK;
using System.Web;
using MinoLix.Javascript;
using MinoLix.Web;
using System.Data;
using MinoLix.Util.Xml;
using System.Web.UI;

public class CiteDataBase : BizPageWithTempDataStore
{
    /// <summary>
    /// 提示信息
    /// </summary>
    protected string PageWarningHint;

    /// <summary>
    /// 构造函数
    /// </summary>
    public CiteDataBase()
    {
        // This generic text is what users see for any exception passed to Warning(Exception).
        PageWarningHint = "发现错误请联系系统管理员!";
    }

    /// <summary>
    /// 返回客户端请求 操作器
    /// </summary>
    protected JavaScriptAdapter getjsdap()
    {
        // Initiator is rebound to this page's Response on every call, so scripts go to the current
        // request.
        jsdap = JavaScriptAdapter.UniqueInstance;
        jsdap.Initiator = Response;
        return jsdap;
    }
    /// <summary>
    /// JavaScriptAdapter 客户端信息
    /// </summary>
    protected JavaScriptAdapter jsdap;

    /// <summary>
    ///  警告信息
    /// </summary>
    /// <param name="exp">异常类</param>
    protected void Warning(Exception exp)
    {
        //警告后关闭
        jsdap = getjsdap();
        // The exception is logged, but the user only sees the generic PageWarningHint.
        Logger.Debug(exp);
        jsdap.Alert(PageWarningHint);
        // The Close() script is sent after the alert.
        jsdap.Excute("Close();");
    }

    /// <summary>
    /// 警告信息
    /// </summary>
    /// <param name="message">警报信息</param>
    protected void Warning(string message)
    {
        //警告后关闭
        jsdap = getjsdap();
        // This overload shows the given message as is and logs nothing.
        jsdap.Alert(message);
        jsdap.Excute("Close();");
    }

    /// <summary>
    /// 通过功能ID得到数据脉络
    /// </summary>
    /// <param name="sourceGNID">功能ID</param>
    /// <returns>DataSet对象</returns>
    protected DataSet GetSchema(int sourceGNID)
    {
        DataSet schemeSet = new DataSet();
        string schemaXml = "";
        string errMsg = "";
        AccessROServer roService = new AccessROServer();
        // A false return from the remote call becomes a thrown Exception carrying errMsg, so
        // callers need their own handling, such as Warning(Exception).
        if (!roService.CommonService().GetViewSchemaXml(sourceGNID, out schemaXml, out errMsg))
        {
            // 提示错误
            throw new Exception(errMsg);
        }
        // The empty DataSet created above is replaced by the one parsed from the returned XML.
        schemeSet = DSXmlConvertor.GetDSFromXml(schemaXml);
        return schemeSet;
    }

    /// <summary>
    /// 修改WorkFlow 数据集标题
    /// </summary>
    /// <param name="GNID">功能编号</param>
    /// <param name="Language">对应语号</param>
    /// <param name="ds">数据集</param>
    /// <param name="application">信息集合</param>
    public static void ModifyDsCaption(int GNID, string Language, DataSet ds, HttpApplicationState application)
    {
        // 判断当前功能对应视图
        string dataViewCode = "";
        // The cache reads from the HttpApplicationState passed in, not from the page's own
        // Application object.
        EMDataCache.EMClientDataCache memCache = new EMDataCache.EMClientDataCache();
        memCache.DataCacheContainer = application;
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> baseViewFindConfigSet = memCache.SysBaseViewFindConfig;
        Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleList> moduleSet = memCache.SysModuleList;
        // The module is looked up by its FunctionID field using the GNID argument.
        MinoLix.EMData.SysModuleList module = moduleSet.FindFirst("FunctionID", GNID);
        dataViewCode = module.DataViewName;

        //创建视图的实体类
        OperatorDataSetCaption modifyCaption = new OperatorDataSetCaption();
        // The method returns nothing, so its result is whatever changes it makes to the caller's
        // ds.
        modifyCaption.ModifyDataSetCaption(ds, baseViewFindConfigSet, Language, dataViewCode);
    }
}
