/*
 * Serves bookmark-template requests over HTTP. The ExecMode value picks one branch, which reads
 * its inputs from Request, hands them to BMTemplateBLL, EmBookMarkBiz or the download classes, and
 * writes the outcome back. Text replies follow one convention: an empty body means success, and a
 * body that starts with "ERROR" carries the failure message after that prefix. The file-returning
 * branches stream raw bytes instead. GetAssociateTreeHtml builds field-picker HTML through
 * InitFieldList, which uses GetGNIDViewName to resolve a function's data view and display caption.
 * Nothing is kept between requests, because each branch creates its own business objects.
 */
using System;
using MinoLix.Biz.EMBookMarkTemplate;
using System.Web;
using MinoLix.EMData;
using System.Text;
using MinoLix.DataBaseClient;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DA;
using MinoLix.DataVindicationServer;
using MinoLix.Util;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;

/// <summary>
/// 书签模板请求处理
/// </summary>
public class BookmarkHandler : MinoLix.Handler.HandlerBaseClass
{
    /// <summary>
    /// 处理书签模板相关请求
    /// </summary>
    /// <param name="context"></param>
    public override void ProcessRequest(HttpContext context)
    {
        // Every branch replies under this text/plain content type, including the branches that
        // stream document bytes.
        context.Response.ContentType = "text/plain";

        // result starts as an empty string, so a branch that succeeds with no payload of its own
        // writes an empty body, which is the success signal.
        object result = "";
        // An ExecMode value that matches no case falls through the switch, and the response body
        // stays empty.
        string strStrXml = context.Request["ExecMode"];
        string tempIO = "";
        // exception is filled through the out parameter of each business call and is appended
        // after the ERROR prefix on failure.
        string exception = "";

        switch (strStrXml)
        {
            //添加新模板
            case "AddTemplate":
                EMBookmarkTemplate bmtAdd = new EMBookmarkTemplate();
                bmtAdd.TemplateName = context.Request["TemplateName"];
                bmtAdd.TemplateType = context.Request["TemplateType"];
                // bool.Parse, DateTime.Parse and int.Parse throw when their field is missing or
                // malformed. No try block surrounds this case, so such a request ends in an
                // unhandled exception rather than an ERROR reply.
                bmtAdd.AuditFlag = bool.Parse(context.Request["AuditFlag"]);
                bmtAdd.CreateTime = DateTime.Parse(context.Request["CreateTime"]);
                bmtAdd.MainGNID = int.Parse(context.Request["GNID"]);
                bmtAdd.OpenFlag = bool.Parse(context.Request["OpenFlag"]);
                bmtAdd.Remark = context.Request["Remark"];
                // SubGNID is a comma-separated list, so "12,15" becomes the array {"12","15"}. If
                // the SubGNID field is missing, its value is null and Split throws.
                bmtAdd.SubGNID = context.Request["SubGNID"].Split(',');
                bmtAdd.UserID = context.Request["UserID"];
                bmtAdd.DeptCodeList = context.Request["DeptCodeList"];
                bmtAdd.AssociateXml = context.Request["AssociateConfig"];
                bmtAdd.BookMarkXml = context.Request["BMMarkListXml"];

                BMTemplateBLL BLL_Add = new BMTemplateBLL();
                // TempGUID is passed beside the template object. On false, exception holds the
                // reason and the reply becomes ERROR followed by that text.
                if (!BLL_Add.AddTemplate(bmtAdd, context.Request["TempGUID"], out exception))
                {
                    result = "ERROR" + exception;
                }
                context.Response.Write(result);
                break;
            case "ChooseTemplate":
                string strTemplateID_Chose = context.Request["TemplateID"];
                string strSourceID_Chose = context.Request["SourceID"];
                int intGnid_Chose = int.Parse(context.Request["GNID"]);

                BMTemplateBLL BLL_Chose = new BMTemplateBLL();
                // Links TemplateID to the record SourceID under function GNID. Success writes an
                // empty body.
                if (!BLL_Chose.ChooseTemplate(strTemplateID_Chose, intGnid_Chose, strSourceID_Chose, out exception))
                {
                    result = "ERROR" + exception;
                }
                context.Response.Write(result);
                break;
            case "GetTemplateBySourceID":
                string strSourceID_Get = context.Request["SourceID"];
                int intGnid_Get = int.Parse(context.Request["GNID"]);
                string resultObj_Get = "";

                BMTemplateBLL BLL_Get = new BMTemplateBLL();
                // On success the out string from GetTemplatebySourceID is written unchanged, so
                // the client receives exactly the text the business layer produced.
                if (BLL_Get.GetTemplatebySourceID(strSourceID_Get, intGnid_Get, out resultObj_Get, out exception))
                {
                    result = resultObj_Get;
                }
                else
                {
                    result = "ERROR" + exception;
                }
                context.Response.Write(result);
                break;
            case "SaveValidate":
                string strXml_Save = context.Request["StrXml"];
                EmBookMarkBiz EMMark_Save = new EmBookMarkBiz();
                // MainGNID must be set before ValidateAndReturn runs. tempIO receives the output
                // that becomes the reply on success.
                EMMark_Save.MainGNID = int.Parse(context.Request["GNID"]);
                if (EMMark_Save.ValidateAndReturn(strXml_Save, out tempIO, out exception))
                {
                    result = tempIO;
                }
                else
                {
                    result = "ERROR" + exception;
                }
                context.Response.Write(result);
                break;
            case "ClearTemplate":
                string strSourceID_Clear = context.Request["SourceID"];

                BMTemplateBLL BLL_Clear = new BMTemplateBLL();
                int GNID_Clear= int.Parse(context.Request["GNID"]);
                if (BLL_Clear.ClearTemplate(GNID_Clear,strSourceID_Clear, out exception))
                {
                    // tempIO is never assigned on this path, so a successful clear writes an empty
                    // string.
                    result = tempIO;
                }
                else
                {
                    result = "ERROR" + exception;
                }

                context.Response.Write(result);
                break;
            case "LoadTemplate":
                // LoadTemplate and SaveToField both identify the document by GNID, SourceID and
                // TemplateID before GetFilledFile runs.
                EmBookMarkBiz EMMark_Load = new EmBookMarkBiz();
                EMMark_Load.MainGNID = int.Parse(context.Request["GNID"]);
                EMMark_Load.SourceID = context.Request["SourceID"];
                EMMark_Load.BmTemplateID = context.Request["TemplateID"];

                byte[] outbytes_Load = null;
                // This passes false in the position where SaveToField passes its clearMarkData
                // flag, together with the Application state.
                if (EMMark_Load.GetFilledFile(false, context.Application, out exception, out outbytes_Load))
                {
                    // On success the filled document bytes go straight to the output stream and
                    // are flushed, with no ERROR text before them.
                    context.Response.OutputStream.Write(outbytes_Load, 0, outbytes_Load.Length);
                    context.Response.Flush();
                }
                else
                {
                    context.Response.Write("ERROR" + exception);
                }
                break;
            case "SaveToField":
                EmBookMarkBiz EMMark_SaveToField = new EmBookMarkBiz();
                EMMark_SaveToField.MainGNID = int.Parse(context.Request["GNID"]);
                EMMark_SaveToField.SourceID = context.Request["SourceID"];
                EMMark_SaveToField.BmTemplateID = context.Request["TemplateID"];
                string codeValue = string.Empty;
                // The template's own record is read first to obtain its 编号 value, which is stored
                // with the saved file further down.
                System.Data.DataSet reusltDS = new BMTemplateBLL().GetTemplateDSByID(EMMark_SaveToField.BmTemplateID);
                if (!DataSetUtil.IsNullOrEmpty(reusltDS) && !DataSetUtil.IsEmptyRows(reusltDS))
                {

                    // codeValue stays empty when the template DataSet is empty, has no rows, or
                    // holds DBNull in the first row's 编号 column.
                    if (reusltDS.Tables[0].Rows[0]["编号"]!=DBNull.Value)
                    {
                        //模板编号
                       codeValue = reusltDS.Tables[0].Rows[0]["编号"].ToString();
                    }

                }
                
                string userID_SaveToField = context.Request["UserID"];

                byte[] outbytes_SaveToField = null;
                bool clearMarkData = true;

                // Clearing is turned off only by an IsClearVerson value of "false", compared
                // case-insensitively. A missing field or any other text, such as "no", leaves
                // clearMarkData true.
                if (context.Request["IsClearVerson"] != null && context.Request["IsClearVerson"].ToLower() == "false")
                    clearMarkData = false;

                // GetFilledFile must succeed before anything is written to the record. Its bytes
                // then go into the image field named by ImgFieldName.
                if (EMMark_SaveToField.GetFilledFile(clearMarkData, context.Application, out exception, out outbytes_SaveToField))
                {
                    string controlName_SaveToField = context.Request["ImgFieldName"];

                    BMTemplateBLL BLL_GetModifyMarkData = new BMTemplateBLL();


                    // The bytes are stored against GNID and SourceID together with the user and
                    // the template's 编号. If this call fails, the reply is a bare ERROR with no
                    // message.
                    if (BLL_GetModifyMarkData.updateImgField(EMMark_SaveToField.MainGNID,
                        EMMark_SaveToField.SourceID, controlName_SaveToField,
                        outbytes_SaveToField, userID_SaveToField,codeValue, false))
                    {
                        result = "";
                    }
                    else
                    {
                        result = "ERROR";
                    }
                }
                else
                {
                    result = "ERROR" + exception;
                }
                context.Response.Write(result);
                break;
            case "DelBllkMark":
                // txtTemplateID and BMName feed DeleteBookMarkData, and calling ToString on a
                // missing field throws.
                string templateID_DelBllk = context.Request["txtTemplateID"].ToString();
                string bkName_DelBllk = context.Request["BMName"].ToString();
                BMTemplateBLL BLL_GetModifyMarkData_DelBllk = new BMTemplateBLL();
                result = BLL_GetModifyMarkData_DelBllk.DeleteBookMarkData(templateID_DelBllk, bkName_DelBllk);
                break;
            case "ReadTempDoc":
                // DownFileOutSream fetches a temporary document by TempFileGUID. Only the GUID and
                // the Application state carry values; every other argument is empty or zero.
                byte[] outbytes_ReadTemp = new DownLoadFileBLL().DownFileOutSream(context.Request["TempFileGUID"].ToString(),
                    string.Empty, string.Empty, string.Empty, 0, string.Empty, context.Application);

                result = outbytes_ReadTemp;
                context.Response.OutputStream.Write(outbytes_ReadTemp, 0, outbytes_ReadTemp.Length);
               
                context.Response.Flush();
                break;
            case "SaveDocToDataBase":
                object getResult_SaveDoc = null;
                BMTemplateBLL BLL_SaveDoc = new BMTemplateBLL();
                // GetTemplate returns the template as an object. It is cast to EMBookmarkTemplate
                // so its Content bytes can be copied into the target record.
                if (BLL_SaveDoc.GetTemplate(context.Request["TemplateID"].ToString(), out exception, out getResult_SaveDoc))
                {
                    EMBookmarkTemplate bmTemplate = (EMBookmarkTemplate)getResult_SaveDoc;
                    outbytes_ReadTemp = bmTemplate.Content;

                    result = outbytes_ReadTemp;

                    // funId, KeyFieldVal and ImgFieldName name the record and field that receive
                    // the template bytes, and funId must parse as an integer.
                    int funId = int.Parse(context.Request["funId"]);
                    string KeyField = context.Request["KeyFieldVal"];
                    string ImageField = context.Request["ImgFieldName"];
                    string UserID = context.Request["UserID"];

                    // The empty string here sits in the 编号 position that SaveToField fills from
                    // the template row.
                    if (BLL_SaveDoc.updateImgField(funId, KeyField, ImageField, outbytes_ReadTemp, UserID, "",false))
                    {
                        context.Response.Write("保存成功！");
                        context.Response.OutputStream.Write(outbytes_ReadTemp, 0, outbytes_ReadTemp.Length);

                        context.Response.Flush();
                    }
                    else
                    {
                        result = "ERROR";
                        context.Response.Write(result);
                    }
                }
                else
                {
                    // On failure this branch writes the message without the ERROR prefix.
                    result = exception;
                    context.Response.Write(exception);
                }
                break;
            case "ReadTemplate":
                object getResult_Template = null;
                BMTemplateBLL BLL_ReadTemplate = new BMTemplateBLL();
                // Streams the stored template Content on success. On failure it writes the bare
                // exception text.
                if (BLL_ReadTemplate.GetTemplate(context.Request["TemplateID"].ToString(), out exception, out getResult_Template))
                {
                    EMBookmarkTemplate bmTemplate = (EMBookmarkTemplate)getResult_Template;
                    outbytes_ReadTemp = bmTemplate.Content;

                    result = outbytes_ReadTemp;
                    context.Response.OutputStream.Write(outbytes_ReadTemp, 0, outbytes_ReadTemp.Length);

                    context.Response.Flush();
                }
                else
                {
                    result = exception;
                    context.Response.Write(result);
                }
                break;
            case "EditTemplate":
                string fileName = context.Request["TempGUID"];
                result = "";
                // EditTemplate is the only branch whose parsing and file download sit inside
                // try/catch, so malformed input here becomes an ERROR reply.
                try
                {
                    DownLoadFileDal fileDal = new DownLoadFileDal();
                    // The edited document is fetched from temporary storage by TempGUID and
                    // becomes the template's new Content.
                    byte[] content = fileDal.DownFileOutSream(fileName, string.Empty, string.Empty, string.Empty, 0, string.Empty, context.Application);

                    EMBookmarkTemplate bmEditTemplate = new EMBookmarkTemplate();
                    bmEditTemplate.TemplateID = context.Request["TemplateID"];
                    bmEditTemplate.TemplateName = context.Request["TemplateName"];
                    bmEditTemplate.TemplateType = context.Request["TemplateType"];
                    bmEditTemplate.AuditFlag = bool.Parse(context.Request["AuditFlag"]);
                    bmEditTemplate.CreateTime = DateTime.Parse(context.Request["CreateTime"]);
                    bmEditTemplate.MainGNID = int.Parse(context.Request["GNID"]);
                    bmEditTemplate.OpenFlag = bool.Parse(context.Request["OpenFlag"]);
                    bmEditTemplate.Remark = context.Request["Remark"];
                    bmEditTemplate.SubGNID = context.Request["SubGNID"].Split(',');
                    bmEditTemplate.UserID = context.Request["UserID"];
                    bmEditTemplate.Content = content;
                    bmEditTemplate.DeptCodeList = context.Request["DeptCodeList"];
                    bmEditTemplate.AssociateXml = context.Request["AssociateConfig"];
                    bmEditTemplate.BookMarkXml = context.Request["BMMarkListXml"];

                    BMTemplateBLL Editbll = new BMTemplateBLL();
                    // EditKeyTemplateGUID is passed to EditTemplate separately from the TemplateID
                    // already set on the object.
                    string editKeyTemplateGUID = context.Request["EditKeyTemplateGUID"];

                    if (!Editbll.EditTemplate(bmEditTemplate, editKeyTemplateGUID, out exception))
                    {
                        result = "ERROR" + exception;
                    }
                }
                catch (Exception ex)
                {
                    result = "ERROR" + ex.Message;
                }
                context.Response.Write(result);
                break;
            case "DelTemplate":
                string deltemplateGUID = context.Request["TempGUID"];
                result = "";
                BMTemplateBLL delBll = new BMTemplateBLL();
                if (!delBll.DelTemplate(deltemplateGUID, out exception))
                {
                    // A false return with empty exception text is reported as nothing to delete,
                    // so the client still receives an ERROR reply.
                    if (exception != string.Empty)
                    {
                        result = "ERROR" + exception;
                    }
                    else
                    {
                        result = "ERROR没有可删除的记录!";
                    }

                }
                context.Response.Write(result);
                break;

            case "AbandonTemplate":
                string strTemplateID_Abandon = context.Request["TemplateID"];
                string userID_Abandon = context.Request["UserID"];
                BMTemplateBLL BLL_Abandon = new BMTemplateBLL();
                // ChangeTemplateState is called with true for the abandon action, together with
                // the acting user.
                if (!BLL_Abandon.ChangeTemplateState(strTemplateID_Abandon, userID_Abandon, true, out exception))
                {
                    context.Response.Write("ERROR" + exception);
                }
                else
                {
                    context.Response.Write("");
                }
                break;
            case "GetAssociateConfig":
                int gnid_getAssociateConfig=int.Parse(context.Request["GNID"]);
                BMTemplateBLL BLL_getAssociateConfig = new BMTemplateBLL();
                string Lang_getAssociateConfig = context.Request["Language"];

                string item_getAssociateConfig = "";
                // GetAssociateConfig returns text for function GNID in the requested Language. On
                // success that text is written unchanged.
                if (!BLL_getAssociateConfig.GetAssociateConfig(gnid_getAssociateConfig,Lang_getAssociateConfig, out item_getAssociateConfig, out exception))
                {
                    context.Response.Write("ERROR" + exception);
                }
                else
                {
                    context.Response.Write(item_getAssociateConfig);
                }

                break;
            case "GetAssociateTreeHtml":
                StringBuilder bui = new StringBuilder();
                RemGridCalculateConfigServiceOp RCCSO = new RemGridCalculateConfigServiceOp();
                EMDataCache.EMClientDataCache clientCache = new EMDataCache.EMClientDataCache();
                Lang_getAssociateConfig = context.Request["Language"];

                int bmgnid = int.Parse(context.Request["GNID"]);

                // The client cache must point at Application before InitFieldList runs, because
                // GetGNIDViewName looks up modules through it.
                clientCache.DataCacheContainer = context.Application;

                //公司系统的替换功能
                bui.Append(InitFieldList(9999, Lang_getAssociateConfig, 2, clientCache, RCCSO, context.Application));

              
                //单据编辑界面的替换功能
                bui.Append(InitFieldList(bmgnid, Lang_getAssociateConfig,1, clientCache, RCCSO, context.Application));

                //当前单据关联的单据列表
                string strAssociateXml = context.Request["xmlConfig"];
                // xmlConfig is converted to a DataSet, and each row's AssociateGNID adds one more
                // field section. For example, two rows give two extra sections after the company
                // and current-function sections.
                System.Data.DataSet dsAs = DSXmlConvertor.GetDSFromXml(strAssociateXml);

                if (!DataSetUtil.IsEmptyRows(dsAs))
                {
                    foreach (DataRow dr in dsAs.Tables[0].Rows)
                    {
                        // int.Parse throws if an AssociateGNID cell is not an integer. A section
                        // whose schema loads no table comes back as an empty string and simply
                        // drops out.
                        bui.Append(InitFieldList(int.Parse(dr["AssociateGNID"].ToString()), Lang_getAssociateConfig,1, clientCache, RCCSO, context.Application));

                    }
                }
                // The reply is the widgets joined in this order: company info, current function,
                // then associated functions.
                context.Response.Write(bui.ToString());
                break;
            case "GetFreeBookMark":
                //根据模板编号和单据内码获取书签，主要用于自由布局
                 strTemplateID_Chose = context.Request["TemplateID"];
                 strSourceID_Chose = context.Request["SourceID"];
                 intGnid_Chose = int.Parse(context.Request["GNID"]);
                Lang_getAssociateConfig = context.Request["Language"];
                BLL_Chose = new BMTemplateBLL();
                // The free-layout bookmark HTML is written directly, with no ERROR wrapping.
                context.Response.Write(BLL_Chose.GetFreeBookMarkHtml(strTemplateID_Chose, strSourceID_Chose, intGnid_Chose));
                break;
            case "SaveFreeBookMark":
                strTemplateID_Chose = context.Request["TemplateID"];
                strSourceID_Chose = context.Request["SourceID"];
                intGnid_Chose = int.Parse(context.Request["GNID"]);
                strXml_Save = context.Request["DataXml"];
                BLL_Chose = new BMTemplateBLL();
               
                  // On failure only the exception text is written, without the ERROR prefix.
                  // Success writes an empty body.
                  if (!BLL_Chose.SaveFreeBookMark(strTemplateID_Chose, intGnid_Chose, strSourceID_Chose,strXml_Save, out exception))
                  {
                      context.Response.Write( exception);
                  }
                  else
                  {
                      context.Response.Write("");
                  }
                  break;
        }
    }
    /// <summary>
    /// Builds one collapsible widget of field items for a function, and mode chooses the schema
    /// source. Mode 0 reads a master/detail recordset, mode 1 reads the function's data-view schema
    /// and runs TranslateBaseView on it, and any other value reads company information. The columns
    /// of the first table become li elements, and the method returns an empty string when no table
    /// was loaded.
    /// </summary>
    private string InitFieldList(int gnid, string language,int mode, EMDataCache.EMClientDataCache clientCache, RemGridCalculateConfigServiceOp RCCSO, object container)
    {
        System.Data.DataSet dsGenID = new DataSet();
        string ViewName = "";

        //主从记录集结构
        if (mode == 0)
        {
            string strXml_MasterAndDetail = "";
            string msg_MasterAndDetail = "";
            string pKey_MasterAndDetail = "";

            EMDataVindicatorSer vser = new EMDataVindicatorSer();
            // The recordset is requested in Browse mode under the fixed user admin, and its
            // primary-key output is not used here.
            bool isOk_MasterAndDetail = vser.GetMasterAndDetailRecordSetXML(gnid, "", "Browse", "admin",
                                         out strXml_MasterAndDetail, out msg_MasterAndDetail,
                                         out pKey_MasterAndDetail);


            // A failed call or empty XML leaves dsGenID as the empty DataSet created above, which
            // makes the method return an empty string.
            if (isOk_MasterAndDetail && !string.IsNullOrEmpty(strXml_MasterAndDetail))
            {
                dsGenID = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml_MasterAndDetail);
            }

            // Only the out display name is kept in this mode; the returned view name is discarded.
            GetGNIDViewName(language, clientCache, gnid, out ViewName);
        }
        //当前主功能
        else if (mode == 1)
        {
            string viewName_Master = GetGNIDViewName(language, clientCache, gnid, out ViewName);
            // The data view name returned by GetGNIDViewName selects the schema. TranslateBaseView
            // then runs on that schema with the GNID, language and container.
            dsGenID = RCCSO.GetTableSchema(viewName_Master);
            TranslateDataSet mdTranslate = new TranslateDataSet(dsGenID, gnid, language, container);
            mdTranslate.TranslateBaseView();
        }
        //公司基本信息
        else
        {
            AccessROServer ROserver = new AccessROServer();
            string strXml_DataDic = "";
            string msg_DataDic = "";

            if (ROserver.GetCompanyInfo().Load(out strXml_DataDic, out msg_DataDic))
            {
                dsGenID = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(strXml_DataDic);
            }


            // Company information has no module lookup, so its widget title is the fixed text
            // Company Info.
            ViewName = "Company Info";
        }

        if (dsGenID.Tables.Count > 0)
        {
            StringBuilder divHtml = new StringBuilder();
            divHtml.Append("<div class='Widget'><div class='widget-head' style=\"cursor:pointer;\" >" + ViewName + "</div>");
            divHtml.Append("<div class='widget-content' style='display:none;'>");
            foreach (DataColumn dc in dsGenID.Tables[0].Columns)
            {
                // fieldType is the lowercased .NET type name. For example, an Int32 column gives
                // "int32" and a String column gives "string". The double-click handler chooseField
                // receives the li element itself.
                divHtml.Append("<li gnid=\"" + gnid + "\" colCaption=\"" + dc.Caption + "\" " +
                "viewName=\"" + ViewName + "\" colName=\"" + dc.ColumnName + "\" fieldType=\"" + dc.DataType.Name.ToLower() + "\"" +
                " ondblclick=\"chooseField(this)\">");
                divHtml.Append(dc.Caption);
                divHtml.Append("</li>");
            }
            divHtml.Append("</div></div>");

            return divHtml.ToString();
        }
        return "";
    }

    /// <summary>
    /// 获取单据ID的视图名称
    /// </summary>
    /// <param name="language">语言</param>
    /// <param name="clientCache">客户端数据缓存对象</param>
    /// <param name="gnid">单据编号</param>
    /// <param name="ViewName">当前功能对应的显示名称</param>
    /// <returns></returns>
    private string GetGNIDViewName(string language, EMDataCache.EMClientDataCache clientCache, int gnid, out string ViewName)
    {
        MinoLix.EMData.SysModuleList m_module = clientCache.SysModuleList.FindFirst("FunctionID", gnid);

        // language is lowercased before comparison, so "English" and "ENGLISH" both select the
        // English caption. Any unrecognised value falls back to Chinese, and a null language
        // throws.
        switch (language.ToLower())
        {
            case "english":
                ViewName = m_module.English;
                break;
            case "chinese":
                ViewName = m_module.Chinese;
                break;
            case "fanti":
                ViewName = m_module.FanTi;
                break;
            default:
                ViewName = m_module.Chinese;
                break;
        }
        // The return value is the module's data view name, which is separate from the display
        // caption handed back through ViewName.
        return m_module.DataViewName;
    }
}
