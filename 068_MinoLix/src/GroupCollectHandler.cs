/*
 * Serves the group-summary screen: each request is matched to a user session by the GUID query
 * value, and the SchemeVindMode query value picks the action. Session XML is loaded first to fill
 * the module and base session info and UserID, which every later helper needs for language,
 * function code and view name. Scheme add, edit, delete and lookup go through
 * GroupSchemeVindHelper, while group conditions go through GroupConditionVindicator instances
 * keyed per function and user. Failures inside the dispatch are sent back as plain message text
 * rather than as an error status.
 */
using System;
using System.Data;
using System.Web;
using System.Xml;
using System.IO;
using System.Xml.Serialization;
using MinoLix.EMSession;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MilaVan;
using MinoLix.Handler;
using RalroRia.Webs.EntityClass;

public class GroupCollectHandler : HandlerBaseClass
{

    /// <summary>
    /// Both session fields are filled at the start of ProcessRequest and read by the helper
    /// constructors and scheme methods after it.
    /// </summary>
    private MinoLix.EMSession.EMSessionBaseInfo emsessionbaseinfo;
    private MinoLix.EMSession.ModuleInfo emModuelInfo;
    /// <summary>
    /// 数据供应中心
    /// </summary>
    AccessROServer aros;


    /// <summary>
    /// 方案的辅助类
    /// </summary>
    GroupSchemeVindHelper groupSchemeVindHelper;

    /// <summary>
    /// 分组汇总条件维护类
    /// </summary>
    GroupConditionVindicator groupVindicator;

    /// <summary>
    /// 获取用户ID
    /// </summary>
    public string UserID = "";

    /// <summary>
    /// Session基础信息
    /// </summary>
    public MinoLix.EMSession.EMSessionBaseInfo EMSessionBaseInfo
    {
        get { return emsessionbaseinfo; }
        set { emsessionbaseinfo = value; }
    }
    /// <summary>
    /// session 模块信息
    /// </summary>
    public MinoLix.EMSession.ModuleInfo EMModuleInfo
    {
        get { return emModuelInfo; }
        set { emModuelInfo = value; }
    }

    public override void ProcessRequest(HttpContext context)
    {
        //判断session
        string guid = context.Request.QueryString["GUID"];
        XmlDocument doc = new XmlDocument();
        // An empty or malformed session string makes LoadXml throw here, before the try block, so
        // that error is not written back as a message.
        doc.LoadXml(GetSessionXml(guid));
        this.EMModuleInfo = new MinoLix.EMSession.ModuleInfo(doc);
        this.EMSessionBaseInfo = new MinoLix.EMSession.EMSessionBaseInfo(doc);
        UserID=EMSessionBaseInfo.CurrentUserID;

        aros = new AccessROServer();
        // Runs before the helpers are built, so the VALID table data held in application state and
        // cache is prepared for them.
        ValidStoreOp validStoreOp = new ValidStoreOp(context.Application, context.Cache); //将VALID表管理的程序放在全局应用中，不放置在基类处理中去了
        validStoreOp.ValidStore();
        HttpRequest Request = context.Request;
        HttpResponse Response = context.Response;
        HttpApplicationState Application = context.Application;
        groupSchemeVindHelper = new GroupSchemeVindHelper(emsessionbaseinfo.Language, context.Application);
        groupVindicator = new GroupConditionVindicator(emsessionbaseinfo.Language, HttpContext.Current.Application, emModuelInfo.FunCode, emModuelInfo.ViewName);
        StreamReader readString = new StreamReader(Request.InputStream);
        string strData = readString.ReadToEnd();
        readString.Close();
        // Without SchemeVindMode nothing is written to the response.
        if (Request.QueryString["SchemeVindMode"] != null)
        {
            try
            {
                // Edit, Delete and Add write nothing on success; the client only sees text when an
                // exception message is caught below.
                switch (Request.QueryString["SchemeVindMode"])
                {
                    case "Edit":
                        this.GroupSchemeEdit(strData);
                        break;
                    case "Delete":
                        this.GroupSchemeDelete(strData);
                        break;
                    case "Browse":
                        this.GetSpecifyGroupScheme(strData);
                        break;
                    case "Add":
                        this.GroupSchemeAdd(strData);
                        break;
                    case "ChooseScheme":
                        this.chooseScheme(strData, Response);
                        break;
                    // GetSchemeDescription and GetSchemeByCode are handled alike: the body is used
                    // as the scheme code and the scheme's DataSet XML is written.
                    case "GetSchemeDescription":
                        this.outputScheme(strData, Response);
                        break;
                    case "GetSchemeByCode":
                        this.outputScheme(strData, Response);
                        break;
                    case "DeleteTempFiles":
                        // The TempFiles folder is resolved to a full path; a trailing separator is
                        // added so the prefix test below cannot match a sibling folder whose name
                        // only starts with TempFiles.
                        string tempDir = Path.GetFullPath(HttpContext.Current.Server.MapPath("../../TempFiles/"));
                        if (!tempDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            tempDir += Path.DirectorySeparatorChar;
                        }
                        // The file name is UserID followed by TempSummaryResult.xml; for user u7
                        // that is TempFiles/u7TempSummaryResult.xml, and a resolved path outside
                        // the folder is refused.
                        string deletePath = Path.GetFullPath(tempDir + UserID + "TempSummaryResult.xml");
                        if (!deletePath.StartsWith(tempDir, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new Exception("临时文件路径无效");
                        }
                        System.IO.File.Delete(deletePath);
                        break;
                    case "CheckGroupCondition":
                        CheckGroupCondition(Response);
                        break;
                    case "GetResultXml":
                        Response.Write(GetSessionXml(guid));
                        break;

                    case "PerformCallback":
                        XmlDocument xmlGridBuild = new XmlDocument();
                        xmlGridBuild.LoadXml(strData);
                        // Uses the same ApplicationKey pattern as InitgroupConditonVindicator, so
                        // the callback reads the conditions stored for this function and user.
                        GroupConditionVindicator groupVindicatorWithApp = new GroupConditionVindicator(emsessionbaseinfo.Language, context.Application, emModuelInfo.FunCode, emModuelInfo.ViewName);
                        groupVindicatorWithApp.FuncCode = emModuelInfo.FunCode;
                        groupVindicatorWithApp.ApplicationKey = emModuelInfo.FunCode + UserID + "GroupCondition";
                        groupVindicatorWithApp.ViewName = emModuelInfo.ViewName;

                        Response.Write(groupVindicatorWithApp.GridViewCallBack(xmlGridBuild));

                        break;
                    case "ReFreshGrid":
                         // The variable declared in the PerformCallback section is in scope for
                         // the whole switch, so it is assigned anew here instead of declared.
                         groupVindicatorWithApp = new GroupConditionVindicator(emsessionbaseinfo.Language, context.Application, emModuelInfo.FunCode, emModuelInfo.ViewName);
                        groupVindicatorWithApp.FuncCode = emModuelInfo.FunCode;
                        xmlGridBuild = new XmlDocument();
                        xmlGridBuild.LoadXml(strData);
                        // A missing or non-numeric GridWidth or GridHeight makes int.Parse throw;
                        // the catch below writes that message as the reply.
                        int GridWidth = int.Parse(XmlOperator.GetInnerText(xmlGridBuild, "GridWidth"));
                        int GridHeight = int.Parse(XmlOperator.GetInnerText(xmlGridBuild, "GridHeight"));
                        groupVindicatorWithApp.ApplicationKey = emModuelInfo.FunCode + UserID + "GroupCondition";
                        groupVindicatorWithApp.ViewName = emModuelInfo.ViewName;
                        EMGrid emGridViewTemp = groupVindicatorWithApp.GetEMGrid(GridWidth, GridHeight);
                         Response.Write(emGridViewTemp.GetContentTableHtml());
                      break;
                }
            }
            catch (System.Exception ex)
            {
                // Every action's failure is reported as plain message text in the response body,
                // so the client has to tell it apart from normal output.
                Response.Write(ex.Message);
            }
        }

    }
    /// <summary>
    /// 检测分组汇总设置条件
    /// </summary>
    /// <param name="Response"></param>
    private void CheckGroupCondition(HttpResponse Response)
    {
        // Builds a fresh vindicator with the per-user key, so the check looks at this user's
        // stored conditions for the current function.
        InitgroupConditonVindicator();
        
        if (groupVindicator.LoadTempDs().Tables[0].Rows.Count == 0)
        {
            // An empty string means conditions exist; any non-empty text is the prompt asking the
            // user to enter group-summary conditions first.
            Response.Write("请先输入分组汇总条件");
        }
        else
        {
            Response.Write(string.Empty);
        }
    }

    private void InitgroupConditonVindicator()
    {
        groupVindicator = new GroupConditionVindicator(emsessionbaseinfo.Language, HttpContext.Current.Application, emModuelInfo.FunCode, emModuelInfo.ViewName);
        // The key joins function code, user ID and a fixed suffix: function 101 and user u7 give
        // 101u7GroupCondition, so each user's conditions per function are kept apart.
        groupVindicator.ApplicationKey = emModuelInfo.FunCode + UserID + "GroupCondition";
        groupVindicator.FuncCode = emModuelInfo.FunCode;
        groupVindicator.UserId = UserID;
    }

    /// <summary>
    /// 显示分组汇总方案的说明
    /// </summary>
    /// <param name="schemeId">方案序列号</param>
    /// <param name="Response"></param>
    private void outputScheme(string schemeId, HttpResponse Response)
    {
        Response.Write(GetSpecifyGroupScheme(schemeId));
    }

    private void chooseScheme(string schemeId, HttpResponse Response)
    {

        // Resets the vindicator so the chosen scheme's conditions are written under this user's
        // key.
        InitgroupConditonVindicator();
        DataSet ds = this.GetSummarySchemaForCode(schemeId);
        if (!DataSetUtil.IsEmptyRows(ds))
        {
            // The scheme's conditions are stored as XML in the 分组设置 column; only the first
            // returned row is used.
            string schemeXml = ds.Tables[0].Rows[0]["分组设置"].ToString();
            if (!string.IsNullOrEmpty(schemeXml))
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(schemeXml);
                XmlNodeList groupConditionNodesList = xmlDocument.GetElementsByTagName("XMLGroup");
                groupVindicator.ViewName = emModuelInfo.ViewName;
                // The condition table is initialised before the loop, so the scheme's XMLGroup
                // elements are loaded into a fresh table one row per element.
                groupVindicator.InitGroupConditionDataTable();
                for (int i = 0; i < groupConditionNodesList.Count; i++)
                {
                    groupVindicator.AddRow(groupConditionNodesList[i].OuterXml);
                }
            }
            // The 说明 column is written whether or not the scheme had condition XML; an unknown
            // code writes an empty string.
            Response.Write(ds.Tables[0].Rows[0]["说明"].ToString());
        }
        else
            Response.Write("");
    }
    /// <summary>
    /// 增加方案
    /// </summary>
    /// <param name="Scheme"></param>
    private void GroupSchemeAdd(string Scheme)
    {
        groupSchemeVindHelper.AddRow(emModuelInfo.FunCode, UserID, Scheme, EMModuleInfo.ViewName);
    }
    /// <summary>
    /// 获取指定的方案
    /// </summary>
    /// <param name="GUID"></param>
    /// <returns></returns>
    private string GetSpecifyGroupScheme(string GUID)
    {
        return groupSchemeVindHelper.GetGroupScheme(GUID).GetXml();
    }
    /// <summary>
    /// 删除方案
    /// </summary>
    /// <param name="SchemeId"></param>
    private void GroupSchemeDelete(string SchemeId)
    {
        groupSchemeVindHelper.Del(SchemeId);
    }
    /// <summary>
    /// 修改，方案
    /// </summary>
    /// <param name="inputstream"></param>
    private void GroupSchemeEdit(string inputstream)
    {
        groupSchemeVindHelper.Update(inputstream);
    }

    /// <summary>
    /// Returns the first row of the search condition stored under the GUID, or null when the result
    /// has no rows; a failed lookup throws with the server's message.
    /// </summary>
    private DataRow GetGUID(string guid)
    {
        DataRow returnRow = null;
        string receiveXml = "";
        string errMsg = "";
        AccessROServer getROServer = new AccessROServer();
        if (getROServer.CreateGUID().GetSearchCondition(guid, out receiveXml, out errMsg))
        {
            DataSet returnDs = DSXmlConvertor.GetDSFromXml(receiveXml);
            if (!DataSetUtil.IsEmptyRows(returnDs))
            {
                returnRow = returnDs.Tables[0].Rows[0];
            }
        }
        else
        {
            throw new Exception(errMsg);
        }
        return returnRow;
    }

    /// <summary>
    /// 获取汇总方案
    /// </summary>
    /// <param name="schemeCode"></param>
    /// <returns></returns>
    private DataSet GetSummarySchemaForCode(string schemeCode)
    {
        return this.groupSchemeVindHelper.GetGroupScheme(schemeCode);
    }

    private string GetSessionXml(string guid)
    {
        // The message output of ReadEMSessionXML is not checked; only the XML string it returns is
        // used.
        string xmlstr = "";
        string msg = "";
        MinoLix.EMGeneral.EMGeneralSer emgeneraser = new MinoLix.EMGeneral.EMGeneralSer();
        emgeneraser.ReadEMSessionXML(guid, out msg, out xmlstr);
        return xmlstr;
    }
}
