/*
 * Saves a user's choice of visible grid columns, sent as a semicolon-separated request body. The
 * GUID in the query string is loaded to find the function code and the current user, and the first
 * body part picks the mode. Each mode reads the currently stored setting to decide between a first
 * save and an update through RemGridColumnVisibilityConfigServiceOp. The detail-aware mode also
 * appends the table's key field when the client left it out. The response is "true" on success or
 * the exception text on failure.
 */
using System;
using System.Web;
using System.Xml.XPath;
using System.IO;
using System.Web.Configuration;
using System.Web.SessionState;
using NLog;
using MinoLix.Handler;
using MinoLix.OperateGUID;

/// <summary>
/// 列表设置显示列
/// </summary>
public class GridColumnVisibilityConfigHandler : MinoLix.Handler.HandlerBaseClass
{
    #region 私有属性
    private RemGridColumnVisibilityConfigServiceOp RGVCSO;
    /// <summary>
    /// Wraps application state so detail-table configuration is read from the cached copy. It is
    /// replaced on every request.
    /// </summary>
    private EMDataCache.EMClientDataCache EMCDC;
    /// <summary>
    /// ajax返回值
    /// </summary>
    private string returnValue;
    #endregion
    #region 构造函数
    public GridColumnVisibilityConfigHandler()
    {
        RGVCSO = new RemGridColumnVisibilityConfigServiceOp();
    }
    #endregion

    /// <summary>
    /// 记录日志
    /// </summary>
    /// <param name="ErrMsg">错误信息</param>
    private void WriteLog(string ErrMsg)
    {
        Logger logger = LogManager.GetCurrentClassLogger();
        logger.Debug(ErrMsg);
    }


    public override void ProcessRequest(HttpContext context)
    {
        HttpRequest request = context.Request;
        HttpResponse response = context.Response;

        HttpApplicationState Application = context.Application;

        //以下代码是通过GUID获取功能代码
        EMCDC = new EMDataCache.EMClientDataCache();
        EMCDC.DataCacheContainer = Application;

        StreamReader sr = new StreamReader(request.InputStream);
        // Expected bodies are "MainGridColumnVisible;A,B" or "GridColumnVisible;A,B;2". The second
        // part is a comma list of column names, and the third is 1 for the main grid or 2 for a
        // detail grid.
        string OperatorMode = sr.ReadToEnd();
        sr.Close();

        //操作方式, 先分离出方式，注意格式
        string[] ModeStr = OperatorMode.Split(';');

        EMLoaderGUID guid = new EMLoaderGUID();
        //调入GUID
        guid.GUID = request.QueryString["GUID"];
        //加载GUID
        guid.LoadGUID();//从后台服务器的数据中取出GUID对应的XML数据，赋值给EM系统中高度集成的类
        // 得到功能代码和当前用户
        int FunCode = guid.EMModuleInfo.FunCode;
        // FunCode and UserId come from the data stored for the GUID, not from the request body.
        string UserId = guid.EMSessionBaseInfo.CurrentUserID;


        // An unrecognised mode matches neither case, so returnValue is not assigned here and the
        // response carries whatever the field already holds.
        switch (ModeStr[0])
        {
            case "MainGridColumnVisible"://主表列表设置显示列
                try
                {
                    // A body without a second part makes this index throw, and the catch below
                    // turns that into the response text.
                    string mainVisibleFields = ModeStr[1];
                    //先获取当前的显示列设置，有则进行更新操作，无则进行添加操作
                    string currentMainVisible = GetCurrentMainVisibleField(FunCode, UserId);
                    // An empty string or "*" counts as no stored setting, so the choice is
                    // inserted. Any other value is overwritten by an update.
                    if (currentMainVisible == string.Empty || currentMainVisible == "*")
                    {//保存
                        SaveMainVisibleField(FunCode, mainVisibleFields, UserId);
                    }
                    else
                    {
                        UpdateMainVisibleField(FunCode, UserId, mainVisibleFields);
                    }
                    returnValue = "true";
                }
                catch (Exception ex)
                {
                    // The whole exception text, including type and stack trace, becomes the
                    // response instead of "true".
                    returnValue = ex.ToString();
                }
                break;
            case "GridColumnVisible":
                try
                {
                    string allVisibleFields = ModeStr[1];
                    //确保可见列中包含主键字段
                    string[] allVisibleField = allVisibleFields.Split(',');
                    bool isContains = false;
                    // The key field is looked up as a detail table even when the third part names
                    // the main grid. If no detail row is found, the list is saved exactly as sent.
                    MinoLix.EMData.EMSysModuleDetailConfig EMSMD = EMCDC.EMSysModuleDetailConfig.FindFirst("DetailTableGNID", FunCode);
                    if (EMSMD != null)
                    {
                        string KeyFieldName = EMSMD.DetailTableKeyFieldName;
                        foreach (string s in allVisibleField)
                        {
                            if (s == KeyFieldName)
                            {
                                isContains = true;
                                break;
                            }
                        }
                        // Example: fields "A,B" with key "ID" become "A,B,ID". An empty field
                        // splits to one empty entry, matches nothing, and becomes just "ID". A
                        // list that already holds "ID" is left unchanged.
                        if (!isContains)
                        {
                            if (string.IsNullOrEmpty(allVisibleFields))
                            {
                                allVisibleFields = KeyFieldName;
                            }
                            else
                            {
                                allVisibleFields = allVisibleFields + ',' + KeyFieldName;
                            }
                        }
                    }
                    //先获取当前的显示列设置，有则进行更新操作，无则进行添加操作
                    string currentVisible = ModeStr[2] == "2" ? GetCurrentDetailVisibleField(FunCode, UserId, Convert.ToInt32(ModeStr[2])) : GetCurrentMainVisibleField(FunCode, UserId);
                    if (currentVisible == string.Empty || currentVisible == "*")
                    {//保存
                        // Only "1" and "2" write anything. Any other third part still reads the
                        // main setting but saves nothing, and still answers "true".
                        if (ModeStr[2] == "2")
                        {
                            SaveDetailVisibleField(FunCode, allVisibleFields, UserId, Convert.ToInt32(ModeStr[2]));
                        }
                        if (ModeStr[2] == "1")
                        {
                            SaveMainVisibleField(FunCode, allVisibleFields, UserId);
                        }
                    }
                    else
                    {
                        if (ModeStr[2] == "2")
                        {
                            UpdateDetailVisibleField(FunCode, UserId, allVisibleFields, Convert.ToInt32(ModeStr[2]));
                        }
                        if (ModeStr[2] == "1")
                        {
                            UpdateMainVisibleField(FunCode, UserId, allVisibleFields);
                        }
                    }
                    returnValue = "true";
                }
                catch (Exception ex)
                {
                    returnValue = ex.ToString();
                }
                break;
        }
        response.Write(returnValue);
    }


    /// <summary>
    /// 更新明细可见列
    /// </summary>
    /// <param name="FunCode">明细功能代码</param>
    /// <param name="UserId">用户编号</param>
    /// <param name="visiblefields">可见列</param>
    /// <param name="ipage">明细功能页码</param>
    private void UpdateDetailVisibleField(int FunCode, string UserId, string visiblefields, int ipage)
    {
        // Detail settings are keyed by function code, user and page, and this handler only ever
        // passes page 2.
        RGVCSO.UpdateDetailVisibleField(FunCode, UserId, visiblefields, ipage);
    }


    /// <summary>
    /// 获取当前明细用户设置的可见列
    /// </summary>
    /// <param name="FunCode">明细功能代码</param>
    /// <param name="UserId">用户编号</param>
    /// <param name="iPage">明细功能代码的页码</param>
    /// <returns></returns>
    private string GetCurrentDetailVisibleField(int FunCode, string UserId, int iPage)
    {
        return RGVCSO.GetCurrentDetailVisibleField(FunCode, UserId, iPage);
    }

    /// <summary>
    /// 保存明细可见列
    /// </summary>
    /// <param name="funcode">明细功能代码</param>
    /// <param name="visiblefield">可见列</param>
    /// <param name="userid">用户编号</param>
    /// <param name="ipage">明细功能代码的页码</param>
    private void SaveDetailVisibleField(int funcode, string visiblefield, string userid, int ipage)
    {
        RGVCSO.SaveDetailVisibleField(funcode, visiblefield, userid, ipage);
    }


    /// <summary>
    /// 修改数据库中主表用户设置的可见列信息
    /// </summary>
    /// <param name="FuncCode">主表的功能代码</param>
    /// <param name="UserId">用户编号</param>
    /// <param name="visiblefield">可见列</param>
    private void UpdateMainVisibleField(int FuncCode, string UserId, string visiblefield)
    {
        RGVCSO.UpdateMainVisibleField(FuncCode, UserId, visiblefield);
    }

    /// <summary>
    /// 保存主表用户设置可见列到数据库中
    /// </summary>
    /// <param name="funccode">功能代码</param>
    /// <param name="visiblefield">可见列</param>
    /// <param name="userid">用户编号</param>
    private void SaveMainVisibleField(int funccode, string visiblefield, string userid)
    {
        RGVCSO.SaveMainVisibleField(funccode, visiblefield, userid);
    }

    /// <summary>
    /// 获取当前主表用户设置的可见列
    /// </summary>
    /// <param name="FunCode">主表功能代码</param>
    /// <param name="UserId">用户编号</param>
    /// <returns>主表用户设置的可见列</returns>
    private string GetCurrentMainVisibleField(int FunCode, string UserId)
    {
        // Its result drives the save-or-update choice in both modes, because the handler treats an
        // empty or "*" result as nothing stored.
        return RGVCSO.GetCurrentMainVisibleField(FunCode, UserId);
    }
}
