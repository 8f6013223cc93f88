/*
 * Creates the handler named by the bizType query parameter through reflection on the executing
 * assembly. The first time it runs in the AppDomain, it also copies the DBConnStr app setting into
 * that handler and caches the value as AppDomain data.
 */
using System;
using System.Web;
using System.Configuration;
using System.Reflection;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.OperateDataSet;
using EMDataCache;

using MilaVan;
using MinoLix.Handler;
using NLog;


/// <summary>
///HandlerFactory 业务逻辑工厂类
/// </summary>
public class HandlerFactory
{
    private HandlerBaseClass _baseclass;

    public String res;
 
    /// <summary>
    /// 业务处理类
    /// </summary>
    public HandlerBaseClass baseclass
    {
        get { return _baseclass; }
    }

    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="context"></param>
    public HandlerFactory(HttpContext context)
    {
       
        res = "";

        // A missing bizType parameter is null, so Trim throws before any handler is created.
        string clientName = context.Request.QueryString["bizType"].Trim();

        Assembly asses = System.Reflection.Assembly.GetExecutingAssembly();

        // bizType must be a full type name in this assembly that derives from HandlerBaseClass; an
        // unknown name yields null.
        _baseclass = (HandlerBaseClass)asses.CreateInstance(clientName);

        InitConnStr();
    }

    /// <summary>
    /// 设置数据库连接字符串
    /// </summary>
    private void InitConnStr()
    {
        // Only the first handler built in the AppDomain has ConnectionString assigned here; later
        // handlers are left as constructed.
        if (AppDomain.CurrentDomain.GetData("DBConnStr") == null)
        {
            baseclass.ConnectionString = System.Configuration.ConfigurationManager.AppSettings["DBConnStr"];
            AppDomain.CurrentDomain.SetData("DBConnStr", baseclass.ConnectionString);
        }
    }

}
