/*
 * Serves one HTTP endpoint. It reads an XML request body, picks an action by its ExecMode element,
 * and writes a plain-text, HTML or XML result to the response. ProcessRequest first builds an
 * EMClientDataCache over the application state and looks up the caller's personal data by
 * SessionID to learn the language and current user code. The branches after that draw on those two
 * values, on that cache and on the shared application state. An ExecMode that matches no case
 * writes nothing to the response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NLog;
using System.Web;
using System.Web.SessionState;
using System.IO;
using System.Xml;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.EMData;
using MinoLix.Web;


/// <summary>
/// Handler whose whole behaviour sits in ProcessRequest; each request is self-contained, and no
/// state is kept in instance fields between calls.
/// </summary>
public class PublicHandler : MinoLix.Handler.HandlerBaseClass
{
     /// <summary>
     /// Forwards to base.SetValue and adds nothing of its own, so it behaves exactly as the base
     /// version does.
     /// </summary>
     protected void SetValue(HttpContext context)
     {
         base.SetValue(context);
     }
     public override void ProcessRequest(HttpContext context)
     {
         // The whole request body is read to its end and parsed once as XML; every branch below
         // reads its parameters from this same doc by element name.
         HttpRequest request = context.Request;
         HttpResponse response = context.Response;
         HttpApplicationState objApp = context.Application;
         StreamReader sr = new StreamReader(request.InputStream);
         string xmlString = sr.ReadToEnd();
         XmlDocument doc = XmlOperator.Load(xmlString);
         // The cache is pointed at HttpApplicationState, so anything it loads or refreshes is
         // shared by all sessions of the application rather than held per request.
         EMDataCache.EMClientDataCache emClientDataCache = new EMDataCache.EMClientDataCache();
         emClientDataCache.DataCacheContainer = objApp;
         // Defaults used when no personal data exists for the session: language stays "Chinese"
         // and the current user code stays empty, which later branches then pass on as the user
         // code.
         string language = "Chinese";
         string currentUserCode = "";
         string sessionID = XmlOperator.GetInnerText(doc, "SessionID");
         string personalData;
         // Personal data is stored under the key "UserInfo" followed by the session ID from the
         // request; an unknown or empty SessionID leaves personalData empty and keeps the defaults
         // above.
         emClientDataCache.LoadPeronalData("UserInfo" + sessionID, out personalData);
         if (!string.IsNullOrEmpty(personalData))
         {
             XmlDocument personalXml = XmlOperator.Load(personalData);
             language = XmlOperator.GetInnerText(personalXml, "Language");
             currentUserCode = XmlOperator.GetInnerText(personalXml, "CurrentUser");
         }
         string execMode = XmlOperator.GetInnerText(doc, "ExecMode");
         MinoLix.EMGeneral.EMGeneralSer emGeneralSer = new MinoLix.EMGeneral.EMGeneralSer();
         // Variables declared inside one case (such as page and result in IsGridDataRows) share
         // the whole switch block's scope, so later cases reuse them as out targets without
         // declaring them again.
         switch (execMode)
         {
             case "SelectNewMessage":
                 string userCode = currentUserCode;
                 MessagesBLL messagesBLL = new MessagesBLL();
                 // Builds one HTML div per new message for the caller; the caller's user code
                 // comes from session data, not from the request body.
                 DataSet ds = messagesBLL.GetNewMessages(userCode);
                         StringBuilder builder = new StringBuilder();
                         if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ds))
                         {
                             // i advances in step with the foreach, so ds.Tables[0].Rows[i] and
                             // row always name the same row.
                             int i = 0;
                             foreach (DataRow row in ds.Tables[0].Rows)
                             {
                                 // Only the first message div is visible; every later one carries
                                 // display:none, so the page starts by showing message 0 and the
                                 // others stay hidden until revealed.
                                 if (i == 0)
                                 {
                                     builder.Append("<div id=\"div_message" + i + "\" class=\"MS\" style=\"width:188px;height:110px;padding:0;margin:0;font-size:11pt;\"><a href=\"#\"");
                                 }
                                 else
                                 {
                                     builder.Append("<div id=\"div_message" + i + "\" class=\"MS\" style=\"width:188px;height:110px;padding:0;margin:0;display:none;font-size:11pt;color:black;\"><a href=\"#\"");
                                 }
                                 // Each field goes through HtmlEncode before being placed in an
                                 // attribute, so quotes or angle brackets in the data cannot end
                                 // the attribute or the tag early.
                                 builder.Append(" code=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["编号"].ToString()) + "\"");
                                 builder.Append(" funcode=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["功能编号"].ToString()) + "\" ");

                                 builder.Append("sourceID=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["来源编号"].ToString()) + "\" ");
                                 builder.Append("remindcontent=\"" + HttpUtility.HtmlEncode(row["提醒内容"].ToString()) + "\" ");
                                 builder.Append("remindtype=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["提醒类别"].ToString()) + "\" ");
                                 

                                 // The anchor calls MessageClick(this) on the client, which can
                                 // read the code, funcode, sourceID, remindtype and funName
                                 // attributes set above.
                                 builder.Append("funName=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["功能名称"].ToString()) + "\" style=\" text-decoration:none;\" onclick=\"MessageClick(this)\">来自");
                                 builder.Append(HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["提供人姓名"].ToString()));
                                 builder.Append( "<br/>&nbsp;" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["功能名称"].ToString()) + "-" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["提醒类别"].ToString()) + "：<br/><font style=\"font-weight:bold;\"");
                                 // The subject is shown when present; otherwise the reminder
                                 // content is used. The two fall-backs differ only in their
                                 // cut-off lengths of 30 and 20 characters.
                                 string content = ds.Tables[0].Rows[i]["提醒主题"].ToString();
                                 if (content != "")
                                 {
                                     // A subject of 45 characters is cut to its first 30 plus
                                     // "..." with the full text kept in the title attribute. One
                                     // of exactly 30 characters also takes the else branch, so it
                                     // appears whole followed by "...".
                                     if (content.Length < 30)
                                     {
                                         builder.Append( ">" + HttpUtility.HtmlEncode(content) + "</font></a></div>");
                                     }
                                     else
                                     {
                                         builder.Append(" title=\"" + HttpUtility.HtmlEncode(content) + "\">" + HttpUtility.HtmlEncode(content.Substring(0, 30)) + "...</font></a></div>");
                                     }
                                 }
                                 else
                                 {
                                     string noidea = ds.Tables[0].Rows[i]["提醒内容"].ToString();
                                     // Same cut-off logic as the subject, but at 20 characters; a
                                     // 25-character content shows its first 20 characters plus
                                     // "..." and keeps the full text in the title.
                                     if (noidea.Length < 20)
                                     {
                                         builder.Append( ">" + HttpUtility.HtmlEncode(noidea) + "</font></a></div>");
                                     }
                                     else
                                     {
                                         builder.Append(" title=\"" + HttpUtility.HtmlEncode(noidea) + "\">" + HttpUtility.HtmlEncode(noidea.Substring(0, 20)) + "...</font></a></div>");
                                     }
                                 }
                                 i++;
                             }
                         }
                         else
                         {
                             // The literal text "null" marks an empty result, so the client can
                             // tell "no messages" apart from an empty string.
                             builder.Append("null");
                         }
                         context.Response.Write(builder.ToString());
                break;
             case "updateFlag":
                 // Marks the reminder with the given ID through the public remote service; nothing
                 // is written to the response, so the client gets an empty body.
                 string updateID = XmlOperator.GetInnerText(doc, "updateID");
                 AccessROServer accessROServer = new AccessROServer();
                 accessROServer.GetPublicService().UpdateRemindFlag(updateID);
                 
                 break;
            case "IsGridDataRows":
                 string guid = XmlOperator.GetInnerText(doc, "GUID");
                 // int.Parse throws on a missing or non-numeric FunId, and nothing in this case
                 // catches it.
                 int funID = int.Parse(XmlOperator.GetInnerText(doc, "FunId"));
                 MinoLix.EMDBDControl.EMDBOperateDController emDBdController = new MinoLix.EMDBDControl.EMDBOperateDController();
                 string seriValue = "";
                 int pageCount;
                string condition = "";
                string page = "";
                string result;
                 // The page XML from getGridData is turned into a DataSet; only when that first
                 // table holds exactly one row is that row's key value returned, otherwise the
                 // empty seriValue is written.
                 bool isSss = emDBdController.getGridData(guid, 1, out pageCount, out condition,out page, out result);
                 if (isSss)
                 {
                     DataSet dataSource = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(page);
                     if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dataSource))
                     {
                         if (dataSource.Tables[0].Rows.Count == 1)
                         {
                             // The key field name comes from the cached module list entry for
                             // FunId. For example, if the module's KeyFieldName is "ID" and the
                             // single row holds 42, the response body is "42"; zero rows or three
                             // rows give an empty body.
                             string keyField=emClientDataCache.SysModuleList.FindFirst("FunctionID", funID).KeyFieldName;
                             seriValue = dataSource.Tables[0].Rows[0][keyField].ToString();

                         }
                     }
                 }
                 response.Write(seriValue);
                 
                 break;
            case "RefDataCache":
                 try
                 {
                     // IsRefDataCache must be set before LoadAll so the load refreshes the data
                     // held in application state for everyone; success writes a fixed message, and
                     // failure logs the exception and writes its message instead.
                     emClientDataCache.IsRefDataCache = true;
                     emClientDataCache.DataCacheContainer = context.Application;
                     emClientDataCache.LoadAll();
                     response.Write("刷新成功！");
                 }
                 catch (Exception ex)
                 {
                     LogManager.GetCurrentClassLogger().Error(ex);
                     response.Write(ex.Message);
                 }
                 break;

            case "DeleteDocumentAndUnRegisterUser":
                 // "0" stays the answer unless every step in the try block finishes, in which case
                 // "1" is written; any exception is logged and the client still receives "0".
                 string returnValueStr = "0";
                 try
                 {
                     string strIp = request.ServerVariables["REMOTE_ADDR"].ToString();
                     if (strIp == "::1")
                     {
                         strIp = "127.0.0.1";
                     }
                     string appID = XmlOperator.GetInnerText(doc, "AppID");
                     string LoginuserCode = currentUserCode;
                     // The logoff steps run in order: unregister from the server, record the
                     // logoff, clear the session's caches, drop the application entry for the
                     // user's post, remove the online-user record and cookie, then sign out of
                     // forms authentication.
                     emGeneralSer.UnRegisterCurrentUserToServer(LoginuserCode, strIp);
                     emGeneralSer.WriteLoginOffSysToDatabase(appID, LoginuserCode);//退出系统
                     EMCacheManage emCacheManage = new EMCacheManage();
                     emCacheManage.DeleteCacheAll(emClientDataCache, sessionID);
                     // This "Post_" key is the same one that ModifyGUIDPostCode sets, so a later
                     // login starts without the old post code.
                     objApp.Remove("Post_" + LoginuserCode);
                     EMOnlineUser.Remove(LoginuserCode);
                     EMCookieDisposer.DelCookie("EMUSER-" + LoginuserCode);
                     System.Web.Security.FormsAuthentication.SignOut();
                     OnLineEmpLinkRemServiceOp onLineEmpLinkRemServiceOp = new OnLineEmpLinkRemServiceOp();
                     // After sign-out, the login is handed to another user still online from the
                     // same client IP. The first such user whose EMUSER cookie in this browser
                     // matches their online record receives a fresh forms-auth cookie, and the
                     // loop stops at that first match.
                     DataSet dataSourceTem = onLineEmpLinkRemServiceOp.GetOnLineEmployee();
                     if (!MinoLix.Util.DS.DataSetUtil.IsNullOrEmpty(dataSourceTem))
                     {
                         //只转给本浏览器上仍在线的用户：其EMUSER cookie须与在线记录一致
                         foreach (DataRow onlineRow in dataSourceTem.Tables[0].Select("客户端IP='" + strIp + "'"))
                         {
                             string uesrname = onlineRow["用户编号"].ToString();
                             string userSes = EMCookieDisposer.GetCooike("EMUSER-" + uesrname);
                             if (!string.IsNullOrEmpty(userSes) && userSes == EMOnlineUser.Get(uesrname))
                             {
                                 System.Web.Security.FormsAuthentication.SetAuthCookie(uesrname, false);
                                 break;
                             }
                         }
                     }
                     returnValueStr = "1";
                 }
                 catch (Exception ex)
                 {
                     LogManager.GetCurrentClassLogger().Error(ex);
                 }
                
                response.Write(returnValueStr);
                 break;
            case "RefEMCurrentLogin":
                 // Refreshes the server-side login registration for the session's current user; no
                 // response body is written.
                 emGeneralSer.RefurbishCurrentUserRegister(currentUserCode);
                 break;
            case "CreateGUID":
                 string findCondition = XmlOperator.GetInnerText(doc, "findCondition");
                 string orderByFieldStr = XmlOperator.GetInnerText(doc, "orderByFieldList");
                 string oldGuid = XmlOperator.GetInnerText(doc, "oldGuid");
                 // linkFunCode is parsed as an int and throws on non-numeric input; the search XML
                 // is built for that function using findCondition and the optional order-by XML,
                 // starting from oldGuid.
                 int childFunCode=int.Parse(XmlOperator.GetInnerText(doc,"linkFunCode"));
                 MinoLix.CreateSearchDataXml.EMGetSearchDataXml emGetSearchXml = new MinoLix.CreateSearchDataXml.EMGetSearchDataXml();
                 emGetSearchXml.OrderByFieldXml=orderByFieldStr;
                 // The returned GUID names the stored search definition, and the client uses it in
                 // later grid requests instead of sending the whole condition again.
                 string guid2 = emGetSearchXml.GetSearchXmlGuid(emClientDataCache, "", language, oldGuid, childFunCode, findCondition);
                 context.Response.Write(guid2);
                 break;
            case "AutoShare":
                 string currentID = currentUserCode;
                 string funcode = XmlOperator.GetInnerText(doc, "FunCode");
                 string usermList = XmlOperator.GetInnerText(doc, "userList");
                 // Sets the share user list for the current user and the given function code;
                 // int.Parse throws on a non-numeric FunCode, and nothing is written back to the
                 // client.
                 EMAutoShareBll emAutoShareBll = new EMAutoShareBll(currentID, int.Parse(funcode));
                 emAutoShareBll.SetShareUserList(usermList);
                 break;
            case "LoadFunList":
                 // Matched but does nothing, so the client receives an empty body.
                 break;
            case "ModifyGUIDPostCode":
                 string postCode = XmlOperator.GetInnerText(doc, "PostCode");
                 string guidStr = XmlOperator.GetInnerText(doc, "GUID");
                 string oldGUID = string.Empty;
                 string newGUID = string.Empty;
                     // ReadEMSessionXML fills oldGUID with the stored search XML for guidStr; when
                     // it returns false, the incoming GUID is echoed back unchanged.
                     if (new MinoLix.EMGeneral.EMGeneralSer().ReadEMSessionXML(guidStr, out newGUID, out oldGUID))
                     {
                          XmlDocument oldItem = new XmlDocument();
                         oldItem.LoadXml(oldGUID);
                         // The position in the search XML, the "Post_" entry in application state
                         // and the cached login entity are all updated to the same post code, so
                         // they stay in agreement.
                         XmlOperator.ModifyNodeText(oldItem, "PositionID", postCode);
                         objApp.Set("Post_" + XmlOperator.GetInnerText(oldItem, "CurrentUser"), postCode);
                         // The entity is read, changed and stored again under the same
                         // "<user>Entity" key in application state, so the change is visible to
                         // other requests as well.
                         LoginUserSummaryInfoEntity loginUserEntity = (LoginUserSummaryInfoEntity)objApp.Get(XmlOperator.GetInnerText(oldItem, "CurrentUser")+ "Entity");
                         loginUserEntity.strPostCode = postCode;
                         objApp.Set(XmlOperator.GetInnerText(oldItem, "CurrentUser") + "Entity",loginUserEntity);
                         MinoLix.EMGeneral.DBInsert dbInsert = new MinoLix.EMGeneral.DBInsert();
                         // The changed XML is saved under a brand-new GUID instead of overwriting
                         // the old one, and that new GUID is what the client gets back.
                         Guid newGud = Guid.NewGuid();
                         string newGuidStr = newGud.ToString();
                         dbInsert.SaveSearchConditionXml(newGuidStr, oldItem.InnerXml);
                         context.Response.Write(newGuidStr);
                     }
                     else
                     {
                         context.Response.Write(guidStr);
                     }
                break;
            case "RelationFun":
                 {
                 int mainFunCode=int.Parse(XmlOperator.GetInnerText(doc,"MainFunCode"));
                 string mainKeyFieldName = XmlOperator.GetInnerText(doc, "KeyFieldName");
                 string mainKeyFieldValue = XmlOperator.GetInnerText(doc, "KeyFieldValue");
                 int likeFunCode=int.Parse(XmlOperator.GetInnerText(doc,"LikeFunCode"));
                 string relationMode = XmlOperator.GetInnerText(doc, "RelationMode");
                 string operMode = XmlOperator.GetInnerText(doc, "OperaterMode");
                 string operType=XmlOperator.GetInnerText(doc,"OperatorType");
                 string linkGuid = XmlOperator.GetInnerText(doc, "GUID");
                 // assItem is looked up by all four keys before any branching, but it is only used
                 // in the final else-if, when RelationMode is neither of the two named modes.
                 MinoLix.EMData.SysModuleList moduleList = emClientDataCache.SysModuleList.FindFirst("FunctionID", mainFunCode);
                 MinoLix.EMData.SysModuleAssociateConfig assItem = emClientDataCache.SysModuleAssociateConfig.FindFirst(new string[] { "MainFunctionID", "AssociateFunctionID", "AssociateMode", "AssociateOper" }, new object[] { mainFunCode, likeFunCode, relationMode, int.Parse(operMode) });
                 MinoLix.CommonService.CalnoTro commonService = new MinoLix.CommonService.CalnoTro();
                 string viewDataXmlStr;
                 string viewLanguage;
                 // Loads the main record's view data for the key value; its first row supplies the
                 // value that the linked function is filtered on.
                 commonService.GetViewDataXml(moduleList.FunctionID, mainKeyFieldValue, out viewDataXmlStr, out viewLanguage);
                 DataSet viewData = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(viewDataXmlStr);
                 XmlDocument sourceDoc = new XmlDocument();
                 XmlOperator.CreateUtf8XmlDeclaration(sourceDoc);
                 // Each mode fills sourceDoc with one condition. SuzerainConfig and RelationConfig
                 // read the field pairing from configuration, any other mode uses the cached
                 // associate config, and every dead end falls back to the fixed condition pairing
                 // "1" with "2".
                 if (relationMode == "SuzerainConfig")
                 {
                     MinoLix.DataVindicationServer.EMDataVindicatorSer emDataVS = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                     // page and result are reused as out targets here; they were declared in the
                     // IsGridDataRows case.
                     if (emDataVS.GetSuzerainRelationConfig(mainFunCode, likeFunCode, out page, out result))
                     {
                         DataSet relationConfigDs = DSXmlConvertor.GetDSFromXml(page);
                         if (!DataSetUtil.IsEmptyRows(relationConfigDs))
                         {
                             DataRow relationRow = relationConfigDs.Tables[0].Rows[0];
                             if (viewData.Tables[0].Rows.Count > 0)
                             {
                                 string myRelationFieldName = relationRow["DependencyRelationFieldName"].ToString();
                                 string suzerainRelationFieldName = relationRow["SuzerainRelationFieldName"].ToString();
                                 // The condition type is the .NET type name of the main view
                                 // column. For example, an Int32 column holding 17 yields a
                                 // condition on the dependent field, Equal, Int32, value 17.
                                 SessionXmlUtil.AddConditionToXml(sourceDoc, myRelationFieldName, "Equal", viewData.Tables[0].Columns[suzerainRelationFieldName].DataType.Name, viewData.Tables[0].Rows[0][suzerainRelationFieldName].ToString(), "and", "", "isvalue", "");
                             }
                             else
                             {
                                 SessionXmlUtil.AddConditionToXml(sourceDoc, "1", "Equal", "int", "2", "and", "", "isvalue", "");
                             }
                         }
                         else
                         {
                             SessionXmlUtil.AddConditionToXml(sourceDoc, "1", "Equal", "int", "2", "and", "", "isvalue", "");
                         }
                     }
                 }
                 else if (relationMode == "RelationConfig")
                 {
                     MinoLix.DataVindicationServer.EMDataVindicatorSer emDataVSb = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                     if (emDataVSb.GetDispRelationConfigData(mainFunCode, likeFunCode, out page, out result))
                     {
                         DataSet relationConfigDs = DSXmlConvertor.GetDSFromXml(page);
                         if (!DataSetUtil.IsEmptyRows(relationConfigDs))
                         {
                             DataRow dtrowRelationConfig = relationConfigDs.Tables[0].Rows[0];//关联设置的行
                             if (viewData.Tables[0].Rows.Count > 0)
                             {
                                 // Same as the SuzerainConfig branch, except that the field names
                                 // come from the RelationFieldName and MainRelationFieldName
                                 // columns of the relation config.
                                 SessionXmlUtil.AddConditionToXml(sourceDoc, dtrowRelationConfig["RelationFieldName"].ToString(), "Equal", viewData.Tables[0].Columns[dtrowRelationConfig["MainRelationFieldName"].ToString()].DataType.Name, viewData.Tables[0].Rows[0][dtrowRelationConfig["MainRelationFieldName"].ToString()].ToString(), "and", "", "isvalue", "");
                             }
                             else
                             {
                                 SessionXmlUtil.AddConditionToXml(sourceDoc, "1", "Equal", "int", "2", "and", "", "isvalue", "");
                             }
                         }
                         else
                         {
                             SessionXmlUtil.AddConditionToXml(sourceDoc, "1", "Equal", "int", "2", "and", "", "isvalue", "");
                         }
                     }
                 }
                 else if (viewData.Tables[0].Rows.Count > 0 && assItem != null)
                 {
                     // With the associate config, the main side's field value is copied into a
                     // condition on the linked function's associated field, typed by the main
                     // column's data type.
                     string mainFieldName = assItem.MainAsscoiateFieldName;
                     string mainFieldValue = viewData.Tables[0].Rows[0][mainFieldName].ToString();
                     SessionXmlUtil.AddConditionToXml(sourceDoc, assItem.AsscoiateFieldName, "Equal", viewData.Tables[0].Columns[mainFieldName].DataType.Name, mainFieldValue, "and", "", "isvalue", "");
                 }
                 else
                 {
                     SessionXmlUtil.AddConditionToXml(sourceDoc, "1", "Equal", "int", "2", "and", "", "isvalue", "");
                 }
                 MinoLix.CreateSearchDataXml.EMGetSearchDataXml relationSearchXml = new MinoLix.CreateSearchDataXml.EMGetSearchDataXml();
                 relationSearchXml.OperatorMode = operType;
                 // The conditions pass as the root element's inner XML, without the root itself;
                 // the returned GUID names the search for the linked function and is written to
                 // the client.
                 string selectGuid = relationSearchXml.GetSearchXmlGuid(emClientDataCache, "", language, linkGuid, likeFunCode, sourceDoc.DocumentElement.InnerXml);
                 context.Response.Write(selectGuid);
                 }
                 break;
    

            #region hasOnLineEmplayeeExtend

            case "GetLanguage":
                 string UserName = XmlOperator.GetInnerText(doc, "UserName");
                 // Writes the DefaultLanguage of the first matching row for the user name, or an
                 // empty body when no row is found.
                 DataSet dsTemp = new EMUserLoginInfoBLL().GetUserLoginLanguage(UserName);
                 if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(dsTemp))
                 {
                     context.Response.Write(dsTemp.Tables[0].Rows[0]["DefaultLanguage"].ToString());
                 }
                 else
                 {
                     context.Response.Write("");
                 }
                 break;

            case "UnUserOnline":
                 string tempLoginName = XmlOperator.GetInnerText(doc, "LoginUserID");
                 string tempLoginPassword = XmlOperator.GetInnerText(doc, "Md5Pwd");
                 OnLineEmpLinkRemServiceOp onLineEmplayeeExtend=new OnLineEmpLinkRemServiceOp();
                 MinoLix.EMGeneral.EMGeneralSer generalServer=new MinoLix.EMGeneral.EMGeneralSer();
                 string functionLogInfo,tempLoginUser;
                 // The credentials are checked first; each failure writes its own message and
                 // returns at once. Because nothing follows the switch, return and break end the
                 // request in the same way.
                 if (!generalServer.LoginNewUser(tempLoginName, tempLoginPassword, out functionLogInfo, out tempLoginUser))
                 {
                     response.Write("用户名或密码不正确!");
                     return;
                 }
                 ////检查用户是否在线
                 if (!generalServer.CheckUserOnline(tempLoginUser))
                 {
                     response.Write("该用户不在线！");
                     return;
                 }
                 //删除用户在线
                 if (onLineEmplayeeExtend.DeleteOnLineEmployee(tempLoginUser))
                 {
                     response.Write("用户下线成功!");
                     return;
                 }
                 response.Write("用户下线失败!");
                 
                 break;
             #endregion
            case "GetRelationValue":
                 int mainFunCode1 = int.Parse(XmlOperator.GetInnerText(doc, "MainFunCode"));
                 string mainKeyFieldName1 = XmlOperator.GetInnerText(doc, "KeyFieldName");
                 string mainKeyFieldValue1 = XmlOperator.GetInnerText(doc, "KeyFieldValue");
                 int likeFunCode1 = int.Parse(XmlOperator.GetInnerText(doc, "LikeFunCode"));
                 string relationMode1 = XmlOperator.GetInnerText(doc, "RelationMode");
                 string operMode1 = XmlOperator.GetInnerText(doc, "OperaterMode");
                 MinoLix.EMData.SysModuleList moduleList1 = emClientDataCache.SysModuleList.FindFirst("FunctionID", mainFunCode1);
                 MinoLix.CommonService.CalnoTro commonService1 = new MinoLix.CommonService.CalnoTro();
                 string firstKeyValueXml3_1;
                 string clientlanguage;
                 // Follows the same lookups as RelationFun, but instead of storing a search it
                 // returns a one-row NewDataSet XML holding the condition name and value.
                 commonService1.GetViewDataXml(moduleList1.FunctionID, mainKeyFieldValue1, out firstKeyValueXml3_1, out clientlanguage);
                 DataSet vieDataSet = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(firstKeyValueXml3_1);
                 // Stays empty when no configuration or view row is found, so the client gets an
                 // empty body rather than the fixed fallback condition RelationFun uses.
                 string conditionXml1 = "";
                 if (relationMode1 == "SuzerainConfig")
                 {
                     MinoLix.DataVindicationServer.EMDataVindicatorSer emDataVS1 = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                     if (emDataVS1.GetSuzerainRelationConfig(mainFunCode1, likeFunCode1, out page, out result))
                     {
                     DataSet relationConfigDs = DSXmlConvertor.GetDSFromXml(page);
                     if (!DataSetUtil.IsEmptyRows(relationConfigDs))
                     {
                         DataRow relationRow = relationConfigDs.Tables[0].Rows[0];
                         string myRelationFieldName = relationRow["DependencyRelationFieldName"].ToString();
                         string suzerainRelationFieldName = relationRow["SuzerainRelationFieldName"].ToString();
                         // This unbraced if guards only the assignment just below. For example, a
                         // dependent field "DeptID" with a main value of 5 gives
                         // <NewDataSet><Table><ConditionName>DeptID</ConditionName><ConditionValue>5</ConditionValue></Table></NewDataSet>.
                         if (vieDataSet.Tables[0].Rows.Count > 0)
                         conditionXml1 =
                             @"<NewDataSet><Table><ConditionName>" + myRelationFieldName + @"</ConditionName><ConditionValue>" +
                             vieDataSet.Tables[0].Rows[0][suzerainRelationFieldName].ToString() + @"</ConditionValue></Table></NewDataSet>";

                     }
                     }
                 }
                 else if (relationMode1 == "RelationConfig")
                 {
                     MinoLix.DataVindicationServer.EMDataVindicatorSer emDataVSb = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
                     if (emDataVSb.GetDispRelationConfigData(mainFunCode1, likeFunCode1, out page, out result))
                     {
                     DataSet relationConfigDs = DSXmlConvertor.GetDSFromXml(page);
                     if (!DataSetUtil.IsEmptyRows(relationConfigDs))
                     {
                         DataRow dtrowRelationConfig = relationConfigDs.Tables[0].Rows[0];//关联设置的行        
                         // Also unbraced; the config row supplies both the condition name
                         // (RelationFieldName) and the main column whose value is read
                         // (MainRelationFieldName).
                         if (vieDataSet.Tables[0].Rows.Count > 0)
                         conditionXml1 = @"<NewDataSet><Table><ConditionName>" + dtrowRelationConfig["RelationFieldName"].ToString() + @"</ConditionName><ConditionValue>" +
                                 vieDataSet.Tables[0].Rows[0][dtrowRelationConfig["MainRelationFieldName"].ToString()].ToString() + @"</ConditionValue></Table></NewDataSet>";
                     }
                     }
                 }
                 else
                 {
                     
                     // Here the associate config is looked up only in this fallback branch, with
                     // the same four keys RelationFun uses; int.Parse throws on a non-numeric
                     // OperaterMode.
                     MinoLix.EMData.SysModuleAssociateConfig assItem = emClientDataCache.SysModuleAssociateConfig.FindFirst(new string[] { "MainFunctionID", "AssociateFunctionID", "AssociateMode", "AssociateOper" },
                         new object[] { mainFunCode1, likeFunCode1, relationMode1, int.Parse(operMode1)});
                    
                     XmlDocument sourceDoc = new XmlDocument();
                     XmlOperator.CreateUtf8XmlDeclaration(sourceDoc);
                     
                     if (vieDataSet.Tables[0].Rows.Count > 0 && assItem != null)
                     {
                         string mainFieldName = assItem.MainAsscoiateFieldName;
                         string mainFieldValue = vieDataSet.Tables[0].Rows[0][mainFieldName].ToString();
                         conditionXml1 = "<NewDataSet><Table><ConditionName>" + assItem.AsscoiateFieldName + "</ConditionName><ConditionValue>" + mainFieldValue + "</ConditionValue></Table></NewDataSet>";

                     }
                 }
                 context.Response.Write(conditionXml1);
                 break;

             case "GetSourceCodeAndFunCode":
                 int mainFunCode2 = int.Parse(XmlOperator.GetInnerText(doc, "FunCode"));
                 string mainKeyFieldValue2 = XmlOperator.GetInnerText(doc, "KeyFieldVal");
                 MinoLix.EMGeneral.EMGetDataServer emData = new MinoLix.EMGeneral.EMGetDataServer();
                 // Two steps: the function data for FunCode yields a function number, and that
                 // number, together with the key value, then selects the view data whose two node
                 // values are returned.
                 string fundatax = emData.GetCurrentFunctionDataXml(mainFunCode2);
                 // Stays 0 when the function data has no rows; the view data lookup below is then
                 // called with function 0.
                 int sourceFunCode = 0;
                 DataSet funDs = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(fundatax);
                 if (funDs.Tables[0].Rows.Count > 0)
                 {
                     sourceFunCode = int.Parse(funDs.Tables[0].Rows[0]["功能编号"].ToString());
                 }

                 XmlDocument sourceDoc1 = XmlOperator.Load(fundatax);
                 string viewDataxml;
                 string clientlanguage1;
                 MinoLix.CommonService.CalnoTro commonService2 = new MinoLix.CommonService.CalnoTro();
                 commonService2.GetViewDataXml(sourceFunCode, mainKeyFieldValue2, out viewDataxml, out clientlanguage1);
                 XmlDocument sourceDoc2 = XmlOperator.Load(viewDataxml);
                 // The response is the two node texts joined by "|", for example "A12|305"; a
                 // missing node gives an empty part on that side of the bar.
                 context.Response.Write(XmlOperator.GetInnerText(sourceDoc2, "来源编号") + "|" + XmlOperator.GetInnerText(sourceDoc2, "功能编号") + "");
                break;
            case "SaveGNIDGridLoayOut":
                  string gridType = XmlOperator.GetInnerText(doc, "gridType");
                 string funCode = XmlOperator.GetInnerText(doc, "FunCode");
                 string userCode1 = XmlOperator.GetInnerText(doc, "UserCode");
                 string gridloayOut = XmlOperator.GetInnerText(doc, "gridloayOut");
                 // ReplaceSpeStr runs only on a non-empty layout; a null or empty layout is passed
                 // through as it is.
                 string gridloayOutTemp = string.IsNullOrEmpty(gridloayOut) ? gridloayOut : MinoLix.Util.Str.StrOperator.ReplaceSpeStr(gridloayOut);
                 EMWebGridLayoutConfig emWebGridLayOut = new EMWebGridLayoutConfig();
                 // "Dev" maps to DevGrid and "Ext" to ExtGrid; any other value, including an empty
                 // one, saves as EMGrid. The user code comes from the request body, not from the
                 // session.
                 if (gridType == "Dev")
                 {
                     emWebGridLayOut.SaveWebGridLayout(userCode1, int.Parse(funCode), gridloayOutTemp,WebGridType.DevGrid);
                 }
                 else if (gridType == "Ext")
                 {
                     emWebGridLayOut.SaveWebGridLayout(userCode1, int.Parse(funCode), gridloayOutTemp, WebGridType.ExtGrid);
                 }
                 else
                 {
                     emWebGridLayOut.SaveWebGridLayout(userCode1, int.Parse(funCode), gridloayOutTemp, WebGridType.EMGrid);
                 }
                 break;
            case "SaveNameGridLoayOut":
                 string gridTypeName = XmlOperator.GetInnerText(doc, "gridType");
                 string funCodeName = XmlOperator.GetInnerText(doc, "FunCode");
                 string userCodeName = XmlOperator.GetInnerText(doc, "UserCode");
                 string gridloayOutName = XmlOperator.GetInnerText(doc, "gridloayOut");
                 string gridloayOutTempName = string.IsNullOrEmpty(gridloayOutName) ? gridloayOutName : MinoLix.Util.Str.StrOperator.ReplaceSpeStr(gridloayOutName);
                 EMWebGridLayoutConfig emWebGridLayOutName = new EMWebGridLayoutConfig();
                 if (gridTypeName == "Dev")
                 {
                     // Same as SaveGNIDGridLoayOut, except that FunCode is passed as a string
                     // rather than parsed, so this path cannot throw a parse error on it here.
                     emWebGridLayOutName.SaveWebGridLayout(userCodeName, funCodeName, gridloayOutTempName, WebGridType.DevGrid);
                 }
                 else if (gridTypeName == "Ext")
                 {
                     emWebGridLayOutName.SaveWebGridLayout(userCodeName, funCodeName, gridloayOutTempName, WebGridType.ExtGrid);
                 }
                 else
                 {
                     emWebGridLayOutName.SaveWebGridLayout(userCodeName, funCodeName, gridloayOutTempName, WebGridType.EMGrid);
                 }
                 break;
             
            case "GetModuleExecuteMode":
                 int funID1 = int.Parse(XmlOperator.GetInnerText(doc, "FunId"));
                 // Reads the module from the cached list; an unknown FunId writes "Error", while a
                 // non-numeric one throws from int.Parse before the lookup.
                 MinoLix.EMData.SysModuleList moduleList2 = emClientDataCache.SysModuleList.FindFirst("FunctionID", funID1);
                 if (moduleList2 != null)
                 {
                     context.Response.Write(moduleList2.ExecuteMode.ToString());
                 }
                 else
                 {
                     context.Response.Write("Error");
                 }
                break;
        }       
       
     }
}
