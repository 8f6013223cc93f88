/*
 * Handles a posted XML request that saves field property settings for a module page.
 * ProcessRequest binds an EMClientDataCache to application state and copies several cached entity
 * sets into properties. It then parses the request body, loads the session identified by the GUID
 * element to get the language and function code, and dispatches on the ExecMode element. The
 * "SaveFieldPropery" mode saves the properties, refreshes three cached configuration types and
 * writes "1"; on failure it logs the exception and writes its message instead. The Refresh helpers
 * use the EMCDC field, which only ProcessRequest assigns, so they work only after it has run.
 */
using System;
using System.Web;

/// <summary>
/// MainModuleDataVindicatePageConfig 页面配置处理
/// </summary>
public class MainModuleDataVindicatePageConfigHandler : MinoLix.Handler.HandlerBaseClass
{

    #region 私有属性
    /// <summary>
    /// Created anew for each request in ProcessRequest; the Refresh helpers call through it and
    /// would hit null if used before that assignment.
    /// </summary>
    EMDataCache.EMClientDataCache EMCDC;
    Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleList> _SysModuleListConfig;
    Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> _uiLanguageEntitySet;
    Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormDetailGridUIControl> _FormDetailGridUIControlConfigSet;
    Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> _SysBaseViewFindConfigSet;
      string _Language;
    #endregion 私有属性

    #region 公共属性

    /// <summary>
    /// SysModuleListConfig
    /// </summary>
    public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysModuleList> SysModuleListConfig
    {
        set
        {
            _SysModuleListConfig = value;
        }
        get
        {
            // Only the getter checks for null; assigning null is accepted and the failure appears
            // on the first read, as an exception with this message.
            if (_SysModuleListConfig == null)
            {
                throw new Exception("SysModuleList为空!");
            }

            return _SysModuleListConfig;
        }
    }
    /// <summary>
    /// 语言包实体
    /// </summary>
    public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.EMUILanguage> UILanguageEntity
    {
        // Unlike the other entity set properties, this getter returns null without throwing, which
        // is what lets GetEMLanguage fall back to empty strings.
        get { return _uiLanguageEntitySet; }
        set { _uiLanguageEntitySet = value; }
    }
    /// <summary>
    /// GridView样式配置信息
    /// </summary>
    public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.FormDetailGridUIControl> FormDetailGridUIControlConfigSet
    {
        get
        {
            if (_FormDetailGridUIControlConfigSet == null)
            {
                throw new Exception("FormDetailGridUIControlConfig为空!");
            }
            return _FormDetailGridUIControlConfigSet;
        }
        set
        {
            _FormDetailGridUIControlConfigSet = value;
        }
    }

    /// <summary>
    /// SysBaseViewFindConfigSet
    /// </summary>
    public Mirono.DEO.Typed.EntitySet<MinoLix.EMData.SysBaseViewFindConfig> SysBaseViewFindConfigSet
    {
        get
        {
            if (_SysBaseViewFindConfigSet == null)
            {
                throw new Exception("SysBaseViewFindConfig为空!");
            }
            return _SysBaseViewFindConfigSet;
        }
        set
        {
            _SysBaseViewFindConfigSet = value;
        }
    }
    /// <summary>
    /// 语言
    /// </summary>
    public string Language { get { return _Language; } set { _Language = value; } }
    #endregion 公共属性

    #region 私有函数

    /// <summary>
    /// 写日志
    /// </summary>
    /// <param name="ErrMsg">输入警告信息</param>
    private void WriteLog(string ErrMsg)
    {
        NLog.LogManager.GetCurrentClassLogger().Debug(ErrMsg);
    }
    #endregion
    #region 公共方法

    /// <summary>
    /// 获取语言包
    /// </summary>
    /// <param name="iID">iID</param>
    /// <param name="strCaption">strCaption</param>
    /// <param name="strTitle">strTitle</param>
    public void GetEMLanguage(int iID, out string strCaption, out string strTitle)
    {
        // Both out parameters must be assigned on every path, so the null case below sets them to
        // empty strings.
        if (this.UILanguageEntity != null)
        {
            // Language is filled in by ProcessRequest from the loaded session; if this runs before
            // that, the manager receives null as the language.
            EMLanguageManage languageClass = new EMLanguageManage(Language, this.UILanguageEntity);
            languageClass.getLanguage(iID, out strCaption, out strTitle);
        }
        else
        {
            strTitle = "";
            strCaption = "";
        }
    }
    #endregion 公共方法

    /// <summary>
    /// 赋值
    /// </summary>
    /// <param name="context">上下文</param>
    protected void SetValue(HttpContext context)
    {
        // Only forwards the context to the base class implementation.
        base.SetValue(context);
    }


    /// <summary>
    /// 接受请求
    /// </summary>
    /// <param name="context">上下文</param>
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        System.Web.HttpApplicationState Application = context.Application;
        System.Web.Caching.Cache Cache = context.Cache;
        // The cache object reads its entity sets from the container, so binding it to Application
        // makes every request share the application-wide data.
        EMCDC = new EMDataCache.EMClientDataCache();
        EMCDC.DataCacheContainer = Application;
        this.SysModuleListConfig = EMCDC.SysModuleList;
        this.UILanguageEntity = EMCDC.EMUILanguage;//语言包
        FormDetailGridUIControlConfigSet = EMCDC.FormDetailGridUIControl;//样式
        SysBaseViewFindConfigSet = EMCDC.SysBaseViewFindConfig;//查询展示
        FormDetailGridUIControlConfigSet = EMCDC.FormDetailGridUIControl;//样式
        this.UILanguageEntity = EMCDC.EMUILanguage;//语言包

        //读取请求内容
        System.IO.StreamReader sr = new System.IO.StreamReader(Request.InputStream);
        // The full body text is kept because SaveFieldProperty receives the whole XML string, not
        // just the parsed values.
        string xmlInfo = sr.ReadToEnd();
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        // With no resolver, LoadXml does not fetch external entities or DTDs. A malformed or empty
        // body throws here, outside the try block, so no "1" or message is written.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(xmlInfo);

        //读取GUID，然后读取XML中的各项参数
        string GUID = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "GUID");
        MinoLix.OperateGUID.EMLoaderGUID j_EMLoaderGUID = new MinoLix.OperateGUID.EMLoaderGUID();
        j_EMLoaderGUID.GUID = GUID;
        // LoadGUID must run before EMSessionBaseInfo and EMModuleInfo are read, since they come
        // from the session it loads.
        j_EMLoaderGUID.LoadGUID();
        Language = j_EMLoaderGUID.EMSessionBaseInfo.Language;
        string _ExecMode = MinoLix.Util.Xml.XmlOperator.GetInnerText(xmlDoc, "ExecMode");
        // Only one mode is handled; any other ExecMode value, including a missing one, ends the
        // request with an empty response.
        switch (_ExecMode)
        {
            case "SaveFieldPropery":
                FieldPropery j_FieldPropery = new FieldPropery();
                try
                {
                    j_FieldPropery.SaveFieldProperty(j_EMLoaderGUID.EMSessionBaseInfo.Language, j_EMLoaderGUID.EMModuleInfo.FunCode, xmlInfo);                    
                    // The refreshes come after the save so later requests read the new settings.
                    // If the save throws they are skipped; if a refresh throws, the save has
                    // already happened but the client gets the error message.
                    RefreshFormDispUIControlInEMCache(Application);
                    RefreshFormInputUIControl(Application);
                    RefreshSysBaseViewFindConfig(Application);
                    // A body of exactly "1" means success; on failure the response holds the
                    // exception message instead.
                    Response.Write("1");
                }
                catch (Exception ex)
                {
                    WriteLog(ex.ToString()); 
                    Response.Write(ex.Message);
                }
                break;
        }
    }
    /// <summary>
    /// 刷新录入控件缓存
    /// </summary>
    /// <param name="Application">HttpApplicationState</param>
    private void RefreshFormInputUIControl(System.Web.HttpApplicationState Application)
    {
        // The refresh goes through EMCDC, whose container ProcessRequest set to the same
        // application state.
        EMCDC.RefreshCache<MinoLix.EMData.FormInputUIControl>();
    }
    /// <summary>
    /// 刷新显示控件配置信息
    /// </summary>
    /// <param name="Application">HttpApplicationState</param>
    private void RefreshFormDispUIControlInEMCache(System.Web.HttpApplicationState Application)
    {
        EMCDC.RefreshCache<MinoLix.EMData.FormDispUIControl>();
    }
    /// <summary>
    /// 刷新系统通用视图配置信息
    /// </summary>
    /// <param name="Application">HttpApplicationState</param>
    private void RefreshSysBaseViewFindConfig(System.Web.HttpApplicationState Application)
    {
        EMCDC.RefreshCache<MinoLix.EMData.SysBaseViewFindConfig>();
    }

    public System.Data.DataSet GetDsForXml(string Xml)
    {
        return MinoLix.OperateDataSet.OperateDataSet.ToDataSet(Xml);
    }
}
