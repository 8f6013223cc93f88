/*
 * Serves requests about a module's common phrases. The constructor resolves the session from the
 * GUID query parameter into module and user information. Load reads an XML body whose ExecMode
 * selects reading, editing, adding, deleting or rebuilding the phrase grid. Every operation goes
 * through a ComUseSentence_Ser instance created at the start of Load, so the private helpers work
 * only after Load has begun. The helpers turn the service's false-plus-message results into
 * exceptions, which the Load branches catch and answer with a short status text; the grid branch
 * has no catch.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using MinoLix.EMSession;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;
using DevExpress.Utils;
using MinoLix.EMData;
using MinoLix.Util.Xml;
using Mirono.DEO.Typed;
using System.Web.Caching;
using NLog;

/// <summary>
/// 常用语的Handler
/// </summary>
public class CiteCommonLanguageHandlerBiz
{
    #region 构造器

    /// <summary>
    /// 构造器
    /// </summary>
    public CiteCommonLanguageHandlerBiz(HttpContext _context)
    {
        context = _context;
        Cache = context.Cache;
        Request = context.Request;
        Response = context.Response;
        Application = context.Application;
        // UI language entries come from the application-level data cache, which is shared across
        // requests.
        EMDataCache.EMClientDataCache eccCache = new EMDataCache.EMClientDataCache();
        eccCache.DataCacheContainer = Application;
        this.UILanguageEntity = eccCache.EMUILanguage;

        GUID = Request.QueryString["GUID"];
        doc = new XmlDocument();
        // If the session string for this GUID is empty or not XML, LoadXml throws XmlException and
        // no instance is built.
        doc.LoadXml(GetSessionXml(GUID));
        EMModuleInfo = new ModuleInfo(doc);
        EMSessionBaseInfo = new EMSessionBaseInfo(doc);
        // UserID is read from the session info built just above, so it must be assigned last.
        UserID = EMSessionBaseInfo.CurrentUserID;
    }
    #endregion

    #region 私有的成员属性
    /// <summary>
    /// HttpContext
    /// </summary>
    private HttpContext context;
    //Application应用程序状态管理对象
    private HttpApplicationState Application;
    //响应客户端请求的返回信息
    private HttpResponse Response;
    //请求客户端请求的数据信息
    private HttpRequest Request;
    //缓存对象
    private Cache Cache;
    //GUID字串
    private string GUID;
    //当前操作人员的ID
    private string UserID;
    //EMSessionBaseInfo
    private EMSessionBaseInfo emsessionbaseinfo;
    //ModuleInfo
    private ModuleInfo emModuelInfo;
    //Entity
    private EntitySet<EMUILanguage> _uiLanguageEntitySet;
    //XmlDocument
    private System.Xml.XmlDocument doc;
    //ComUseSentence_Ser
    private ComUseSentence_Ser comUseSentenceWarp;
    #endregion

    #region 公共的属性声明

    /// <summary>
    /// EMSessionBaseInfo
    /// </summary>
    public EMSessionBaseInfo EMSessionBaseInfo
    {
        get { return emsessionbaseinfo; }
        set { emsessionbaseinfo = value; }
    }
    /// <summary>
    /// ModuleInfo
    /// </summary>
    public ModuleInfo EMModuleInfo
    {
        get { return emModuelInfo; }
        set { emModuelInfo = value; }
    }
    /// <summary>
    /// Entity
    /// </summary>
    public EntitySet<EMUILanguage> UILanguageEntity
    {
        get { return _uiLanguageEntitySet; }
        set { _uiLanguageEntitySet = value; }
    }
    #endregion

    #region 会话信息
    /// <summary>
    /// 通过Guid取得Session字串
    /// </summary>
    /// <param name="guid"></param>
    /// <returns></returns>
    private string GetSessionXml(string guid)
    {
        string strLoginInfoXml = "";
        string EMHolidays = "";
        MinoLix.EMGeneral.EMGeneralSer GenSer = new MinoLix.EMGeneral.EMGeneralSer();
        // Only the login info XML is returned; the holidays value from ReadEMSessionXML is
        // discarded.
        GenSer.ReadEMSessionXML(guid, out EMHolidays, out strLoginInfoXml);
        return strLoginInfoXml;
    }
    #endregion

    /// <summary>
    /// Load
    /// </summary>
    public void Load()
    {
        // Created here rather than in the constructor, so every helper below depends on Load
        // having started first.
        comUseSentenceWarp = new ComUseSentence_Ser();
        string ls_query = Request.QueryString.ToString();
        System.IO.StreamReader inputStream = new StreamReader(Request.InputStream);
        String message = inputStream.ReadToEnd(); //message是发的数据，data
        // The user ID and function code come from the session, not from the request body.
        string _UserID = UserID;
        int _EMGNID = EMModuleInfo.FunCode;
        // This local document holds the request body and hides the doc field that holds the
        // session XML.
        XmlDocument doc = MinoLix.Util.Xml.XmlOperator.Load(message);
        switch (MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "ExecMode"))
        {
            case "GetRowData":
                try
                {
                    string strEMGuid = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "KeyFieldVal");
                    // Takes the first row of the first table; when the lookup returns no rows the
                    // indexer throws, and the catch replies with "error" followed by the exception
                    // text.
                    DataRow dr = GetSpecifyData(strEMGuid).Tables[0].Rows[0];
                    if (dr == null)
                    {
                        Response.Write("");
                    }
                    else
                    {
                        // Replies with only the EMRemark column of that row.
                        Response.Write(dr["EMRemark"].ToString());
                    }
                }
                catch (Exception ex)
                {
                    NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
                    logger.Debug(ex);
                    Response.Write("error" + ex.ToString());
                }
                break;
            case "EditRowData":
                try
                {
                    string strEMGuid = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "KeyFieldVal");
                    // Replies with the whole DataSet serialized by GetXml, or with an empty body
                    // when the first table has no rows.
                    DataSet ds = GetSpecifyData(strEMGuid);
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        Response.Write("");
                    }
                    else
                    {
                        Response.Write(ds.GetXml());
                    }
                }
                catch (Exception ex)
                {
                    NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
                    logger.Debug(ex);
                    Response.Write("error" + ex.ToString());
                }
                break;
            case "Delete":
                try
                {
                    string EMGuid = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "KeyFieldVal");
                    // DeleteCommonLanguage returns 1 or throws, so a service failure reaches the
                    // catch and gives the same failure text as a zero result would.
                    int i = DeleteCommonLanguage(EMGuid);
                    if (i > 0)
                    {
                        Response.Write("删除成功！");
                    }
                    else
                    {
                        Response.Write("删除失败！");
                    }
                }
                catch (Exception ex)
                {
                    Response.Write("删除失败！");
                    NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
                    logger.Debug(ex.ToString());
                }
                break;
            case "AddSave":
                //添加记录
                try
                {
                    string EMBZ = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "say");
                    string Remark = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "Remark");
                    // Any IsPublic value other than the exact text "false", including "False" or
                    // an empty value, counts as public.
                    bool IsPublic = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "IsPublic") == "false" ? false : true;
                    string sponsor = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "SponsorField");

                    // SaveCommonLanguage has no return value and signals failure only by throwing,
                    // so reaching the next line means the save succeeded.
                    SaveCommonLanguage(_EMGNID, _UserID, IsPublic, sponsor, EMBZ, Remark);

                    Response.Write("保存成功!");
                }
                catch (Exception ex)
                {
                    Response.Write("保存失败!");
                    NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
                    logger.Debug(ex.ToString());
                }
                break;
            case "EditSave":
                try
                {
                    string EMBZ = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "say");
                    string Remark = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "Remark");
                    bool IsPublic = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "IsPublic") == "false" ? false : true;
                    string sponsor = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "SponsorField");
                    string EMGuid = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "KeyFieldVal");

                    // UpdateCommonLanguage yields 1 on success and throws otherwise, so the else
                    // branch below is reached only through the catch path's text.
                    int i = UpdateCommonLanguage(IsPublic, sponsor, EMBZ, Remark, EMGuid);

                    if (i > 0)
                    {
                        Response.Write("保存成功!");
                    }
                    else
                    {
                        Response.Write("保存失败!");
                    }
                }
                catch (Exception ex)
                {
                    Response.Write("保存失败!");
                    NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
                    logger.Debug(ex.ToString());
                }
                break;
            case "GetCommonLanguageEMGridData":
                //重新生成列表页面
                //获取funcode
                int funCode = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "funCode"));
                string strSponsor = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "SponsorFieldName");
                int height = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "height"));
                string strBZDescription = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "strDescription");
                string strRemarkDescription = MinoLix.Util.Xml.XmlOperator.GetInnerText(doc, "strRemark");
                // Phrases are fetched with the session's function code and user, plus the sponsor
                // field name from the request.
                DataSet dsNew = GetCommonLanguage(_EMGNID, _UserID, strSponsor);
                // Columns 1 and 2 take their captions from the request, so the returned table
                // needs at least three columns or this indexer throws.
                dsNew.Tables[0].Columns[1].Caption = strBZDescription;
                dsNew.Tables[0].Columns[2].Caption = strRemarkDescription;
                CiteCommonLanguageEMGridOp creCommonLanguageGrid = new CiteCommonLanguageEMGridOp();
                // The grid is keyed on EMGuid and given a height 5 more than the requested one;
                // its content HTML is the whole reply.
                MilaVan.EMGrid citeGrid = creCommonLanguageGrid.GetEMGridIns(null, dsNew, "EMGuid", height+5, 745);
                Response.Write(citeGrid.GetContentTableHtml());
                break;
        }
    }

    #region 组装数据库业务逻辑语辞
    /// <summary>
    /// 获取常用语
    /// </summary>
    /// <param name="EMGNID"></param>
    /// <param name="EMUserID"></param>
    /// <param name="EMSponsor"></param>
    /// <returns></returns>
    private DataSet GetCommonLanguage(int EMGNID, string EMUserID, string EMSponsor)
    {
        DataSet sentenceDs = new DataSet();
        string dsXML = "";
        string strErrMsg = "";
        // A true result parses the returned XML into a DataSet; a false result throws an exception
        // carrying the service's error message.
        if (comUseSentenceWarp.GetCurrentUserSentence(EMGNID, EMUserID, EMSponsor, out dsXML, out strErrMsg))
        {
            sentenceDs = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsXML);
            return sentenceDs;
        }
        else
        {
            throw new Exception(strErrMsg);
        }
    }
    /// <summary>
    /// 更新常用语,成功返回1
    /// </summary>
    /// <param name="EMIsPublic"></param>
    /// <param name="EMSponsor"></param>
    /// <param name="EMBZ"></param>
    /// <param name="EMRemark"></param>
    /// <param name="EMGuid"></param>
    private int UpdateCommonLanguage(bool EMIsPublic, string EMSponsor, string EMBZ, string EMRemark, string EMGuid)
    {
        string strErrMsg = "";
        int i = 0;
        // Maps the service result to 1 on success; no path returns 0, because failure throws.
        if (comUseSentenceWarp.Update(EMGuid, EMIsPublic, EMSponsor, EMRemark, EMBZ, out strErrMsg))
        {
            i = 1;
        }
        else
        {
            throw new Exception(strErrMsg);
        }
        return i;
    }
    /// <summary>
    /// 保存常用语
    /// </summary>
    /// <param name="EMGNID"></param>
    /// <param name="EMUserID"></param>
    /// <param name="EMIsPublic"></param>
    /// <param name="EMSponsor"></param>
    /// <param name="EMBZ"></param>
    /// <param name="EMRemark"></param>
    private void SaveCommonLanguage(int EMGNID, string EMUserID, bool EMIsPublic, string EMSponsor, string EMBZ, string EMRemark)
    {
        string strErrMsg = "";
        // Insert receives the function code as a string; a false result becomes an exception with
        // the service message.
        if (!comUseSentenceWarp.Insert(EMGNID.ToString(), EMUserID, EMIsPublic, EMSponsor, EMBZ, EMRemark, out strErrMsg))
        {
            throw new Exception(strErrMsg);
        }
    }

    /// <summary>
    /// 删除常用语
    /// </summary>
    /// <param name="EMGuid"></param>
    /// <returns></returns>
    private int DeleteCommonLanguage(string EMGuid)
    {
        string strErrMsg = "";
        int i = 0;
        // Same mapping as the update: 1 on success, an exception with the service message on
        // failure.
        if (comUseSentenceWarp.Delete(EMGuid, out strErrMsg))
        {
            i = 1;
        }
        else
        {
            throw new Exception(strErrMsg);
        }
        return i;
    }
    /// <summary>
    /// 获取指定数据
    /// </summary>
    /// <param name="EMGuid"></param>
    /// <returns></returns>
    private DataSet GetSpecifyData(string EMGuid)
    {
        DataSet sentenceDS = null;
        string dsXML = "";
        string strErrMsg = "";
        // Same pattern as GetCommonLanguage: parse the XML on success, throw the service message
        // on failure.
        if (comUseSentenceWarp.Load(EMGuid, out dsXML, out strErrMsg))
        {
            sentenceDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsXML);
            return sentenceDS;
        }
        else
        {
            throw new Exception(strErrMsg);
        }
    }
    #endregion

}
