/*
 * Serves the AJAX requests of a contract-draft template designer. ReturnAjaxValue reads the
 * MainName request value and sends it to one handler method, and the string that handler returns
 * becomes the response text. Each handler gets its inputs in one of two ways: from query or form
 * values through HttpContext.Current.Request, or from an XML body read off the request input
 * stream. It then calls a remote service obtained from a new AccessROServer and turns the
 * service's boolean result and out error message into a string. That string may be an id, "true",
 * "1", "ERROR" plus the message, or an HTML or JSON fragment built from DataSets decoded from XML.
 * No state is kept between calls, so handlers can be called in any order; each one creates its own
 * AccessROServer and service proxy.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

namespace RalroRiaV11
{
   /// <summary>
   /// ContractDraftdDisposer 的摘要说明
   /// </summary>
    public class ContractDraftdDisposer
    {
        /// <summary>
        /// The constructor sets nothing up. Every handler reads what it needs from the current
        /// request when it is called, so one instance can serve any handler.
        /// </summary>
        public ContractDraftdDisposer()
        {
        }

        /// <summary>
        /// Returns the text the caller writes back to the client. MainName is read from
        /// HttpContext.Current and trimmed, so a request without MainName throws a
        /// NullReferenceException at Trim. The context parameter is used only to set response
        /// headers and to read request bodies.
        /// </summary>
        public string ReturnAjaxValue(System.Web.HttpContext context)
        {
            // Stays empty when MainName matches no case. The default branch therefore answers with
            // an empty string, not an error marker.
            string returnValue = "";
            //条款类别函数名
            string MainName = System.Web.HttpContext.Current.Request["MainName"].Trim();
            // Matching is exact and case-sensitive. For example, "sortitem" does not reach
            // SortItem and falls through to the empty default result.
            switch (MainName)
            {
               // Creates a new draft id. The response is either the GUID text or "ERROR" followed
               // by the service message.
               case "RecodeContractDraftUrl":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    // SortItem already returns a string, so calling ToString here does not change
                    // the value.
                    returnValue = RecodeContractDraftUrl().ToString();
                    break;
                case "SortItem":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    returnValue = SortItem().ToString();
                    break;
                // This branch sets no cache headers. Its input comes from the XML request body,
                // not from query values.
                case "UpdateTemplate":
                    returnValue = UpdateTemplate(context);
                    break;
                case "GetTemplate":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    // GetTemplate returns an empty DataSet when the service call fails. That
                    // DataSet is handed to the grid creator as is, and the grid's content-table
                    // HTML is the response.
                    returnValue = (new ContractDraftTempletGridCreatOr().GetContractEMGrid(GetTemplate())).GetContentTableHtml();
                    break;
                case "AddTemplate":
                    returnValue = AddTemplate(context);
                    break;
                case "DeleteTemplate":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    // bool.ToString gives "True" or "False" with a capital first letter. This
                    // differs from the lowercase "true" that the XML-body handlers such as
                    // DeleteItem return, so client checks must match each handler's casing.
                    bool value = DeleteTemplate();
                    returnValue = value.ToString();
                    break;
                case "AddItem":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    // Like DeleteTemplate, this returns "True" or "False". No service error text
                    // reaches the client.
                    bool AddItemValue = AddItem();
                    returnValue = AddItemValue.ToString();
                    break;
                case "GetItem":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    // Returns the HTML list items for the template's clauses, or the service's
                    // dsStr text when the lookup fails.
                    returnValue = GetItem();
                    break;
                case "DeleteItem":
                    // DeleteItem returns "true", "ERROR" plus a message, or an empty string when
                    // the ItemId in the body is zero or negative.
                    returnValue = DeleteItem(context);
                    break;
                case "AddItemPart":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    bool AddItemPartValue = AddItemPart();
                    returnValue = AddItemPartValue.ToString();
                    break;
                case "SlectTemplateItem":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                     // Uses the same grid rendering as GetTemplate, but the DataSet comes from
                     // SlectTemplateItem, filtered by template id and item id.
                     returnValue =(new ContractDraftTempletGridCreatOr().GetContractEMGrid(SlectTemplateItem())).GetContentTableHtml();
                    break;
                case "GetItemPart":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    returnValue = GetItemPart();
                    break;
                case "DeleteItemPart":
                    // This branch takes its ids from an XML body and sets no cache headers.
                    returnValue = DeleteItemPart(context);
                    break;
                case "UpdateItemPart":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    bool UpdateItemPartValue = UpdateItemPart();
                    returnValue = UpdateItemPartValue.ToString();
                    break;
                case "UpdateItem":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    bool UpdateItemValue = UpdateItem();
                    returnValue = UpdateItemValue.ToString();
                    break;
                // The MainName case is GetDraftText, but it calls InsertRecordToTemplateVariable.
                // The response is "Ok", the service error text, or "Error".
                case "GetDraftText": //当前有草案的条款段变量增加一条值记录
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    returnValue =InsertRecordToTemplateVariable();
                    break;
                case "GetHTDraft"://获取草案变量列表
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                     // Returns the first table of the draft record as JSON, or an empty string
                     // when draftID is empty.
                     returnValue = GetHTDraft();
                    break;
                case "GetHTDraftProduct":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    // This is the only branch that sets a content type. It marks the raw XML
                    // string from GetHTDraftProduct as text/xml.
                    context.Response.ContentType = "text/xml;charset='UTF-8'";
                    returnValue = GetHTDraftProduct();
                    break;
                case "UpdateContractDaft":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    bool UpdateContractDaftValue = UpdateContractDaft();
                    returnValue = UpdateContractDaftValue.ToString();
                    break;
                case "JieXiXml":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    // Returns a JSON array of one object that maps variable ids to names, or an
                    // empty string when the draft has no value list.
                    returnValue = JieXiXml();
                    break;
                case "GetContrantDraft":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                     // The integer is 0, 1 or 2, as worked out in GetContrantDraft, and is sent
                     // back as its decimal text.
                     int Value = GetContrantDraft();
                     returnValue = Value.ToString();
                    break;
                case "GetVarList":
                    //HTTP禁止缓存
                    context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                    context.Response.CacheControl = "no-Cache";
                    context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                    returnValue = GetVarList();
                    break;
               case "ModifySelectionStyle":
                    // From here on the branches call ClearHttpCache instead of repeating the three
                    // header lines inline; the effect is the same.
                    ClearHttpCache(context);
                        // The selection-style and item-style handlers answer "1" on success and
                        // the raw error message on failure, with no "ERROR" prefix.
                        returnValue = ModifySelectionStyle(context);
                        break;
                case "DeleteSelectionStyle":
                        ClearHttpCache(context);
                        returnValue = DeleteSelectionStyle(context);
                        break;
                case "AddItemStyle":
                        ClearHttpCache(context);
                        returnValue = AddItemStyle(context);
                        break;
                case "EditItemStyle":
                        ClearHttpCache(context);
                        returnValue = EditItemStyle(context);
                        break;
                case "RefreshItemStyleGrid":
                        ClearHttpCache(context);
                        returnValue = RefreshItemStyleGrid(context);
                        break;
                case "DelItemStyle":
                        ClearHttpCache(context);
                        returnValue = DelItemStyle(context);
                        break;
                case "DelGlobalItemStyle":
                        ClearHttpCache(context);
                        returnValue = DelGlobalItemStyle(context);
                        break;
                case "GetGlobalItemStyleGridContentHtml":
                        ClearHttpCache(context);
                        returnValue = GetGlobalItemStyleGridContentHtml(context);
                        break;
                case "GlobalModifySelectionStyle":
                        ClearHttpCache(context);
                        returnValue = GlobalModifySelectionStyle(context);
                        break;
                case "ClearContractDraftTemplate":
                        ClearHttpCache(context);
                        // ClearContractDraftTemplate returns false both when the service fails and
                        // when draftID is empty, so the client cannot tell these cases apart.
                        bool ClearContractDraftTemplateValue = ClearContractDraftTemplate();
                        returnValue = ClearContractDraftTemplateValue.ToString();
                        break;
                case "SaveNumRuleConfig":
                        // SetDraftNumRole returns an empty string on success and the service
                        // message on failure.
                        returnValue = SetDraftNumRole(context);
                        break;
                case "GetNumRuleConfigByID":
                        returnValue = GetNumRuleConfigByID(context);
                        break;
                case "DelNumRule":
                        // A successful delete replaces "true" with the refreshed numbering-rule
                        // list HTML. The client therefore gets either the list HTML or an
                        // "ERROR"-prefixed message, never the bare "true".
                        string DelNumRuleResult = DelNumRule(context);
                        if (DelNumRuleResult == "true")
                        {
                            returnValue = GetNumRuleListHtml();
                        }
                        else
                        {
                            returnValue = DelNumRuleResult;
                        }
                        break;
                case "SaveNumRule":
                        // Save follows the same pattern as delete: on success the client receives
                        // the re-rendered list HTML from GetNumRuleListHtml.
                        string SaveNumRuleResult = SaveNumRule(context);
                        if (SaveNumRuleResult == "true")
                        {
                            returnValue = GetNumRuleListHtml();
                        }
                        else
                        {
                            returnValue = SaveNumRuleResult;
                        }
                        break;
                case "AddFreeLayoutTableItem":
                        // The layout-table handlers below set no cache headers. Most of them read
                        // an XML body from the request stream.
                        returnValue = AddFreeLayoutTableItem(context);
                        break;
                case "GetLayOutTable":
                        returnValue = GetLayOutTableHtml(context);
                        break;
                case "SetFreeLayoutTableCell":
                        // SetFreeLayoutTableCell, SetFreeLayoutTableStyle, SetFreeLayoutTableRow
                        // and SetFreeLayoutTableColumn apply a change and then return the new
                        // preview HTML of the layout table, so the client can replace the table in
                        // one round trip.
                        returnValue = SetFreeLayoutTableCell(context);
                        break;
                case "AddLayOutItemPart":
                        returnValue = AddLayOutItemPart(context);
                        break;
                case "DelLayOutItemPart":
                        returnValue = DelLayOutItemPart(context);
                        break;
                case "DelLayOutItem":
                        returnValue = DelLayOutItem(context);
                        break;
                case "SetFreeLayoutTableStyle":
                        returnValue = SetFreeLayoutTableStyle(context);
                        break;
                case "SetFreeLayoutTableRow":
                        returnValue = SetFreeLayoutTableRow(context);
                        break;
                case "SetFreeLayoutTableColumn":
                        returnValue = SetFreeLayoutTableColumn(context);
                        break;
                case "SortItemPart":
                        // On success this returns a fixed success message text, not "true".
                        returnValue = SortItemPart(context);
                        break;
                case "RefreshLeftLI":
                        // The response has list HTML, then the separator "<>&", then
                        // "templateId,type,itemId" for the selected clause.
                        returnValue = RefreshLeftLI(context);
                        break;
                case "RefreshVarUsingField":
                        returnValue = RefreshVarUsingField(context);
                        break;
                case "SaveDrafrDoc":
                        // SaveDrafrDoc and SaveDrafrPDF share one body layout and differ only in
                        // the format string passed to the service.
                        returnValue = SaveDrafrDoc(context);
                        break;
                case "SaveDrafrPDF":
                        returnValue = SaveDrafrPDF(context);
                        break;
                default:
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// 生成新的草案记录
        /// </summary>
        /// <returns></returns>
        public string RecodeContractDraftUrl()
        {
            // An empty string is replaced on every path: either by the new id or by an "ERROR"
            // message.
            string returnValue = "";
            AccessROServer accessROServer = new AccessROServer();
            // The URL-check service records the generated id. The id is returned to the client
            // only when that recording succeeds.
            MinoLix.FormatDraft.IDraftUrlCheckService iDraftUrlCheckService = accessROServer.GetContraftDraftUrl();
            // Guid.ToString uses the default hyphenated 36-character format, for example
            // xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx. This exact text is both stored and returned.
            System.Guid gu = System.Guid.NewGuid();
            string id = gu.ToString();
            string errMsg;
            if (iDraftUrlCheckService.RecordContractDraftUrlSign(id, out errMsg))
            {
                returnValue = id;
            }
            else
            {
                // The "ERROR" prefix is glued directly to the message with no separator. Clients
                // test for the prefix to tell an error from an id.
                returnValue = "ERROR" + errMsg;
            }
            return returnValue;
        }

        /// <summary>
        /// Asks the template service to clear the template of a draft. The draft is identified by
        /// the draftID value, and GNID is passed to the service as the type.
        /// </summary>
        public bool ClearContractDraftTemplate()
        {
            string Tid = System.Web.HttpContext.Current.Request["draftID"];
            // GNID is parsed before draftID is checked, so a missing or non-numeric GNID throws
            // even when draftID is empty.
            int Type = int.Parse(System.Web.HttpContext.Current.Request["GNID"]);
            string errMessage = "";
            bool ret = false;
            // When draftID is missing or empty, no service call is made and false is returned.
            if (!string.IsNullOrEmpty(Tid))
            {
                AccessROServer accessROServer = new AccessROServer();
                MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
                ret = iContractItemService.ClearTemplate(Tid, Type, out errMessage);
                if (ret)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the templates of one category as a DataSet decoded from the service's XML. On
        /// failure it returns a new DataSet with no tables.
        /// </summary>
        public DataSet GetTemplate()
        {
            StringBuilder TableHtml = new StringBuilder();
            DataSet ds = new DataSet();
            // Calling ToString on a missing CategoryID value throws a NullReferenceException
            // before any service call.
            string cateId = System.Web.HttpContext.Current.Request["CategoryID"].ToString();
            // int.Parse throws on a missing or non-numeric GNID, so callers must always send it.
            int Type = int.Parse(System.Web.HttpContext.Current.Request["GNID"]);
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
            string errMsg = "";
            string dsStr = "";
            // Only a successful lookup replaces the empty DataSet. The error message from the
            // service is not passed on.
            if (iContractItemService.GetTemplateByCategory(cateId, Type, out errMsg, out dsStr))
            {
                ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsStr);
            }
            return ds;
        }

        /// <summary>
        /// Creates a template from an XML body whose elements are found by name through
        /// XmlOperator.GetInnerText. On success it returns the id the service assigns; otherwise it
        /// returns "ERROR" plus the message.
        /// </summary>
        public string AddTemplate(System.Web.HttpContext context)
        {
            string returnValue = "";
            // The whole request body is read as one XML string. The body is expected to hold every
            // element read below.
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string name = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "name");
            string type = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "type");
            // bool.Parse accepts only "true" or "false" in any letter case. Values such as "1" or
            // an empty element throw a FormatException.
            bool pub = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "pub"));
            bool check = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "check"));
            // Convert.ToDateTime and the decimal.Parse calls below use the server's current
            // culture. A margin such as "2.5" therefore depends on the culture's decimal
            // separator.
            DateTime date1 = Convert.ToDateTime(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "date1"));
            DateTime date2 = Convert.ToDateTime(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "date2"));
            string person = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "person");
            string remarks = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "remarks");
            // PaperType, Orientation and ModuleUsingFunID must be integer text. The six margin and
            // size values are parsed as decimals so that fractions are kept.
            int PaperType = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "PaperType"));
            int Orientation = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "Orientation"));
            decimal TopSide = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TopSide"));
            decimal BottomSide = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "BottomSide"));
            decimal LeftSide = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "LeftSide"));
            decimal RightSide = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "RightSide"));
            decimal HeaderHeight = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "HeaderHeight"));
            decimal FooterHeight = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "FooterHeight"));
            decimal PaperWidth = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "PaperWidth"));
            decimal PaperHeight = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "PaperHeight"));
            int ModuleUsingFunID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ModuleUsingFunID"));
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
            string errMsg = "";
            string NewTemplateId = "";
            // The service fills NewTemplateId through the out parameter. That value is what the
            // client receives on success.
            bool ret = iContractItemService.AddTemplate(name,type,pub,check,date1,date2,person,remarks,PaperType,Orientation,TopSide,
                BottomSide,LeftSide,RightSide,HeaderHeight,FooterHeight,PaperWidth,
                PaperHeight,ModuleUsingFunID,out NewTemplateId,out errMsg);
            if (ret)
            {
                returnValue = NewTemplateId;
            }
            else
            {
                returnValue = "ERROR" + errMsg;
            }
            return returnValue;
        }

        /// <summary>
        /// Updates an existing template from an XML body with the same elements as AddTemplate,
        /// plus an id element. It returns "true" or "ERROR" plus the message.
        /// </summary>
        public string UpdateTemplate(System.Web.HttpContext context) 
        {
            string returnValue = "";
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            // The id stays a string. It is passed to the service after remarks, not first, so the
            // argument order differs from the field order in the body.
            string id = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "id");
            string name = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "name");
            string type = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "type");
            bool pub = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "pub"));
            bool check = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "check"));
            DateTime date1 = Convert.ToDateTime(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "date1"));
            DateTime date2 = Convert.ToDateTime(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "date2"));
            string person = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "person");
            string remarks = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "remarks");
            int PaperType = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "PaperType"));
            int Orientation = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "Orientation"));
            decimal TopSide = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TopSide"));
            decimal BottomSide = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "BottomSide"));
            decimal LeftSide = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "LeftSide"));
            decimal RightSide = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "RightSide"));
            decimal HeaderHeight = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "HeaderHeight"));
            decimal FooterHeight = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "FooterHeight"));
            decimal PaperWidth = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "PaperWidth"));
            decimal PaperHeight = decimal.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "PaperHeight"));
            int ModuleUsingFunID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ModuleUsingFunID"));
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
            string errMsg = "";
            // Besides the id, the parameters follow AddTemplate's order. Any new field must be
            // added at the matching position in both calls.
            bool ret = iContractItemService.UpdateTemplate(name, type, pub, check, date1, date2, person, remarks, id, PaperType, 
                Orientation, TopSide, BottomSide, LeftSide, RightSide, HeaderHeight, FooterHeight,PaperWidth,PaperHeight,ModuleUsingFunID,out errMsg);
            if (ret)
            {
                returnValue = "true";
            }
            else
            {
                returnValue = "ERROR" + errMsg;
            }
            return returnValue;
        }

        /// <summary>
        /// Deletes the template whose id is given in the tid value. Only the service's boolean
        /// result is returned; its error message is dropped.
        /// </summary>
        public bool DeleteTemplate()
        {
            string id = System.Web.HttpContext.Current.Request["tid"].ToString();
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
            string errMsg = "";
            return iContractItemService.DeleteTemplate(id, out errMsg);
        }

        /// <summary>
        /// Adds a clause to the template in tid. The clause's type, duty, name, sort number and
        /// TableJoin flag come from request values.
        /// </summary>
        public bool AddItem()
        {
            // The ToString calls throw when tid, itemType, selItemDuty, itemName or TableJoin is
            // missing. All of these must be sent.
            string TId = System.Web.HttpContext.Current.Request["tid"].ToString();
            string ItemType = System.Web.HttpContext.Current.Request["itemType"].ToString();
            string ItemDuty = System.Web.HttpContext.Current.Request["selItemDuty"].ToString();
            string ItemName = System.Web.HttpContext.Current.Request["itemName"].ToString();
            // Convert.ToInt32 turns a missing number into 0, but an empty string throws a
            // FormatException.
            int number = Convert.ToInt32(System.Web.HttpContext.Current.Request["number"]);
            //是否用段落拼接本条目,用、;隔开，换行
            bool TableJoin = bool.Parse(System.Web.HttpContext.Current.Request["TableJoin"].ToString());
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractItemService iContractItemService = accessROServer.GetItemServer();
            string errMsg = "";
            return iContractItemService.AddItem(ItemName, TId, ItemType, ItemDuty, number,TableJoin, out errMsg);
        }

        /// <summary>
        /// Updates a clause's name, sort number and TableJoin flag. The service identifies the
        /// clause by the itemID value alone.
        /// </summary>
        public bool UpdateItem()
        {
            string TId = System.Web.HttpContext.Current.Request["tid"];
            // A missing itemID becomes 0 through Convert.ToInt32 and is passed on as is.
            int ItemId = Convert.ToInt32(System.Web.HttpContext.Current.Request["itemID"]);
            string ItemName = System.Web.HttpContext.Current.Request["itemName"].ToString();
            int number = Convert.ToInt32(System.Web.HttpContext.Current.Request["number"]);
            bool TableJoin = bool.Parse(System.Web.HttpContext.Current.Request["TableJoin"].ToString());
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractItemService iContractItemService = accessROServer.GetItemServer();
            string errMsg = "";
            return iContractItemService.UpdateItem(ItemId, ItemName, number, TableJoin, out errMsg);
        }

        /// <summary>
        /// Builds one HTML list item per clause of the template in tid. Each item holds a link that
        /// carries the clause and template ids for the client's GetItemPart handler.
        /// </summary>
        public string GetItem()
        {
            StringBuilder strBuilder = new StringBuilder();
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractItemService iContractItemService = accessROServer.GetItemServer();
            string cateId = System.Web.HttpContext.Current.Request["tid"].ToString();
            string errMsg = "";
            string dsStr = "";
            // On failure dsStr is returned exactly as the service left it, in place of the list
            // HTML.
            if (iContractItemService.GetItemByTid(cateId, out errMsg, out dsStr))
            {
                 // Only the first table of the decoded DataSet is read.
                 DataTable dt = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsStr).Tables[0];
                 if (dt.Rows.Count > 0)
                 {
                     for (int i = 0; i < dt.Rows.Count; i++)
                     {
                         // The last row is drawn in red and all others in blue. With three rows,
                         // rows 0 and 1 are blue and row 2 is red, which marks the most recent
                         // clause when the service returns them in that order.
                         if (i == dt.Rows.Count - 1)
                         {
                             // The link text is "(序号)条款名称"; for example, 序号 2 and name Payment
                             // render as "(2)Payment". The four values are HTML-encoded before
                             // they are placed in the attributes and the text.
                             strBuilder.Append(string.Format("<li style=\"height:25px; font-family:Arial Greek; font-size:10px;\"><a href=\"javascript:void(0)\"" +
                             " style=\"color:red\" ItemId=\"{0}\" TId=\"{2}\" onclick=\"GetItemPart(this)\">({3}){1}</a></li>", System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["条款编号"].ToString()),
                              System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["条款名称"].ToString()), System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["合同模板编号"].ToString()), System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["序号"].ToString())));
                         }
                         else
                         {
                             strBuilder.Append(string.Format("<li style=\"height:25px; font-family:Arial Greek; font-size:10px;\"><a href=\"javascript:void(0)\"" +
                             " style=\"color:blue\" ItemId=\"{0}\" TId=\"{2}\" onclick=\"GetItemPart(this)\">({3}){1}</a></li>", System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["条款编号"].ToString()),
                             System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["条款名称"].ToString()), System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["合同模板编号"].ToString()), System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["序号"].ToString())));
                         }
                     }
                 }
                 // A successful lookup with zero rows leaves the builder empty, so the response is
                 // an empty string.
                 dsStr = strBuilder.ToString();
            }

            return dsStr;
        }

        /// <summary>
        /// Adds one part to a clause. The ItemVarPart value chooses the kind: "文本" adds literal
        /// text, and "变量" first creates a variable and then adds a part that refers to it. Any
        /// other value adds nothing and returns false.
        /// </summary>
        public bool AddItemPart()
        {
            string TId = System.Web.HttpContext.Current.Request["Tid"].ToString();
            // The Id request value is the clause id that both services receive.
            int ItemId = Convert.ToInt32(System.Web.HttpContext.Current.Request["Id"].ToString());
            string Part = System.Web.HttpContext.Current.Request["ItemVarPart"].ToString();
            string PartContent = System.Web.HttpContext.Current.Request["ItemPartContent"].ToString();
            string itemType = System.Web.HttpContext.Current.Request["HTItemType"].ToString();
            string name = System.Web.HttpContext.Current.Request["PartName"].ToString();
            string type = System.Web.HttpContext.Current.Request["VarType"].ToString();
            int length = 0; 
            // An empty VarLength leaves the length at 0. A missing VarLength throws at ToString
            // before this test.
            if (!string.IsNullOrEmpty(System.Web.HttpContext.Current.Request["VarLength"].ToString()))
            {
                 length = Convert.ToInt32(System.Web.HttpContext.Current.Request["VarLength"].ToString());
            }
            string property = System.Web.HttpContext.Current.Request["VarProperty"].ToString();
            string explain = System.Web.HttpContext.Current.Request["Explain"].ToString();
            // Convert.ToBoolean returns false for a missing bolNewPara, unlike bool.Parse used
            // elsewhere.
            bool newPara = Convert.ToBoolean(System.Web.HttpContext.Current.Request["bolNewPara"]);
            string SelectOptions = System.Web.HttpContext.Current.Request["StrSelectOptions"].ToString();
            string ImportTabName = System.Web.HttpContext.Current.Request["ImportTabName"].ToString();
            string ImportTabField = System.Web.HttpContext.Current.Request["ImportTabField"].ToString();
            string errMsg = "";
            bool ret = false;           
            int iVarID = 0;
            if (Part == "文本")
            {
                AccessROServer accessROServer = new AccessROServer();
                MinoLix.FormatDraft.IContractItemService iContractItemService = accessROServer.GetItemServer();
                // A text part takes its content from ItemPartContent and has variable id 0.
                ret = iContractItemService.AddTemplateItemPart(ItemId, TId, Part, PartContent, 0, itemType,newPara, out errMsg);
            }
            if (Part == "变量")
            {
                AccessROServer accessROServer = new AccessROServer();
                MinoLix.FormatDraft.IContractVarService iContractItemService = accessROServer.GetVarServer();
                // The variable service returns the new variable's id through iVarID. Empty strings
                // fill the three unused text parameters.
                ret = iContractItemService.AddTemplateItemVar(name, ItemId, TId, type, length, "", property, "", "", explain, SelectOptions,ImportTabName, ImportTabField, out errMsg, out iVarID);
                MinoLix.FormatDraft.IContractItemService iContractItemService2 = accessROServer.GetItemServer();
                // The && means the part is added only if the variable was created. The part's
                // content is the variable name, and it is linked by iVarID; a failed variable
                // creation returns false with nothing else done.
                ret = ret && iContractItemService2.AddTemplateItemPart(ItemId, TId, Part, name, iVarID, itemType, newPara, out errMsg);
            }

            return  ret;       
        }
        /// <summary>
        /// Returns the rows for one clause (id) of one template (tid) as a DataSet. On failure it
        /// returns an empty DataSet.
        /// </summary>
        public DataSet SlectTemplateItem()
        {
            StringBuilder TableHtml = new StringBuilder();
            DataSet ds = new DataSet();
            string TId = System.Web.HttpContext.Current.Request["tid"].ToString();
            // The id is read as a string and converted when it is passed, so a non-numeric id
            // throws a FormatException.
            string Id = System.Web.HttpContext.Current.Request["id"].ToString();
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
            string errMsg = "";
            string dsStr = "";
            if (iContractItemService.SlectTemplateItem(System.Convert.ToInt32(Id), TId, out dsStr, out errMsg))
            {
                ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsStr);
            }
            return ds;
        }

        /// <summary>
        /// Renders the parts of one clause as a row of clickable spans. Each span carries the
        /// part's ID and its position for the client's SetEmGridCss handler.
        /// </summary>
        public string GetItemPart()
        {
            StringBuilder strBuilder = new StringBuilder();
            DataSet ds = new DataSet();
            // A missing id becomes 0 through Convert.ToInt32 and is passed to the lookup as is.
            int Id = Convert.ToInt32(System.Web.HttpContext.Current.Request["id"]);
            string TId = System.Web.HttpContext.Current.Request["tid"].ToString();
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
            string errMsg = "";
            string dsStr = "";
            if (iContractItemService.SlectTemplateItem(Id, TId, out dsStr, out errMsg))
            {
                ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsStr);
                // The index counts rows in the order returned, starting at 0. It is written into
                // partIndex for every row, whatever the part type.
                int Index = 0;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // The row's ID becomes both the span id, with a span_ prefix, and the partID
                    // attribute. All spans share the class itemPart and the name itemName.
                    strBuilder.Append(string.Format("<span class=\"{1}\" id=\"span_{0}\" partID=\"{0}\"  partIndex=\"" + Index + "\" name=\"itemName\" onclick=\"SetEmGridCss(this)\" >",row["ID"].ToString(),"itemPart"));
                    if(row["条款段类型"].ToString()=="文本")
                    {
                        // Text parts show their HTML-encoded content.
                        strBuilder.Append(System.Web.HttpUtility.HtmlEncode(row["条款段内容"].ToString()));
                    }
                    if (row["条款段类型"].ToString() == "变量")
                    {
                        // Variable parts are wrapped as "<#name>": the wrapper is appended
                        // unencoded around the encoded name. A variable named Price becomes
                        // "<#Price>". A row of any other type gives an empty span.
                        strBuilder.Append("<#");
                        strBuilder.Append(System.Web.HttpUtility.HtmlEncode(row["条款段内容"].ToString()));
                        strBuilder.Append(">");
                    }
                    strBuilder.Append("</span>");
                    Index++;
                }
            }
            // Returns an empty string when the lookup fails or finds no parts.
            return strBuilder.ToString();
        }

        /// <summary>
        /// Deletes a clause named by TemplateId and ItemId in an XML body. It returns "true" or
        /// "ERROR" plus the message.
        /// </summary>
        public string DeleteItem(System.Web.HttpContext context)
        {
            string returnValue = "";
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string TemplateId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            string ItemId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemId");
            // An ItemId that is not numeric throws here. A value of zero or less skips the service
            // call and returns an empty string.
            if (Convert.ToInt32(ItemId) > 0)
            {
                AccessROServer accessROServer = new AccessROServer();
                MinoLix.FormatDraft.IContractItemService iContractItemService = accessROServer.GetItemServer();
                string errMsg = "";
                if (iContractItemService.DeleteItem(Convert.ToInt32(ItemId), TemplateId, out errMsg))
                {
                    returnValue = "true";
                }
                else
                {
                    returnValue = "ERROR" + errMsg;
                }            
            }

            return returnValue;
        }

        /// <summary>
        /// Deletes one clause part, named by TemplateId and ItemPartId in an XML body. It returns
        /// "true" or "ERROR" plus the message.
        /// </summary>
        public string DeleteItemPart(System.Web.HttpContext context)
        {
            string returnValue = "";
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string TemplateId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            // int.Parse throws when ItemPartId is empty or not numeric.
            int ItemPartId = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemPartId"));
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractItemService iContractItemService = accessROServer.GetItemServer();
            string errMsg = "";
            if (iContractItemService.DeleteTemplateItemPart(ItemPartId, TemplateId, out errMsg))
            {
                returnValue = "true";
            }
            else
            {
                returnValue = "ERROR" + errMsg;
            }
            return returnValue;
        }

        /// <summary>
        /// Saves an edited clause part and keeps its variable record in step with its kind. The
        /// varID value tells whether the part was a variable before (above 0) or not (0 or less).
        /// </summary>
        public bool UpdateItemPart()
        {
            bool returnValue = false;
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractItemService iContractItemService = accessROServer.GetItemServer();
            string Part = System.Web.HttpContext.Current.Request["ItemVarPart"].ToString();
            string PartContent = System.Web.HttpContext.Current.Request["itemPartContent"].ToString();
            string type = System.Web.HttpContext.Current.Request["VarType"].ToString();
            int length = 0;
            // As in AddItemPart, an empty VarLength gives 0, and a missing one throws at ToString.
            if (!string.IsNullOrEmpty(System.Web.HttpContext.Current.Request["VarLength"].ToString()))
            {
                length = Convert.ToInt32(System.Web.HttpContext.Current.Request["VarLength"].ToString());
            }
            string property = System.Web.HttpContext.Current.Request["VarProperty"].ToString();
            string explain = System.Web.HttpContext.Current.Request["Explain"].ToString();
            string TId = System.Web.HttpContext.Current.Request["Tid"].ToString();
            int Id = Convert.ToInt32(System.Web.HttpContext.Current.Request["Id"].ToString());
            string itemType = System.Web.HttpContext.Current.Request["HTItemType"].ToString();
            // varID and itemID must both be numeric text. Convert.ToInt32 on a non-empty
            // non-number throws a FormatException.
            int varId = Convert.ToInt32(System.Web.HttpContext.Current.Request["varID"].ToString());
            int ItemId = Convert.ToInt32(System.Web.HttpContext.Current.Request["itemID"].ToString());
            bool newPara = Convert.ToBoolean(System.Web.HttpContext.Current.Request["bolNewPara"]);
           string SelectOptions = System.Web.HttpContext.Current.Request["StrSelectOptions"].ToString();
           string ImportTabName = System.Web.HttpContext.Current.Request["ImportTabName"].ToString();
           string ImportTabField = System.Web.HttpContext.Current.Request["ImportTabField"].ToString();
            // For a text part, the variable id is set to 0 and the content from itemPartContent is
            // stored as literal text.
            if (Part == "文本")
            {
                string errMsg = "";
                // The part row is updated before any variable is removed, so the && below runs the
                // delete only after the update succeeds.
                returnValue = iContractItemService.UpdateTemplateItemPart(TId, Id,ItemId, Part, PartContent, 0, itemType, newPara, out errMsg);
                if (varId > 0 )
                {//如果之前该段为变量，现在为转换为文本类型，需要删除之前的变量表
                    returnValue = returnValue && iContractItemService.DelateItemVar(TId,varId, out errMsg);
                }
                return returnValue;
            }
            if (Part == "变量")
            {
                //如果变量之前就存在
                if (varId > 0)
                {
                   
                    //修改
                    string errMsg = "";
                    // An existing variable keeps its id: the part row is updated with varId, and
                    // the variable record is then renamed to PartContent with the new settings.
                    returnValue = iContractItemService.UpdateTemplateItemPart(TId, Id,ItemId, Part, PartContent, varId, itemType, newPara, out errMsg);
                    MinoLix.FormatDraft.IContractVarService iContractItemService2 = accessROServer.GetVarServer();
                    // The && skips the variable update when the part update failed. Both steps
                    // must succeed for true.
                    returnValue = returnValue && iContractItemService2.UpdateTemplateItemVar(varId, PartContent, Id, TId, type, length,"", property, "", "", explain,SelectOptions, ImportTabName, ImportTabField, out errMsg);
                }
                //如果之前该段落为文本，变量之间不存在
                if (varId <= 0)
                {
                    // This path creates the variable first because the part row needs the new id.
                    // NewVarId is then written into the part, so text-to-variable changes take two
                    // service calls.
                    string errMsg = "";
                    MinoLix.FormatDraft.IContractVarService iContractItemService3 = accessROServer.GetVarServer();
                    int NewVarId;
                    returnValue = iContractItemService3.AddTemplateItemVar(PartContent, Id, TId, type, length,"", property, "", "", explain, SelectOptions, ImportTabName, ImportTabField, out errMsg, out NewVarId);
                    // If creating the variable fails, the part update is skipped. NewVarId is
                    // still passed as evaluated, but && stops the call from running.
                    returnValue = returnValue && iContractItemService.UpdateTemplateItemPart(TId, Id, ItemId, Part, PartContent, NewVarId, itemType, newPara, out errMsg);
                    accessROServer.GetVarServer();
                }
            }

             return returnValue;
        }

        /// <summary>
        /// Asks the template service to add a value record for the draft's template variables. It
        /// returns "Ok" on success, the bare service message on failure, or "Error" when Tid is
        /// empty.
        /// </summary>
        public string InsertRecordToTemplateVariable()
        {
            AccessROServer accessROServer = new AccessROServer();
            string errMsg = "";
            string reRet = "Error";
            // A missing Tid or draftID throws at ToString, so only an empty Tid reaches the
            // "Error" result.
            string Tid = System.Web.HttpContext.Current.Request["Tid"].ToString();
            string draftID = System.Web.HttpContext.Current.Request["draftID"].ToString();
            int type = int.Parse(System.Web.HttpContext.Current.Request["GNID"]);
            if (!string.IsNullOrEmpty(Tid))
            {
                MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
                if (iContractItemService.InsertRecordToTemplateVariable(Tid, draftID, type, out errMsg))
                {
                    reRet = "Ok";
                }
                else
                {
                    reRet = errMsg;
                }
            }
            return reRet;
        }

        /// <summary>
        /// Returns the draft record of draftID as JSON made from the first table of the service's
        /// XML. An empty draftID gives an empty string.
        /// </summary>
        public string GetHTDraft()
        {
            string returnData = "";
            string draftID = System.Web.HttpContext.Current.Request["draftID"].ToString();
            DataTable dtRe = new DataTable();
            if (!string.IsNullOrEmpty(draftID))
            {
                AccessROServer accessROServer = new AccessROServer();
                MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
                string errMsg = "";
                string dsStr = "";
                iContractItemService.GetHTDraft(draftID, out errMsg, out dsStr);
                // The out string is decoded without checking the service's return value, and
                // Tables[0] is read from the result.
                dtRe = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsStr).Tables[0];
                returnData = TemplateDesign.ClassLibrary.VariableDisposer.DataTableToJson(dtRe);
            }
            return returnData;
        }

        /// <summary>
        /// Returns the service's draft-product XML text unchanged. An empty draftID gives an empty
        /// string.
        /// </summary>
        public string GetHTDraftProduct()
        {
            string returnData = "";
            string draftID = System.Web.HttpContext.Current.Request["draftID"].ToString();
            DataTable dtRe = new DataTable();
            if (!string.IsNullOrEmpty(draftID))
            {
                AccessROServer accessROServer = new AccessROServer();
                MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
                string errMsg = "";
                string dsStr = "";
                iContractItemService.GetHTDraftProduct(draftID, out errMsg, out dsStr);
                returnData = dsStr;
            }
            return returnData;
        }

        /// <summary>
        /// 当文本面板关闭时更新相关的草案变量值列表
        /// </summary>
        /// <returns></returns>
        public bool UpdateContractDaft()
        {
            // varList is passed to the service as the raw request text. This handler does not
            // parse or check it.
            string draftID = System.Web.HttpContext.Current.Request["draftID"].ToString();
            string varListData = System.Web.HttpContext.Current.Request["varList"].ToString();
            // GNID is required: int.Parse throws when it is missing or not numeric.
            int type = int.Parse(System.Web.HttpContext.Current.Request["GNID"].ToString());
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractVarService iContractItemService = accessROServer.GetVarServer();
            string errMsg="";
            return iContractItemService.UpdateVarListValue(draftID,type, varListData, out errMsg);
        }

        /// <summary>
        /// Turns the draft's stored variable-value list into JSON of the form [{"id":"name",...}].
        /// Ids and names are escaped with JavaScriptStringEncode.
        /// </summary>
        public string JieXiXml()
        {
            StringBuilder strBuilder = new StringBuilder();
            string draftID = System.Web.HttpContext.Current.Request["draftID"].ToString();
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
            string draftContentProduct;
            string data;
            // The second out argument receives the DataSet XML. The first receives the service
            // message, whatever its local name suggests.
            iContractItemService.GetHTDraft(draftID, out draftContentProduct,out data);
            DataTable dr = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(data).Tables[0];
            DataTable dtvalue = new DataTable();
            // Only the first row of the draft table is read. An empty value list gives an empty
            // response, not "[{}]".
            if (!string.IsNullOrEmpty(dr.Rows[0]["草案变量值列表"].ToString()))
            {
                dtvalue = TemplateDesign.ClassLibrary.VariableDisposer.XmlToDataTable(dr.Rows[0]["草案变量值列表"].ToString());
                strBuilder.Append("[{");
                // With rows (id 5, name Price) and (id 7, name Qty) the output is
                // [{"5":"Price","7":"Qty"}]. A comma follows every pair except the last, and a
                // list with zero rows gives [{}].
                for (int i = 0; i < dtvalue.Rows.Count; i++)
                {
                    strBuilder.Append("\"" + System.Web.HttpUtility.JavaScriptStringEncode(dtvalue.Rows[i]["id"].ToString()));
                    strBuilder.Append("\":\"");
                    strBuilder.Append(System.Web.HttpUtility.JavaScriptStringEncode(dtvalue.Rows[i]["name"].ToString()));
                    if (i == dtvalue.Rows.Count - 1)
                    {
                        strBuilder.Append("\"");
                    }
                    else
                    {
                        strBuilder.Append("\",");
                    }
                }
                strBuilder.Append("}]");
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Links a style to a contract module code for all items. It returns "1" on success or the
        /// service's message.
        /// </summary>
        private string GlobalModifySelectionStyle(System.Web.HttpContext context)
        {
            string strResult = "";
            // These values are read from the query string only, so values sent in a form body are
            // not seen.
            string PcontractModleCode = context.Request.QueryString["PcontractModleCode"];
            string PstyleId = context.Request.QueryString["PstyleId"];
            string ErrMsg = "";
            if (new AccessROServer().GetSelectionStyleService().CreateGlobalModuleItemStyle(PcontractModleCode, PstyleId, out ErrMsg))
            {
                strResult = "1";
            }
            else
            {
                strResult = ErrMsg;
            }
            return strResult;
        }

        /// <summary>
        /// Returns the HTML of the global item-style grid for a template. Width and height are
        /// passed to the grid creator as the raw request text.
        /// </summary>
        private string GetGlobalItemStyleGridContentHtml(System.Web.HttpContext context)
        {
            string strResult = "";
            string TemplateId = System.Web.HttpContext.Current.Request["TemplateId"].ToString();
            string GridWidth = System.Web.HttpContext.Current.Request["GridWidth"].ToString();
            string GridHeight = System.Web.HttpContext.Current.Request["GridHeight"].ToString();
            ContractDraftStyleModelGridCreatOr GridCreatOr = new ContractDraftStyleModelGridCreatOr();
            MilaVan.EMGrid _EMGrid = GridCreatOr.GetGlobalSelectionItemStyleGrid(TemplateId, GridWidth, GridHeight);
            strResult = _EMGrid.GetContentTableHtml();
            return strResult;
        }

        /// <summary>
        /// Deletes a global item style by Code. It returns "1" on success or the service's message.
        /// </summary>
        private string DelGlobalItemStyle(System.Web.HttpContext context)
        {
            string strResult = "";
            string Code = System.Web.HttpContext.Current.Request["Code"].ToString();
            string ErrMsg = "";
            if (new AccessROServer().GetSelectionStyleService().DelGlobalModuleItemStyle(Code, out ErrMsg))
            {
                strResult = "1";
            }
            else
            {
                strResult = ErrMsg;
            }
            return strResult;
        }

        /// <summary>
        /// Deletes one draft style model by StyleID. It returns "1" on success or the service's
        /// message.
        /// </summary>
        private string DelItemStyle(System.Web.HttpContext context)
        {
            string strResult = "";
            string StyleID = System.Web.HttpContext.Current.Request["StyleID"].ToString();
            string ErrMsg = "";
            if (new AccessROServer().GetDraftStyleModelService().DeleteContractDraftStyleModel(StyleID, out ErrMsg))
            {
                strResult = "1";
            }
            else
            {
                strResult = ErrMsg;
            }
            return strResult;
        }

        /// <summary>
        /// Rebuilds the item-style management grid and returns its content-table HTML. No request
        /// values are read.
        /// </summary>
        private string RefreshItemStyleGrid(System.Web.HttpContext context)
        {
            string strResult = "";
            ContractDraftStyleModelGridCreatOr GridCreatOr = new ContractDraftStyleModelGridCreatOr();
            MilaVan.EMGrid _EMGrid = GridCreatOr.GetItemStyleManageGrid();
            strResult = _EMGrid.GetContentTableHtml();
            return strResult;
        }

        /// <summary>
        /// Replaces a style model's data with the dataXml text from the request, which is passed
        /// through unparsed. It returns "1" or the service's message.
        /// </summary>
        private string EditItemStyle(System.Web.HttpContext context)
        {
            string strResult = "";
            string StyleID = System.Web.HttpContext.Current.Request["StyleID"].ToString();
            string dataXml = System.Web.HttpContext.Current.Request["dataXml"].ToString();
            string ErrMsg = "";
            if (new AccessROServer().GetDraftStyleModelService().UpdateContractDraftStyleModel(StyleID, dataXml, out ErrMsg))
            {
                strResult = "1";
            }
            else
            {
                strResult = ErrMsg;
            }
            return strResult;
        }

        /// <summary>
        /// Adds a style model from the raw dataXml request text. It returns "1" or the service's
        /// message.
        /// </summary>
        private string AddItemStyle(System.Web.HttpContext context)
        {
            string strResult = "";
            string dataXml = System.Web.HttpContext.Current.Request["dataXml"].ToString();
            string ErrMsg = "";
            if (new AccessROServer().GetDraftStyleModelService().AddContractDraftStyleModel(dataXml, out ErrMsg))
            {
                strResult = "1";
            }
            else
            {
                strResult = ErrMsg;
            }
            return strResult;
        }

        /// <summary>
        /// Removes the selection style for a module code and item. It returns "1" on success or the
        /// service's message.
        /// </summary>
        private string DeleteSelectionStyle(System.Web.HttpContext context)
        {
            string PcontractModleCode = context.Request.QueryString["PcontractModleCode"];
            
            int PitemId = 0;
            // TryParse leaves PitemId at 0 when PitemId is missing, empty or not an integer.
            int.TryParse(context.Request.QueryString["PitemId"], out PitemId);
            string ErrMsg = "";
            if (new AccessROServer().GetSelectionStyleService().DelContractSelectionStyle(PcontractModleCode, PitemId, out ErrMsg))
            {
                return "1";
            }
            return ErrMsg;
        }

        /// <summary>
        /// Sets the style of a module code and item. It returns "1" on success or the service's
        /// message.
        /// </summary>
        private string ModifySelectionStyle(System.Web.HttpContext context)
        {
            string PcontractModleCode = context.Request.QueryString["PcontractModleCode"];
            
            int PitemId = 0;
            int.TryParse(context.Request.QueryString["PitemId"], out PitemId);
            string PstyleId = context.Request.QueryString["PstyleId"];
            string ErrMsg = "";
            // A missing or empty PitemId becomes -1, but a present non-numeric value stays at 0
            // from TryParse. The service can therefore receive -1 or 0 for different kinds of bad
            // input.
            if (string.IsNullOrEmpty(context.Request.QueryString["PitemId"]))
            {
                PitemId = -1;
            }
            // PstyleId is already a string, so a missing PstyleId throws a NullReferenceException
            // at ToString.
            if (new AccessROServer().GetSelectionStyleService().UpdateContractSelectionStyle(PstyleId.ToString(), PcontractModleCode, PitemId, out ErrMsg))
            {
                return "1";
            }
            return ErrMsg;
        }

        /// <summary>
        /// Expires the response one day in the past and sets no-cache. This is the same header set
        /// that ReturnAjaxValue writes inline for many branches.
        /// </summary>
        private static void ClearHttpCache(System.Web.HttpContext context)
        {
            context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
            context.Response.CacheControl = "no-Cache";
            context.Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
        }

        /// <summary>
        /// Lists the variables of one clause as JSON built from the 变量编号 and 变量名称 columns. The data
        /// comes from the variable packet of the category in Did for the GNID type.
        /// </summary>
        public string GetVarList()
        {
            //标签变量
            AccessROServer accessROServer = new AccessROServer();
            // A missing itemID becomes 0, which then filters for clause 0.
            int itemID = Convert.ToInt32(System.Web.HttpContext.Current.Request["itemID"]);
            string categoryID = System.Web.HttpContext.Current.Request["Did"];
            int type = int.Parse(System.Web.HttpContext.Current.Request["GNID"]);
            string errMsg = "";
            string dataSet = "";
            MinoLix.FormatDraft.IContractCategoryService iContractItemService = accessROServer.GetCategoryServer();
            DataSet ds = new DataSet();
            // When the service fails, ds has no tables, so reading Tables[0] below throws an
            // exception instead of returning an empty list.
            if (iContractItemService.GetEMFromatTemplateVariablePacket(categoryID, type, out dataSet, out errMsg))
            {
                ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataSet);
            }
            // The first row's 草案变量列表 value is itself a DataSet XML, which is decoded again. Its
            // rows are filtered with a DataTable expression; itemID 12 gives "条款编号=12". Since
            // itemID is an int, the filter is always a numeric comparison.
            DataRow[] ListRow = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(ds.Tables[0].Rows[0]["草案变量列表"].ToString()).Tables[0].Select("条款编号="+itemID);
            return TemplateDesign.ClassLibrary.VariableDisposer.DataTableToJson(ListRow, "变量编号", "变量名称");
        }
       /// <summary>
       /// //返回是否填写草案
       /// </summary>
       /// <returns>0未填写，1填写一部分，2填写完</returns>
        public int GetContrantDraft()
        {
            // Stays 0 when did is empty, the lookup fails, or no rows come back.
            int returnValue = 0;
            // This handler reads its draft id from "did", not "draftID" as the other draft
            // handlers do.
            string draftID = System.Web.HttpContext.Current.Request["did"].ToString();
            DataTable dtRe = new DataTable();
            if (!string.IsNullOrEmpty(draftID))
            {
                AccessROServer accessROServer = new AccessROServer();
                MinoLix.FormatDraft.IContractTemplateService iContractItemService = accessROServer.GetTemplateServer();
                string errMsg = "";
                string dsStr = "";
                if (iContractItemService.GetHTDraft(draftID, out errMsg, out dsStr))
                {
                    dtRe = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsStr).Tables[0];
                }
                if (dtRe.Rows.Count > 0 )
                {
                    // Only the first row's 草案模版 and 草案变量列表 values are compared. Both empty gives
                    // 0, a template with no list gives 1, and both filled gives 2.
                    if (string.IsNullOrEmpty(dtRe.Rows[0]["草案模版"].ToString()) && string.IsNullOrEmpty(dtRe.Rows[0]["草案变量列表"].ToString()))
                    {
                        returnValue =0;
                    }
                    else if (!string.IsNullOrEmpty(dtRe.Rows[0]["草案模版"].ToString()) && string.IsNullOrEmpty(dtRe.Rows[0]["草案变量列表"].ToString()))
                    {
                        returnValue = 1;
                    }
                    else if (!string.IsNullOrEmpty(dtRe.Rows[0]["草案模版"].ToString()) && !string.IsNullOrEmpty(dtRe.Rows[0]["草案变量列表"].ToString()))
                    {
                        // The one remaining case, an empty template with a filled list, matches
                        // none of these branches and keeps the result 0.
                        returnValue = 2;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Moves clause currentItemID of template tid to moveToIndex. On success it returns the
        /// data the service puts in reData.
        /// </summary>
        public string SortItem()
        {
            string TId = System.Web.HttpContext.Current.Request["tid"];
            // Missing currentItemID or moveToIndex values become 0 through Convert.ToInt32.
            int currentItemID = Convert.ToInt32(System.Web.HttpContext.Current.Request["currentItemID"]);
            int moveToIndex = Convert.ToInt32(System.Web.HttpContext.Current.Request["moveToIndex"]);
            string LItemId = System.Web.HttpContext.Current.Request["currentItemID"];
            AccessROServer accessROServer = new AccessROServer();
            MinoLix.FormatDraft.IContractItemService iContractItemService = accessROServer.GetItemServer();
            string errMsg = "";
            string reData = "";
            if (iContractItemService.SortItem(currentItemID, TId, moveToIndex, out errMsg, out reData))
            {
                return reData;
            }
            return "errMsg";
        }


        /// <summary>
        /// Links a draft to a numbering rule, using NumId and DraftId from an XML body. Success
        /// returns an empty string; failure returns the service message without an "ERROR" prefix.
        /// </summary>
        public string SetDraftNumRole(System.Web.HttpContext context)
        {
            string strReData = "";
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string NumId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "NumId");
            string DraftId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "DraftId");
            AccessROServer server = new AccessROServer();
            MinoLix.FormatDraft.IDraftNumRule iDraftNumRule = server.GetDraftNumRuleService();
            string errMsg = "";
            bool flag = iDraftNumRule.UpdataDraftChooseNumRule(NumId, DraftId, out errMsg);
            if (!flag)
            {
                strReData = errMsg;
            }
            return strReData;
        
        }

        /// <summary>
        /// Returns the preview HTML for all numbering rules, or "ERROR" plus the message. The
        /// delete and save branches call this to refresh the list after a change.
        /// </summary>
        public string GetNumRuleListHtml()
        {
            string reData = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftNumRule iDraftNumRule = RoServer.GetDraftNumRuleService();
            string errMsg = "";
            string strTable = "";
            if (iDraftNumRule.GetDraftNumRulePreViewHtml(out strTable, out errMsg))
            {
                reData = strTable;
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Looks up one numbering rule by the NumId in an XML body. It returns the service's data
        /// string or "ERROR" plus the message.
        /// </summary>
        public string GetNumRuleConfigByID(System.Web.HttpContext context)
        {
            string reData = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftNumRule iDraftNumRule = RoServer.GetDraftNumRuleService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string NumId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "NumId");
            string DataStr, errMsg;
            if (iDraftNumRule.GetDraftNumRuleByNumRuleID(NumId,out DataStr, out errMsg))
            {
                reData = DataStr;
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Adds or edits a numbering rule, based on the OperateWay element of an XML body. It
        /// returns "true" or "ERROR" plus the message.
        /// </summary>
        public string SaveNumRule(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftNumRule iDraftNumRule = RoServer.GetDraftNumRuleService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string OperateWay = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "OperateWay");//修改UPDATA/新增ADD
            string NumId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "NumId");
            string NumRuleLeft = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "NumRuleLeft");
            string NumRuleRight = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "NumRuleRight");
            // IsIncrease defaults to true and becomes false only for the exact text "false".
            // "False", an empty element or a missing element all keep it true.
            bool IsIncrease = true;
            if (MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "IsIncrease") == "false")
            {
                IsIncrease = false;
            }
            string NumRule = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "NumRule");
            // Only the exact lowercase "add" creates a rule; any other OperateWay edits the rule
            // with the given NumId.
            if (OperateWay == "add")
            {
                // A new rule always gets a fresh GUID, and any NumId sent by the client is
                // ignored.
                NumId = System.Guid.NewGuid().ToString();
                if (iDraftNumRule.AddDraftNumRule(NumId, NumRule, NumRuleLeft, NumRuleRight, IsIncrease, out errMsg))
                {
                    reData = "true";
                }
                else
                {
                    reData = "ERROR" + errMsg;
                }
            }
            else
            {
                if (iDraftNumRule.EditDraftNumRule(NumId, NumRule, NumRuleLeft, NumRuleRight, IsIncrease, out errMsg))
                {
                    reData = "true";
                }
                else
                {
                    reData = "ERROR" + errMsg; ;
                }
            }
            return reData;
        }

        /// <summary>
        /// Deletes the numbering rule with the NumId in an XML body. It returns "true" or "ERROR"
        /// plus the message, and ReturnAjaxValue turns "true" into the refreshed list HTML.
        /// </summary>
        public string DelNumRule(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftNumRule iDraftNumRule = RoServer.GetDraftNumRuleService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string NumId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "NumId");
            if (iDraftNumRule.DelDraftNumRule(NumId, out errMsg))
            {
                reData = "true";
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Creates a layout-table clause with RowCount rows and CellCount cells, plus the usual
        /// clause fields from an XML body. It returns "true" or "ERROR" plus the message.
        /// </summary>
        public string AddFreeLayoutTableItem(System.Web.HttpContext context)//增加布局表格条款
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftLayOutTableService iLayoutTable = RoServer.GetDraftLayOutTableService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string tid = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "tid");
            string itemType = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "itemType");
            string itemDuty = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "selItemDuty");
            string ItemName = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "itemName");
            // number, RowCount and CellCount use int.Parse, so an empty element throws. AddItem,
            // by contrast, turns a missing number into 0.
            int number = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "number"));
            int RowCount = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "RowCount"));
            int CellCount = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellCount"));
            bool TableJoin = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TableJoin"));
            if (iLayoutTable.CreatLayOutTable(ItemName, tid, itemType, itemDuty, number, RowCount, CellCount, TableJoin, out errMsg))
            {
                reData = "true";
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Returns the preview HTML of one layout-table clause, read from the id and tid request
        /// values, or "ERROR" plus the message.
        /// </summary>
        public string GetLayOutTableHtml(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftLayOutTableService iLayoutTable = RoServer.GetDraftLayOutTableService();
            // A missing id becomes 0 through Convert.ToInt32, while a missing tid throws at
            // ToString.
            int id = System.Convert.ToInt32(System.Web.HttpContext.Current.Request["id"]);
            string tid = System.Web.HttpContext.Current.Request["tid"].ToString();
            bool flag = iLayoutTable.GetLayOutPreviewHtml(tid, id, out reData, out errMsg);
            if (!flag)
            {
                reData = "ERROR" + errMsg; ;
            }
            return reData;
        }

        /// <summary>
        /// Sets the span, font, borders and alignment of one cell, chosen by row and column index.
        /// It then returns the table's new preview HTML.
        /// </summary>
        public string SetFreeLayoutTableCell(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftLayOutTableService iLayoutTable = RoServer.GetDraftLayOutTableService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string tid = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            int itemId = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemId"));
            int rowIndex = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "RowIndex"));
            int columnIndex = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ColumnIndex"));
            // Rowspan is parsed before Cellspan, but setCellSpan takes cellspan first. The two
            // must not be swapped when the call is changed.
            int rowspan = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "Rowspan"));
            int cellspan = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "Cellspan"));
            string cellFontName = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontName");
            int cellFontSize = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontSize"));
            bool cellFontBold = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontBold"));
            bool cellTopBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellTopBorder"));
            bool cellLeftBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellLeftBorder"));
            bool cellBottomBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellBottomBorder"));
            bool cellRightBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellRightBorder"));
            int cellFontAlign = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontAlign"));
            // The preview is fetched only after the change succeeds. A failure in either call
            // returns "ERROR" plus the latest message.
            if (iLayoutTable.setCellSpan(tid, itemId, rowIndex, columnIndex, cellspan, rowspan, cellFontName, cellFontSize, cellFontBold, cellTopBorder, cellLeftBorder, cellBottomBorder, cellRightBorder, cellFontAlign, out errMsg))
            {
                string DataStr = "";
                if (iLayoutTable.GetLayOutPreviewHtml(tid, itemId, out DataStr, out errMsg))
                {
                    reData = DataStr;
                }
                else
                {
                    reData = "ERROR" + errMsg;
                }
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Adds a part to one cell of a layout-table clause. The cell is named by CellGUID. Success
        /// returns an empty string; failure returns the raw service message.
        /// </summary>
        public string AddLayOutItemPart(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftLayOutTableService iLayoutTable = RoServer.GetDraftLayOutTableService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string tid = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            int itemId = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemId"));
            string CellGUId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellGUID");
            string Part = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemVarPart");
            string PartContent = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "itemPartContent");
            string itemType = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "HTItemType");
            string name = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "PartName");
            string type = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "VarType");
            int length = 0;
            // GetInnerText is called twice for VarLength: once for the empty test and once for the
            // conversion. An empty element leaves the length at 0.
            if (!string.IsNullOrEmpty(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "VarLength")))
            {
                length = Convert.ToInt32(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "VarLength"));
            }
            string property = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "VarProperty");
            string explain = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "Explain");
            bool newPara = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "bolNewPara"));
            // In the XML body the options element is named SelectOptions, not StrSelectOptions as
            // in the form-based AddItemPart.
            string SelectOptions = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "SelectOptions");
            string ImportTabName = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ImportTabName");
            string ImportTabField = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ImportTabField");
            int iVarID = 0;
            bool UpdataFlag = true;
            // Only "变量" creates a variable first. Every other part kind goes straight to
            // AddItemPart with variable id 0, without the "文本" check that the form-based
            // AddItemPart makes.
            if (Part == "变量")
            {
                MinoLix.FormatDraft.IContractVarService iContractVarService = RoServer.GetVarServer();
                if (!iContractVarService.AddTemplateItemVar(name, itemId, tid, type, length,"", property, "", "", explain, SelectOptions, ImportTabName, ImportTabField, out errMsg, out iVarID))
                {
                    UpdataFlag = false;
                    reData = errMsg;
                }
            }
            // The cell part is added only when the variable step succeeded or was not needed, so a
            // failed variable creation adds nothing and returns its message.
            if (UpdataFlag)
            {
                // The clause type is fixed to "布局表格条款" and not taken from the body's HTItemType
                // element.
                if (!iLayoutTable.AddItemPart(itemId, tid, Part, PartContent, iVarID, "布局表格条款", newPara, CellGUId, out errMsg))
                {
                    reData = errMsg;
                }
            }
            return reData;
        }

        /// <summary>
        /// Deletes one part from a layout-table clause. It returns "true" or "ERROR" plus the
        /// message.
        /// </summary>
        public string DelLayOutItemPart(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftLayOutTableService iLayoutTable = RoServer.GetDraftLayOutTableService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string TemplateId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            int ItemPartId = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemPartId"));
            if (iLayoutTable.DeleteTemplateItemPart(ItemPartId, TemplateId, out errMsg))
            {
                reData = "true";
            }
            else
            {
                reData = "ERROR" + errMsg; ;
            }
            return reData;
        }

        /// <summary>
        /// Deletes a whole layout-table clause, named by TemplateId and ItemId. It returns "true"
        /// or "ERROR" plus the message.
        /// </summary>
        public string DelLayOutItem(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftLayOutTableService iLayoutTable = RoServer.GetDraftLayOutTableService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string TemplateId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            int ItemId = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemId"));
            if (iLayoutTable.DeleteTemplateItem(TemplateId, ItemId, out errMsg))
            {
                reData = "true";
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Applies one font, border and alignment setting to the whole table. It returns the new
        /// preview HTML or "ERROR" plus the message.
        /// </summary>
        public string SetFreeLayoutTableStyle(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftLayOutTableService iLayoutTable = RoServer.GetDraftLayOutTableService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string tid = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            int itemId = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemId"));
            string cellFontName = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontName");
            int cellFontSize = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontSize"));
            bool cellFontBold = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontBold"));
            bool cellTopBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellTopBorder"));
            bool cellLeftBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellLeftBorder"));
            bool cellBottomBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellBottomBorder"));
            bool cellRightBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellRightBorder"));
            int cellFontAlign = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontAlign"));
            if (iLayoutTable.setLayOutTableStyle(tid, itemId, cellFontName, cellFontSize, cellFontBold, cellTopBorder, cellLeftBorder, cellBottomBorder, cellRightBorder, cellFontAlign, out errMsg))
            {
                string DataStr = "";
                if (iLayoutTable.GetLayOutPreviewHtml(tid, itemId, out DataStr, out errMsg))
                {
                    reData = DataStr;
                }
                else
                {
                    reData = "ERROR" + errMsg;
                }
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Like SetFreeLayoutTableStyle, but limited to the row at RowIndex and with a row height
        /// added. It returns the new preview HTML.
        /// </summary>
        public string SetFreeLayoutTableRow(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftLayOutTableService iLayoutTable = RoServer.GetDraftLayOutTableService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string tid = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            int itemId = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemId"));
            string cellFontName = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontName");
            int cellFontSize = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontSize"));
            bool cellFontBold = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontBold"));
            bool cellTopBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellTopBorder"));
            bool cellLeftBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellLeftBorder"));
            bool cellBottomBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellBottomBorder"));
            bool cellRightBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellRightBorder"));
            int cellFontAlign = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontAlign"));
            int rowIndex = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "RowIndex"));
            // RowHeight must be integer text; int.Parse rejects fractional values.
            int rowHeight = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "RowHeight"));
            if (iLayoutTable.SetFreeLayoutTableRow(tid, itemId, rowIndex, cellFontName, cellFontSize, cellFontBold, cellTopBorder, cellLeftBorder, cellBottomBorder, cellRightBorder, cellFontAlign, rowHeight, out errMsg))
            {
                string DataStr = "";
                if (iLayoutTable.GetLayOutPreviewHtml(tid, itemId, out DataStr, out errMsg))
                {
                    reData = DataStr;
                }
                else
                {
                    reData = "ERROR" + errMsg;
                }
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Like SetFreeLayoutTableRow, but applies to the column at ColumnIndex and sets its
        /// integer width.
        /// </summary>
        public string SetFreeLayoutTableColumn(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IDraftLayOutTableService iLayoutTable = RoServer.GetDraftLayOutTableService();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string tid = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            int itemId = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemId"));
            string cellFontName = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontName");
            int cellFontSize = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontSize"));
            bool cellFontBold = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontBold"));
            bool cellTopBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellTopBorder"));
            bool cellLeftBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellLeftBorder"));
            bool cellBottomBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellBottomBorder"));
            bool cellRightBorder = bool.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellRightBorder"));
            int cellFontAlign = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "CellFontAlign"));
            int ColumnIndex = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ColumnIndex"));
            int ColumnWidth = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ColumnWidth"));
            if (iLayoutTable.SetFreeLayoutTableColumn(tid, itemId, ColumnIndex, cellFontName, cellFontSize, cellFontBold, cellTopBorder, cellLeftBorder, cellBottomBorder, cellRightBorder, cellFontAlign, ColumnWidth, out errMsg))
            {
                string DataStr = "";
                if (iLayoutTable.GetLayOutPreviewHtml(tid, itemId, out DataStr, out errMsg))
                {
                    reData = DataStr;
                }
                else
                {
                    reData = "ERROR" + errMsg;
                }
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Moves one part within a clause to the position given by MovetoValue in an XML body. It
        /// returns a fixed success message or "ERROR" plus the message.
        /// </summary>
        public string SortItemPart(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IContractItemService iContractItemService = RoServer.GetItemServer();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string tid = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            int ItemId = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemId"));
            int ItemPartId = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemPartId"));
            int MoveToValue = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "MovetoValue"));
            if (iContractItemService.SortTemplateItemPart(ItemId, tid, ItemPartId, MoveToValue, out errMsg))
            {
                reData = "设置成功！";
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Re-renders a template's clause list with the clause whose 序号 equals ItemId marked as
        /// selected. It then appends the selected clause's ids after a "&lt;&gt;&amp;" separator so
        /// the client can split the two.
        /// </summary>
        public string RefreshLeftLI(System.Web.HttpContext context)
        {
            string reData = "";
            string errMsg = "";
            string dsStr = "";
            AccessROServer RoServer = new AccessROServer();
            MinoLix.FormatDraft.IContractItemService iContractItemService = RoServer.GetItemServer();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string tid = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "TemplateId");
            string ItemId = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "ItemId");
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            string CurrentTId = "";
            string CurrentType = "";
            string CurrentItemID = "";
            // When the lookup succeeds with zero rows, reData stays empty, with no separator and
            // no ids.
            if (iContractItemService.GetItemByTid(tid, out errMsg, out dsStr))
            {
                DataTable dt = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsStr).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The match is an exact string comparison against 序号, while each li id and
                        // the ItemId attribute hold 条款编号.
                        if (dt.Rows[i]["序号"].ToString() == ItemId)
                        {
                            strBuilder.Append(string.Format("<li id=\"{0}\" style=\"height:25px; font-family:Arial Greek; font-size:10px;\" class=\"liSelected\">" +
                            "<a href=\"javascript:void(0)\" ItemId=\"{0}\" TId=\"{2}\" Ttype=\"{4}\" onclick=\"GetItemPart(this)\">({3}){1}</a></li>", System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["条款编号"].ToString()),
                             System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["条款名称"].ToString()), System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["合同模板编号"].ToString()), System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["序号"].ToString()), System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["条款类型"].ToString())));
                            // The values saved here are raw, not HTML-encoded, because they go
                            // into the plain tail after the separator.
                            CurrentTId = dt.Rows[i]["合同模板编号"].ToString();
                            CurrentType = dt.Rows[i]["条款类型"].ToString();
                            CurrentItemID = dt.Rows[i]["条款编号"].ToString();


                        }
                        else
                        {
                            strBuilder.Append(string.Format("<li id=\"{0}\" style=\"height:25px; font-family:Arial Greek; font-size:10px;\"><a href=\"javascript:void(0)\"" +
                             "  ItemId=\"{0}\" TId=\"{2}\" Ttype=\"{4}\" onclick=\"GetItemPart(this)\">({3}){1}</a></li>", System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["条款编号"].ToString()),
                           System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["条款名称"].ToString()), System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["合同模板编号"].ToString()), System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["序号"].ToString()), System.Web.HttpUtility.HtmlEncode(dt.Rows[i]["条款类型"].ToString())));

                        }
                    }
                    // Separator "<>&", then "templateId,type,clauseId". With no match the tail is
                    // "<>&,,". If several rows match, the last one's values are used.
                    strBuilder.Append("<>&");
                    strBuilder.Append(CurrentTId); strBuilder.Append(","); strBuilder.Append(CurrentType); strBuilder.Append(","); strBuilder.Append(CurrentItemID);
                    reData = strBuilder.ToString();
                }
            }
            else
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Builds HTML option tags for the usable columns of the table named by UsingTableName. The
        /// table is either the module's own record table, one of its domain tables, or the
        /// company-information table.
        /// </summary>
        private string RefreshVarUsingField(System.Web.HttpContext context)
        {
            string reData = "";
            AccessROServer Server = new AccessROServer();
            MinoLix.FormatDraft.IContractCategoryService iContractCategoryService = Server.GetCategoryServer();
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string UsingTableName = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "UsingTableName");
            int ModuleUsingFunID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "GNID"));
            string dsStrCompany = "";
            string dsStr;
            string dsStrDomain;
            string errMsg;
            // The module's records are read with an empty key, the "Browse" mode and the "admin"
            // user. The call also returns the domain tables as one XML string. A failure stops the
            // handler with "ERROR" plus the message.
            if (!iContractCategoryService.GetDataRecordByFunIdAndKeyVal(ModuleUsingFunID, "", "Browse", "admin", out dsStr, out dsStrDomain, out errMsg))
            {
                reData = "ERROR" + errMsg;
                return reData;
            }
            if (!iContractCategoryService.GetCompanyInfor(out dsStrCompany, out errMsg))
            {
                reData = "ERROR" + errMsg;
                return reData;
            }
            ContractDraftDataDisposer dataDisposer = new ContractDraftDataDisposer();
            DataSet dsModule = dataDisposer.GetEMSysModuleList(ModuleUsingFunID);
            // The module's main table name is taken from the first row of its module list. A
            // UsingTableName equal to it selects the main record set directly.
            string tableName = dsModule.Tables[0].Rows[0]["数据表名称"].ToString();
            DataSet dsTmp = new DataSet();
            dsTmp = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsStr);
            XmlDocument xDocDoman = MinoLix.Util.Xml.XmlOperator.Load(dsStrDomain);
            // The tables are taken from the second top-level node of the domain XML. Each child
            // element of that node is one table.
            int iNodeCount = xDocDoman.ChildNodes[1].ChildNodes.Count;
            // The arrays have one slot more than there are domain tables. The last slot holds the
            // company information under the fixed name 公司信息表. With three domain tables, slots 0–2
            // hold them and slot 3 holds the company data.
            DataSet[] arrSet = new DataSet[iNodeCount + 1];
            string[] arrTableName = new string[iNodeCount + 1];
            DataSet needtTable = new DataSet();
            for (int i = 0; i < iNodeCount + 1; i++)
            {
                if (i == iNodeCount)
                {
                    arrSet[i] = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dsStrCompany);
                    arrTableName[i] = ("公司信息表");
                    continue;
                }
                // Each child element's OuterXml is decoded on its own, and its element name
                // becomes the lookup name matched against UsingTableName.
                arrSet[i] = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xDocDoman.ChildNodes[1].ChildNodes[i].OuterXml);
                arrTableName[i] = xDocDoman.ChildNodes[1].ChildNodes[i].Name;
            }

            if (UsingTableName == tableName)
            {
                needtTable = dsTmp;
            }
            else
            {
                int sindex = -1;
                // The names are searched in order and the first match wins. A domain table with
                // the company table's name would be found before it.
                for (int i = 0; i < arrTableName.Length; i++)
                {
                    if (arrTableName[i] == UsingTableName)
                    {
                        sindex = i;
                        break;
                    }
                }
                if (sindex == -1)
                {
                    // When no name matches, an "ERROR" message is returned and no options are
                    // built.
                    reData = "ERROR没有获取到表的相关信息!";
                    return reData;
                }
                needtTable = arrSet[sindex];
            }
            StringBuilder build = new StringBuilder();
            foreach (DataColumn c in needtTable.Tables[0].Columns)
            {
                // DataColumn.MaxLength is -1 unless a limit is set, so only string columns with a
                // limit above 200000000 are left out. Columns of type byte[] are also left out.
                if (c.MaxLength > 200000000 && (c.DataType.Name.ToLower() == "string"))
                {
                    continue;
                }
                if (c.DataType.Name.ToLower() == "byte[]")
                {
                    continue;
                }
                string filedCaption = c.ColumnName;
                // Each kept column becomes one option whose value and text are the column name.
                // For example, a column Amount gives <option value=Amount>Amount</option>.
                build.Append(string.Format("<option value={0}>{0}</option>", filedCaption));

            }
            reData = build.ToString();
            return reData;
        }

        /// <summary>
        /// Asks the category service to save the template document of one source record in PDF
        /// form. The record, the target field and the naming inputs come from an XML body.
        /// </summary>
        private string SaveDrafrPDF(System.Web.HttpContext context)
        {
            // Starts as "1" and is replaced only by an "ERROR" message when the save fails.
            string reData = "1";
            //保存文件
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string SourceKeyVal = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "SourceKeyVal");
            int ModuleUsingFunID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "GNID"));
            string SaveFiled = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "SaveFiled");
            string SaveNameFile = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "SaveNameFile");
            string SaveNameRule = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "SaveNameRule");
            AccessROServer Server = new AccessROServer();
            MinoLix.FormatDraft.IContractCategoryService iContractCategoryService = Server.GetCategoryServer();
            string errMsg="";
            // "pdf" is the only difference from SaveDrafrDoc, which passes "doc" to the same
            // service call.
            if (!iContractCategoryService.SaveTemplateDocument(SourceKeyVal,ModuleUsingFunID,SaveFiled,SaveNameFile,SaveNameRule,"pdf",out errMsg))
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

        /// <summary>
        /// Same as SaveDrafrPDF but asks the service for "doc" output. It returns "1" or "ERROR"
        /// plus the message.
        /// </summary>
        private string SaveDrafrDoc(System.Web.HttpContext context)
        {
            string reData = "1";
            //保存文件
            StreamReader Reader = new StreamReader(context.Request.InputStream);
            string strString = Reader.ReadToEnd();//元数据类型XML
            XmlDocument Doc = MinoLix.Util.Xml.XmlOperator.Load(strString);
            string SourceKeyVal = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "SourceKeyVal");
            // GNID must be integer text, and int.Parse throws before any save is tried if it is
            // missing.
            int ModuleUsingFunID = int.Parse(MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "GNID"));
            string SaveFiled = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "SaveFiled");
            string SaveNameFile = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "SaveNameFile");
            string SaveNameRule = MinoLix.Util.Xml.XmlOperator.GetInnerText(Doc, "SaveNameRule");
            AccessROServer Server = new AccessROServer();
            MinoLix.FormatDraft.IContractCategoryService iContractCategoryService = Server.GetCategoryServer();
            string errMsg = "";
            if (!iContractCategoryService.SaveTemplateDocument(SourceKeyVal, ModuleUsingFunID, SaveFiled, SaveNameFile, SaveNameRule, "doc", out errMsg))
            {
                reData = "ERROR" + errMsg;
            }
            return reData;
        }

    }
}
