/*
 * Serves one HTTP request whose XML body names an ExecMode, then either rebuilds or saves the
 * current user's per-column calculation settings for a function code. ProcessRequest first fills
 * SysModuleListConfig and UILanguageEntity from the application-state cache, then loads the
 * session from the GUID to get Language and the user ID. Only after that does InitalTitle run,
 * because GetEMLanguage reads all three. In CreateGridCount the user's old rows are deleted, one
 * row per column of the module's data view is saved, and the grid markup is written.
 * SaveGridCalculateConfig fills the stored rows from the XML, deletes the old rows and writes them
 * back through the DAL.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Caching;
using System.Xml;
using MinoLix.Util;
using MinoLix.Util.Xml;
using MinoLix.EMData;
using MinoLix.Handler;
using Mirono.DEO.Typed;


public class GridCalculateConfigHandler : HandlerBaseClass
{
    /// <summary>
    /// Created once in the constructor; schema reads, row saves and the current-config read all go
    /// through this instance, while deletes and the final Update use the DAL directly.
    /// </summary>
    private RemGridCalculateConfigServiceOp RCCSO;
    private EMDataCache.EMClientDataCache EMCDC;
    /// <summary>
    /// Backing field; the public getter throws while this is null, so reading SysModuleListConfig
    /// before ProcessRequest assigns it fails.
    /// </summary>
    private EntitySet<SysModuleList> _SysModuleListConfig;
    /// <summary>
    /// 界面语言类型实体集
    /// </summary>
    private EntitySet<EMUILanguage> _uiLanguageEntitySet;
    /// <summary>
    /// 当前界面语言
    /// </summary>
    private string _Language;
    /// <summary>
    /// 保存成功
    /// </summary>
    public string SaveSuccess;
    /// <summary>
    /// 保存失败！
    /// </summary>
    public string SaveUnSuccess;

    public GridCalculateConfigHandler()
    {
        // Placeholder texts: InitalTitle overwrites both, and with no language entity set they
        // become empty strings.
        SaveSuccess = "保存成功！";
        SaveUnSuccess = "保存失败！";
        RCCSO = new RemGridCalculateConfigServiceOp();
    }

    public EntitySet<SysModuleList> SysModuleListConfig
    {
        get
        {
            // A missing module list is reported here on read rather than when it is assigned.
            if (_SysModuleListConfig == null)
            {
                throw new Exception("SysModuleList为空!");
            }
            return _SysModuleListConfig;
        }
        set
        {
            _SysModuleListConfig = value;
        }
    }
    /// <summary>
    /// 界面语言配置
    /// </summary>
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
    /// <summary>
    /// 系统界面语言
    /// </summary>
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
    /// 写日志的方法
    /// </summary>
    /// <param name="ErrMsg">日志内容</param>
    private void WriteLog(string ErrMsg)
    {
        // Logs at Debug level, so whether anything is written depends on the NLog configuration.
        NLog.LogManager.GetCurrentClassLogger().Debug(ErrMsg);
    }

    /// <summary>
    /// 获取多语言
    /// </summary>
    public void GetEMLanguage(int iID, out string strCaption, out string strTitle)
    {
        // Both out parameters must be assigned on every path, so without a language set they are
        // set to empty strings.
        if (UILanguageEntity != null)
        {
            // A new manager is built on each call from the current Language, so Language must be
            // set before this runs.
            EMLanguageManage lm = new EMLanguageManage(Language, UILanguageEntity);
            lm.getLanguage(iID, out strCaption, out strTitle);
        }
        else
        {
            strTitle = "";
            strCaption = "";
        }
    }
    /// <summary>
    /// 更改标题内容
    /// </summary>
    public void InitalTitle()
    {
        // The caption and title outputs are both written into the same field.
        GetEMLanguage(211, out SaveSuccess, out SaveSuccess);
        GetEMLanguage(616, out SaveUnSuccess, out SaveUnSuccess);
    }

    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest req = context.Request;
        HttpResponse resp = context.Response;
        HttpApplicationState app = context.Application;
        Cache cach = context.Cache;
        // A new cache wrapper is made each request, but its container is the shared application
        // state, so the module list and language data come from there.
        EMCDC = new EMDataCache.EMClientDataCache();
        EMCDC.DataCacheContainer = app;
        SysModuleListConfig = EMCDC.SysModuleList;
        UILanguageEntity = EMCDC.EMUILanguage;

        //GUID初始化
        MinoLix.OperateGUID.EMLoaderGUID emlg = new MinoLix.OperateGUID.EMLoaderGUID();
        // The query-string GUID selects the session, which supplies both Language and
        // CurrentUserID for the rest of the request.
        emlg.GUID = req.QueryString["GUID"];
        emlg.LoadGUID();
        Language = emlg.EMSessionBaseInfo.Language;//获取当前界面语言
        InitalTitle();

        // The whole body is read as text and parsed; an ExecMode matching neither case writes
        // nothing to the response.
        string strtmp = new StreamReader(req.InputStream).ReadToEnd();
        XmlDocument Inxml = XmlOperator.Load(strtmp);
        switch (XmlOperator.GetInnerText(Inxml, "ExecMode"))
        {
            case "CreateGridCount":
                // int.Parse throws on a missing or non-numeric FunCode, and this branch has no
                // catch.
                int iFunCode = int.Parse(XmlOperator.GetInnerXml(Inxml, "FunCode"));
                //先删除旧的
                DeleteSysFreeGridConfig(iFunCode, emlg.EMSessionBaseInfo.CurrentUserID);
                // The old rows are deleted first, so an unknown function code still clears the
                // user's rows and saves none; the grid is still built and written.
                SysModuleList smlb = SysModuleListConfig.FindFirst("FunctionID", iFunCode);
                if (smlb != null)
                {
                    DataSet dsSchema = GetTableSchema(smlb.DataViewName);
                    foreach (DataColumn dc in dsSchema.Tables[0].Columns)
                    {
                        // Every column of the first schema table gets a row with the fixed flag
                        // "不用".
                        SaveSysFreeGridConfig(dc.ColumnName, "不用", iFunCode, emlg.EMSessionBaseInfo.CurrentUserID);
                    }
                }
                GridCalculateConfig gcc = new GridCalculateConfig();
                gcc.UILanguageEntity = UILanguageEntity;
                gcc.SysModuleListConfig = EMCDC.SysModuleList;
                gcc.SysBaseViewFindConfigSet = EMCDC.SysBaseViewFindConfig;
                gcc.Language = emlg.EMSessionBaseInfo.Language;//获取当前界面语言
                // The grid is built after the rows are saved, so it reflects the freshly created
                // rows.
                resp.Write(gcc.ToGridCalculate(iFunCode, emlg.EMSessionBaseInfo.CurrentUserID));
                break;
            case "SaveGridCalculateConfig":
                // 保存Grid计算方式
                try
                {
                    // The function code here comes from the session's module info, not from the
                    // request XML.
                    DataSet ds = SysFreeGridConfig(emlg.EMModuleInfo.FunCode, emlg.EMSessionBaseInfo.CurrentUserID);
                    int i = 0;
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each row's 运算类型 is read from the XML element named by that row's 字段名称
                        // value; i tracks the same row index as the foreach.
                        string strMode = XmlOperator.GetInnerXml(Inxml, dr["字段名称"].ToString());
                        ds.Tables[0].Rows[i]["运算类型"] = strMode;
                        ds.Tables[0].Rows[i]["字段名称"] = dr["字段名称"].ToString();
                        ds.Tables[0].Rows[i]["GNID"] = emlg.EMModuleInfo.FunCode;
                        ds.Tables[0].Rows[i]["责任人"] = emlg.EMSessionBaseInfo.CurrentUserID;
                        i++;
                    }
                    //先删除旧的
                    DeleteSysFreeGridConfig(emlg.EMModuleInfo.FunCode, emlg.EMSessionBaseInfo.CurrentUserID);
                    //保存
                    bool save = new MinoLix.DA.SysFreeGridConfig.GridCalculateConfigDAL().Update(ds.Tables[0]);
                    // The literal texts are written here, not the localized SaveSuccess or
                    // SaveUnSuccess fields.
                    if (save == true)
                        resp.Write("保存成功！");
                    else
                        resp.Write("保存失败！");
                }
                catch (Exception e)
                {
                    // Any exception from reading, deleting or updating is logged at Debug level,
                    // and the client only sees the failure text.
                    NLog.LogManager.GetCurrentClassLogger().Debug(e.ToString());
                    resp.Write("保存失败！");
                }
                break;
        }
    }

    /// <summary>
    /// 分布式保存功能列
    /// </summary>
    private void UpdateSysFreeGridConfig(string FieldName, string SavedFieldName, int FuncCode, string UserId)
    {
       
        RCCSO.UpdateSysFreeGridConfig(FieldName,SavedFieldName,FuncCode,UserId);
    }

    private DataSet SysFreeGridConfig(int FuncCode, string UserId)
    {
        return RCCSO.SysFreeGridConfig(FuncCode,UserId);
    }

    private void DeleteSysFreeGridConfig(int iFunCode, string UserId)
    {
        string sErrMsg = "";
        bool bln = new MinoLix.DA.SysFreeGridConfig.GridCalculateConfigDAL().DeleteSysFreeGridConfig(iFunCode, UserId, out sErrMsg);
        // The method throws only when the delete fails and returns a message; a failure with an
        // empty message is ignored.
        if (!bln && !string.IsNullOrEmpty(sErrMsg))
            throw new Exception(sErrMsg);

    }

    private void SaveSysFreeGridConfig(string ColumnName, string IsUse, int iFunCode, string UserId)
    {
        RCCSO.SaveSysFreeGridConfig(ColumnName,IsUse,iFunCode,UserId);
        
    }

    /// <summary>
    /// 获取表结构
    /// </summary>
    private DataSet GetTableSchema(string DataViewName)
    {
        return RCCSO.GetTableSchema(DataViewName);
    }

}
