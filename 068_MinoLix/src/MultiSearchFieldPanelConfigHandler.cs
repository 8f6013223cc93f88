/*
 * HTTP handler that saves a user's search-field panel configuration for one function.
 * ProcessRequest takes cached configuration sets from application state through EMClientDataCache.
 * It then resolves the session from the GUID query-string value with EMLoaderGUID to get the
 * language, user and function number. It reads the request body as the configuration text and
 * passes it to RemMultiSearchFieldPanelConfigOp. The response body is "1" on success or the
 * exception message on failure.
 */
using System;
using System.Web.SessionState;
using System.Collections.Generic;

using MinoLix.Handler;
using System.Web;
using DevExpress.Web.Data;

using MinoLix.Util.DS;
using System.Web.Util;
using System.Web.Configuration;
using parameter = MinoLix.DataBaseClient.EMParameter;
using parameterList = MinoLix.DataBaseClient.EMParameterList;

using String = System.String;
using NLog;
using MinoLix.Common;
using MinoLix.DataBaseClient;
using Mirono.DEO.Typed;
using MinoLix.EMData;
using MinoLix.OperateGUID;
using EMDataCache;




/// <summary>
///MultiSearchFieldPanelConfigHandler 的摘要说明
/// </summary>
public class MultiSearchFieldPanelConfigHandler : HandlerBaseClass
{
    #region 构造器
    public MultiSearchFieldPanelConfigHandler()
    {
        // Created once per handler instance and used by SaveSearchFieldList for every request this
        // instance handles.
        RMSFPC = new RemMultiSearchFieldPanelConfigOp();
    }
    #endregion
    #region 属性
    EMClientDataCache EMCDC;
    EntitySet<SysModuleList> _SysModuleListConfig;
    public EntitySet<SysModuleList> SysModuleListConfig
    {
        get
        {
            // Throws when the value is null, for example when read before ProcessRequest has
            // assigned it from the cache; UILanguageEntity, by contrast, may be null.
            if (_SysModuleListConfig == null)
            {
                throw new Exception("SysModuleList为空!");
            }
            else
            {
                return _SysModuleListConfig;
            }
        }
        set
        {
            _SysModuleListConfig = value;
        }
    }

    EntitySet<EMUILanguage> _uiLanguageEntitySet;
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
    EntitySet<SysBaseViewFindConfig> _SysBaseViewFindConfigSet;
    public EntitySet<SysBaseViewFindConfig> SysBaseViewFindConfigSet
    {
        get
        {
            if (_SysBaseViewFindConfigSet == null)
            {
                throw new Exception("SysBaseViewFindConfig为空!");
            }
            else
            {
                return _SysBaseViewFindConfigSet;
            }
        }
        set
        {
            _SysBaseViewFindConfigSet = value;
        }
    }
    string _Language;
    public string Language
    {
        get { return _Language; }
        set { _Language = value; }
    }
    #endregion

    #region 写日志
    private void WriteLog(string ErrMsg)
    {
        //实例化一个Logger
        Logger logger = LogManager.GetCurrentClassLogger();
        logger.Debug(ErrMsg);
    }
    #endregion
    #region 获取多语言解决方案
    #region 获取多语言解决方案-带refers  参数是数据库ID
    public void GetEMLanguage(int iID, out string strCaption, out string strTitle)
    {
        // Without language data both outputs are set to empty strings, since out parameters must
        // be assigned on every path.
        if (this.UILanguageEntity != null)
        {
            // Uses the Language set in ProcessRequest; a call before that passes null.
            EMLanguageManage EMLManage = new EMLanguageManage(Language, this.UILanguageEntity);
            EMLManage.getLanguage(iID, out   strCaption, out   strTitle);
        }
        else
        {
            strTitle = "";
            strCaption = "";
        }
    }
    #endregion
    #endregion
    //操作数据库
    RemMultiSearchFieldPanelConfigOp RMSFPC;
    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;

        HttpApplicationState Application = context.Application;
        System.Web.Caching.Cache cache = context.Cache;

        EMCDC = new EMClientDataCache();
        EMCDC.DataCacheContainer = Application;
        // These setters accept null; the null check happens only when SysModuleListConfig or
        // SysBaseViewFindConfigSet is later read.
        SysModuleListConfig = EMCDC.SysModuleList;
        this.UILanguageEntity = EMCDC.EMUILanguage;
        SysBaseViewFindConfigSet = EMCDC.SysBaseViewFindConfig;
        EMLoaderGUID _loaderGUID = new EMLoaderGUID();
        _loaderGUID.GUID = request.QueryString["GUID"];
        // LoadGUID must run before EMSessionBaseInfo and EMModuleInfo are read below.
        _loaderGUID.LoadGUID();
        Language = _loaderGUID.EMSessionBaseInfo.Language;
        //获取前台传递过来的配置数据
        System.IO.StreamReader sr = new System.IO.StreamReader(request.InputStream);
        // StreamReader decodes the body with its default UTF-8 encoding.
        string fieldListXml = sr.ReadToEnd();
        string userCode = _loaderGUID.EMSessionBaseInfo.CurrentUserID;
        int funID = _loaderGUID.EMModuleInfo.FunCode;//功能编号
        // Drops the body's final character before saving, so a five-character body is saved as its
        // first four; an empty body becomes "".
        fieldListXml = string.IsNullOrEmpty(fieldListXml) ? "" : fieldListXml.Remove(fieldListXml.Length - 1, 1);
        // Only the save and cache steps are inside the try; a failure while loading the session or
        // reading the body propagates out of ProcessRequest.
        try
        {
            //调用保存方法
            SaveSearchFieldList(fieldListXml, userCode, funID);

            EMClientDataCache EDC = new EMClientDataCache();
            EDC.DataCacheContainer = Application;

            // Success writes "1"; a failure writes the exception's message instead, so both
            // outcomes return normal response text.
            response.Write("1");
        }
        catch (Exception ex)
        {
            response.Write(ex.Message);
        }
    }
    /// <summary>
    /// 保存祥光列表
    /// </summary>
    private void SaveSearchFieldList(string strDataXml, string strUserCode, int FuncCode)
    {
        // Passes the text, user and function number on to RemMultiSearchFieldPanelConfigOp without
        // checking them.
        RMSFPC.SaveSearchFieldList( strDataXml,  strUserCode,  FuncCode);
         

    }
}
