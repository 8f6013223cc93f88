/*
 * Accepts a posted request body of the form "kind;xml" and saves grid column caption settings for
 * the module found through the GUID in the query string. ProcessRequest binds an EMClientDataCache
 * to application state, reads the session language through EMLoaderGUID and localizes the save
 * messages with InitalTitle. It then inspects the XML to choose a main-grid, detail-grid or
 * detail-validator update. Each update calls GridColumnCaptionConfigSer and turns a false result
 * or a non-empty errMsg into an exception. Afterwards the affected application caches are
 * refreshed, and the localized success or failure text is written back as the whole response.
 */
using System;
using System.Linq;
using System.Web;
using MinoLix.Handler;
using MinoLix.Util.Xml;
using System.Web.SessionState;
using MinoLix.OperateGUID;
using System.Data;
using System.IO;
using NLog;
using System.Xml;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using EMDataCache;
using MinoLix.BL;

public class GridColumnCaptionConfigHandler : MinoLix.Handler.HandlerBaseClass
{
    
    

    private GridColumnCaptionConfigSer GCCCSER;

    public GridColumnCaptionConfigHandler()
    {
        GCCCSER = new GridColumnCaptionConfigSer();
    }
    public EntitySet<EMUILanguage> UILanguageEntity
    {
        get
        {
            return _uiLanguageEntitySet;
        }
        set
        {
            _uiLanguageEntitySet = value;
        }
    }

    public string Language
    {
        get
        {
            return _Language;
        }
        set
        {
            _Language = value;
        }
    }

    /// <summary>
    /// 记录异常信息
    /// </summary>  
    private void WriteLog(string ErrMsg)
    {
        NLog.Logger logger = LogManager.GetCurrentClassLogger();
        logger.Debug(ErrMsg);
    }
    
    /// <summary>
    /// Every Update method writes this field through its out argument. A non-empty value counts as
    /// failure even when the service returns true, and it becomes the message of the thrown
    /// exception.
    /// </summary>
    public string errMsg = "";

    private EMDataCache.EMClientDataCache EMCDC;

    private EntitySet<EMUILanguage> _uiLanguageEntitySet;
    private string _Language;
    public void GetEMLanguage(int iID, out string strCaption, out string strTitle)
    {
        if (UILanguageEntity != null)
        {
            EMLanguageManage emlm = new EMLanguageManage(Language, UILanguageEntity);
            emlm.getLanguage(iID, out strCaption, out strTitle);
        }
        else
        {
            // Both out values become empty here. So when InitalTitle runs without a cached
            // language set, SaveSuccess and SaveLose are overwritten with empty strings instead of
            // keeping their defaults.
            strTitle = "";
            strCaption = "";
        }
    }
    /// <summary>
    /// 国际化信息
    /// </summary>
    public void InitalTitle()
    {
        // The same field is passed as both out arguments, so it ends up holding whichever of
        // caption or title getLanguage assigns last.
        GetEMLanguage(211, out SaveSuccess, out SaveSuccess);
        GetEMLanguage(616, out SaveLose, out SaveLose);
    }

    public string SaveSuccess = "保存成功！";
    public string SaveLose = "保存失败！";
   
    protected void SetValue(HttpContext context)
    {
        base.SetValue(context);
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest req = context.Request;
        HttpResponse rsp = context.Response;
        HttpApplicationState App = context.Application;
        System.Web.Caching.Cache cache = context.Cache;


        // Binding to application state makes EMUILanguage below come from the cache shared by the
        // application.
        EMCDC = new EMDataCache.EMClientDataCache();
        EMCDC.DataCacheContainer = App;

        this.UILanguageEntity = EMCDC.EMUILanguage;         //语言的国际化
        EMLoaderGUID loaderGUIDNew = new EMLoaderGUID();
        // The Language and the module FunCode used later are read from this loader after LoadGUID
        // runs.
        loaderGUIDNew.GUID = req.QueryString["GUID"];
        loaderGUIDNew.LoadGUID();
        Language = loaderGUIDNew.EMSessionBaseInfo.Language;
        // This must come after Language is set, so the messages are looked up in the session's
        // language.
        this.InitalTitle();
        System.IO.StreamReader sr = new StreamReader(req.InputStream);
        string dataXml = sr.ReadToEnd();


        // A count of 2 cuts only at the first semicolon, so the XML part may itself contain
        // semicolons: "GridColumnCaption;<a>x;y</a>" gives "GridColumnCaption" and "<a>x;y</a>". A
        // kind that matches no case falls through the switch and leaves the response empty.
        string[] arrXml = dataXml.Split(new char[] { ';' }, 2);
        switch (arrXml[0])
        {
            case "GridColumnCaption":
                //如果在Grid里面则是GridColumnCaption
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver keeps LoadXml from fetching external DTDs or entities that the
                // posted XML refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(arrXml[1]);

                // Any EMMustFillMark element marks the data as detail-table validator settings;
                // without one, the data is handled as main-grid captions.
                XmlNodeList EMMustFillMarkList = xmlDoc.GetElementsByTagName("EMMustFillMark");
                try
                {
                    if (EMMustFillMarkList.Count > 0)
                    {
                        //子表的
                        UpdataDetailVindicatorGridColumnCaptionByDataXml(loaderGUIDNew.EMModuleInfo.FunCode, this.Language, arrXml[1]);
                    }
                    else
                    {
                        //主表的                        
                        UpdateMainGridViewCaptionByDataXml(loaderGUIDNew.EMModuleInfo.FunCode, this.Language, arrXml[1]);
                    }

                    // Both caches are reloaded after either update, so later requests see the new
                    // captions and lookup settings.
                    this.RefreshSysBaseViewFindConfig(App);
                    this.RefreshFormDetailGridUIControl(App);

                    rsp.Write(SaveSuccess);
                    
                }
                catch (Exception exp)
                {
                    // Only the exception message is logged, at Debug level; the client receives
                    // just the localized failure text.
                    rsp.Write(SaveLose);
                    WriteLog(exp.Message);
                }
                break;
            case "MainGridViewCaption":
                //主表列头配置
                System.Data.DataSet dsconfig = DSXmlConvertor.GetDSFromXml(arrXml[1]);
                try
                {
                    // Whether the first table has the 用作查找字段 (used-as-lookup-field) column decides
                    // between main and detail configuration. On this path only the lookup config
                    // cache is refreshed.
                    if (dsconfig.Tables[0].Columns.Contains("用作查找字段"))
                    {
                        UpdateMainGridViewCaptionByDataXml(loaderGUIDNew.EMModuleInfo.FunCode, this.Language, arrXml[1]);
                        this.RefreshSysBaseViewFindConfig(App);
                    }
                    else
                    {
                        //判断是否存在‘用作查找字段’列，如果存在则修改的是主表的配置，否则是子表的配置
                        UpdateDetailGridViewCaptionByDataXml(loaderGUIDNew.EMModuleInfo.FunCode, this.Language, arrXml[1]);
                        this.RefreshSysBaseViewFindConfig(App);
                    }
                    rsp.Write(SaveSuccess);
                }
                catch (Exception exp)
                {
                    rsp.Write(SaveLose);
                    WriteLog(exp.Message);
                }
                        
                break;
        }
    }
    /// <summary>
    /// 刷新系统查找配置
    /// </summary>
    /// <param name="Application"></param>
    private void RefreshSysBaseViewFindConfig(HttpApplicationState Application)
    {
        // A new cache object bound to the same application state is enough to reload the
        // SysBaseViewFindConfig entry held there.
        EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
        dataCache.DataCacheContainer = Application;
        dataCache.RefreshCache<SysBaseViewFindConfig>();
    }
    /// <summary>
    /// 刷新FormDetailGride控件
    /// </summary>
    /// <param name="Application"></param>
    private void RefreshFormDetailGridUIControl(HttpApplicationState Application)
    {
        EMDataCache.EMClientDataCache dataCache = new EMDataCache.EMClientDataCache();
        dataCache.DataCacheContainer = Application;
        dataCache.RefreshCache<FormDetailGridUIControl>();
    }
    /// <summary>
    /// 修改子表EntityGridView
    /// </summary>
    /// <param name="FuncCode"></param>
    /// <param name="Language"></param>
    /// <param name="ModifyDataXML"></param>
    public void UpdateDetailGridViewCaptionByDataXml(int FuncCode, string Language, string ModifyDataXML)        
    {        
        bool Success = GCCCSER.UpdateDetailGridViewCaptionByDataXml(FuncCode, Language, ModifyDataXML, out errMsg);
        // Failure is either a false return or a non-empty errMsg. Throwing lets the catch in
        // ProcessRequest write SaveLose and log the message.
        if ((Success == false) || String.IsNullOrEmpty(errMsg) == false)
        {
            throw new System.Exception(errMsg);
        }
    }
    /// <summary>
    /// 修改主表EntityGridView
    /// </summary>
    /// <param name="FuncCode"></param>
    /// <param name="Language"></param>
    /// <param name="ModifyDataXML"></param>
    public void UpdateMainGridViewCaptionByDataXml(int FuncCode, string Language, string ModifyDataXML)        
    {
        bool Success = GCCCSER.UpdateMainGridViewCaptionByDataXml(FuncCode, Language, ModifyDataXML, out errMsg);
        if ((Success == false) || String.IsNullOrEmpty(errMsg) == false)
        {
            throw new System.Exception(errMsg);
        }
    }
    /// <summary>
    /// 修改主表EntityGridView(已在后台修改cache数据)
    /// </summary>
    /// <param name="FuncCode"></param>
    /// <param name="FieldName"></param>
    /// <param name="UpDateLanguageFieldName"></param>
    /// <param name="FieldLanguageCaption"></param>
    /// <param name="AllowSearch"></param>
    /// <param name="SerialNumber"></param>
    private void UpdateMainGridViewCaption(int FuncCode, string FieldName, string UpDateLanguageFieldName, string FieldLanguageCaption,bool AllowSearch, int SerialNumber)
    {        
        bool Success = GCCCSER.UpdateMainGridViewCaption(FuncCode, FieldName, UpDateLanguageFieldName, FieldLanguageCaption,AllowSearch, SerialNumber, out errMsg);
        if ((Success == false) || String.IsNullOrEmpty(errMsg) == false)
        {
            throw new System.Exception(errMsg);
        }
    }
    /// <summary>
    /// 修改主从字段校验器是否必填
    /// </summary>
    /// <param name="FuncCode"></param>
    /// <param name="Language"></param>
    /// <param name="ModifyDataXML"></param>
    private void UpdataDetailVindicatorGridColumnCaptionByDataXml(int FuncCode, string Language, string ModifyDataXML)
    {
        // This follows the same throw-on-failure rule as the other update wrappers.
        bool Success = GCCCSER.UpdataDetailVindicatorGridColumnCaptionByDataXml(FuncCode, Language, ModifyDataXML, out errMsg);
        
        if ((Success == false) || String.IsNullOrEmpty(errMsg) == false)
        {
            throw new System.Exception(errMsg);
        }
    
    }
}
