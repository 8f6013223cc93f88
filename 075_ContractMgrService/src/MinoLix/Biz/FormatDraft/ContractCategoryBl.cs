/*
 * Business-layer facade for contract templates, template items and parts, variables, drafts and
 * draft styles. Most methods hand their arguments to the one ContractCategory data-access object
 * made in the constructor and return its boolean result, with an error message and usually an XML
 * string in out parameters. GetContraftDraftItem instead wraps HTML produced by a new
 * DraftHtmlCreater in a styled div. SaveTemplateDocument chains three data-access calls: it
 * resolves a module's table and key field by GNID, reads the target record to build a file name,
 * then stores the document bytes. In those two methods any exception is caught, and its text comes
 * back in errMsg with a false result.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MinoLix.DA.FormatDraft;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

namespace MinoLix.Biz.FormatDraft
{
    public class ContractCategoryBl
    {
        /// <summary>
        /// Single data-access instance shared by every forwarding method of this object; it is
        /// created once per ContractCategoryBl, so callers that construct a new Bl per request also
        /// get a new data-access object.
        /// </summary>
        ContractCategory _ContractCategory;
        /// <summary>
        /// Creates the data-access object up front, so no method here has to check for a null field
        /// before forwarding.
        /// </summary>
        public ContractCategoryBl()
        {
            _ContractCategory = new ContractCategory();
        }
        /// <summary>
        /// Reads one template by its id. The out-parameter order here is errMsg then dataXml, which
        /// is not the same in every method of this class, so callers should bind by name rather
        /// than position.
        /// </summary>
        public bool GetTemplateById(string id, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetTemplateById(id, out errMsg, out dataXml);
        }
        /// <summary>
        /// Reads templates for a category, narrowed by the GNID that is passed through unchanged.
        /// </summary>
        public bool GetTemplateByCategory(string categoryID,Int32 GNID, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetTemplateByCategory(categoryID,GNID, out errMsg, out dataXml);
        }
        /// <summary>
        /// 新增合同模板
        /// </summary>
        /// <param name="templateName">模板名称</param>
        /// <param name="categoryID">类别</param>
        /// <param name="publicFlag">公私有标志</param>
        /// <param name="checkFlag">有效标志</param>
        /// <param name="createTime">创建时间</param>
        /// <param name="updateTime">修改时间</param>
        /// <param name="person">修改人</param>
        /// <param name="remarks">备注</param>
        /// <param name="dataXml">输出参数，新增后返回的模板XML集</param>
        /// <param name="errMsg">输出参数，错误信息</param>
        /// <returns></returns>
        public bool AddTemplate(string templateName, string categoryID, bool publicFlag, bool checkFlag, DateTime createTime, DateTime updateTime, string person, string remarks, int PaperType, int Orientation, decimal TopSide, decimal BottomSide, decimal LeftSide, decimal RightSide, decimal HeaderHeight, decimal FooterHeight, decimal PaperWidth, decimal PaperHeight, int UsingGNID, out string dataXml, out string errMsg)
        {
            // Passes every layout value unchanged; no range check on margins, paper size or
            // orientation happens at this layer. Note that dataXml precedes errMsg here, the
            // reverse of GetTemplateById.
            return _ContractCategory.AddTemplate(templateName, categoryID, publicFlag, checkFlag, createTime,
                updateTime, person, remarks, PaperType, Orientation, TopSide, BottomSide, LeftSide, RightSide,
                HeaderHeight, FooterHeight, PaperWidth, PaperHeight, UsingGNID, out dataXml, out errMsg);
        }
        public bool UpdateTemplate(string templateName, string categoryID, bool publicFlag, bool checkFlag, DateTime createTime, DateTime updateTime, string person, string remarks, int PaperType, int Orientation, decimal TopSide, decimal BottomSide, decimal LeftSide, decimal RightSide, decimal HeaderHeight, decimal FooterHeight, decimal PaperWidth, decimal PaperHeight, string templateID, int UsingGNID, out string errMsg)
        {
            // The data-access UpdateTemplate takes templateID right after remarks, while this
            // method receives it after PaperHeight, so the argument is moved into place here; keep
            // both lists in step if either signature changes.
            return _ContractCategory.UpdateTemplate(templateName, categoryID, publicFlag, checkFlag, createTime, updateTime, person, remarks, templateID, PaperType, Orientation, TopSide, BottomSide, LeftSide, RightSide, HeaderHeight, FooterHeight, PaperWidth, PaperHeight, UsingGNID, out errMsg);
        
        }
        /// <summary>
        /// Deletes a template by id; any cascade to its items or parts is up to the data-access
        /// layer.
        /// </summary>
        public bool DeleteTemplate(string templateID, out string errMsg)
        {
            return _ContractCategory.DeleteTemplate(templateID, out errMsg);
        }
        /// <summary>
        /// Reads one item of a template, selected by item id and template id together.
        /// </summary>
        public bool SlectTemplateItem(Int32 itemID, string temolateID, out string dataXml, out string errMsg)
        {
            return _ContractCategory.SlectTemplateItem(itemID, temolateID, out dataXml, out errMsg);
        }
        /// <summary>
        /// Adds an item to a template; itemNumber is given by the caller, and GetMaxItemNumber
        /// further down can supply the current highest value for it.
        /// </summary>
        public bool AddItem(string itemName, string templateID, string itemType, string itemDuty, int itemNumber, bool TableJoin, out string errMsg)
        {
            return _ContractCategory.AddItem(itemName, templateID, itemType, itemDuty, itemNumber, TableJoin, out errMsg);
        }
        /// <summary>
        /// Reads a draft by its id; the detail and product variants below take the same id and
        /// differ only in which data-access query they reach.
        /// </summary>
        public bool GetHTDraft(string did, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetHTDraft(did, out errMsg, out dataXml);
        }
        public bool GetHTDraftDetail(string did, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetHTDraftDetail(did, out errMsg, out dataXml);
        }
        public bool GetHTDraftProduct(string did, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetHTDraftProduct(did, out errMsg, out dataXml);
        }
        /// <summary>
        /// Overload with no draft id; it reaches a parameterless data-access GetHTDraftDetail and
        /// is chosen by argument count alone.
        /// </summary>
        public bool GetHTDraftDetail(out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetHTDraftDetail(out errMsg, out dataXml);
        }
        public bool GetZebrenPerson(out string errMsg,out string dataXml)
        {
            return _ContractCategory.GetZebrenPerson(out errMsg, out dataXml);
        }
        /// <summary>
        /// Updates an item's name, number and table-join flag, located by itemID only, with no
        /// template id.
        /// </summary>
        public bool UpdateItem(Int32 itemID,string itemName,int itemNumber,bool TableJoin,out string errMsg)
        {
            return _ContractCategory.UpdateItem(itemID, itemName, itemNumber, TableJoin, out errMsg);
        
        }
        /// <summary>
        /// Reads the contract category list that templates refer to by categoryID.
        /// </summary>
        public bool GetContractCategory(out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetContractCategory(out errMsg, out dataXml);
        }
        /// <summary>
        /// Writes the template text of a draft; UpdateDraftVarList below writes the draft's
        /// variable list the same way, keyed by the same id.
        /// </summary>
        public bool UpdateDraftTemplate(string id, string template,out string errMsg)
        {
            return _ContractCategory.UpdateDraftTemplate(id, template, out errMsg);
        }
        public bool UpdateDraftVarList(string id, string varList, out string errMsg)
        {
            return _ContractCategory.UpdateDraftVarList(id, varList, out errMsg);
        }
        /// <summary>
        /// Updates one part of an item; bolNewPar and VarCode are handed on with no interpretation
        /// at this layer.
        /// </summary>
        public bool UpdateTemplateItemPart(string TemolateID, int itemID, int ID,string ItemPartType,string ItemPartContent,string itemType,int VarCode,bool bolNewPar, out string errMsg)
        {
            return _ContractCategory.UpdateTemplateItemPart(TemolateID, itemID, ID, ItemPartType, ItemPartContent, itemType, VarCode, bolNewPar, out errMsg);
        }
        public bool AddTemplateItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent,int VarCode, string ItemType,bool bolNewPar, out string errMsg)
        {
            return _ContractCategory.AddTemplateItemPart(ItemID, TemplateID, ItemPartType, ItemPartContent, VarCode, ItemType, bolNewPar, out errMsg);
        }
        /// <summary>
        /// Moves part ID of an item to position MoveTo; the reordering of the other parts happens
        /// in the data-access method.
        /// </summary>
        public bool SortTemplateItemPart(int ItemID, string TemplateID, int ID, int MoveTo, out string errMsg)
        {
            return _ContractCategory.SortTemplateItemPart(ItemID, TemplateID, ID, MoveTo, out errMsg);
        }
        /// <summary>
        /// Deletes a part by its ID within a template.
        /// </summary>
        public bool DeleteTemplateItemPart(int ID, string templateID, out string errMsg)
        {
            return _ContractCategory.DeleteTemplateItemPart(ID, templateID, out errMsg);
        }
        /// <summary>
        /// Lists the items of a template; tid is the template id.
        /// </summary>
        public bool GetItemByTid(string tid, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetItemByTid(tid, out errMsg, out dataXml);
        }
        /// <summary>
        /// Deletes an item by its ID within a template.
        /// </summary>
        public bool DeleteItem(int ID, string templateID, out string errMsg)
        {
            return _ContractCategory.DeleteItem(ID, templateID, out errMsg);
        }
        /// <summary>
        /// Lists the parts of a template's items.
        /// </summary>
        public bool GetItemPartTid(string tid, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetItemPartTid(tid, out errMsg, out dataXml);
        }
        /// <summary>
        /// Reads a part by id within a template; GetItemType below takes the same pair of keys.
        /// </summary>
        public bool GetPartID(int id, string templateID, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetPartID(id, templateID, out errMsg,out dataXml);
        }
        public bool GetItemType(int id, string templateID, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetItemType(id, templateID, out errMsg, out dataXml);
        }
        /// <summary>
        /// The name here differs from its target: this method reaches the data-access GetPartTid.
        /// </summary>
        public bool GetIPartTid(int id, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetPartTid(id, out errMsg, out dataXml);
        }
        /// <summary>
        /// Adds a variable to an item. The last out parameter is an int despite its name dataXml;
        /// it is the integer produced by the data-access call, not XML.
        /// </summary>
        public bool AddTemplateItemVar(string VarName, int ItemID, string TemplateID, string VarType,int VarLength, string InputAlert, string VarProperty, string Select, string DefaultValue, string Description, string StrSelectOptions, string TableName, string ColumnName, out string errMsg, out int dataXml)
        {

            return _ContractCategory.AddTemplateItemVar(VarName, ItemID, TemplateID, VarType, VarLength, InputAlert, VarProperty, Select, DefaultValue, Description, StrSelectOptions, TableName, ColumnName, out errMsg, out dataXml);
        }
        /// <summary>
        /// Reads parts of an item filtered by itemType.
        /// </summary>
        public bool GetItemPart(int itemID, string itemType, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetItemPart(itemID, itemType, out errMsg, out dataXml);
        }
        /// <summary>
        /// Reads one variable by varID within a template.
        /// </summary>
        public bool GetTemplateItemVarID(int varID, string templateID, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetTemplateItemVarID(varID, templateID, out errMsg, out dataXml);
        }
        /// <summary>
        /// Updates a variable by varID with the same field set that AddTemplateItemVar takes.
        /// </summary>
        public bool UpdateTemplateItemVar(int varID,string VarName, int ItemID, string TemplateID, string VarType, int VarLength, string InputAlert, string VarProperty, string Select, string DefaultValue, string Description, string StrSelectOptions, string TableName, string ColumnName, out string errMsg)
        {
            return _ContractCategory.UpdateTemplateItemVar(varID,VarName, ItemID, TemplateID, VarType, VarLength, InputAlert, VarProperty, Select, DefaultValue, Description, StrSelectOptions, TableName, ColumnName, out errMsg);

        }
        /// <summary>
        /// Lists the variables of one item within template tid.
        /// </summary>
        public bool GetVarList(int itemID, string tid, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetVarList(itemID,tid, out errMsg, out dataXml);
        }
        /// <summary>
        /// Adds a detail row under termID for a template; Order is stored as given.
        /// </summary>
        public bool AddFreeTableTermDetail(int termID, string termDetail, int Order, string contractTempletID, out string errMsg)
        {
            return _ContractCategory.AddFreeTableTermDetail(termID, termDetail, Order, contractTempletID, out errMsg);
        }
        /// <summary>
        /// Updates a term detail row by its id (named varID here) with new text and order.
        /// </summary>
        public bool UpdateFreeTableTermDetai(int varID, string termDetail, int Order, out string errMsg)
        {
            return _ContractCategory.UpdateFreeTableTermDetai(varID, termDetail, Order, out errMsg);
        }
        /// <summary>
        /// Deletes a term detail row by its id.
        /// </summary>
        public bool DeleteFreeTableTermDetai(int varID, out string errMsg)
        {
            return _ContractCategory.DeleteFreeTableTermDetai(varID, out errMsg);
        }
        /// <summary>
        /// Reads the detail rows of termID for a template, for use with the three methods above.
        /// </summary>
        public bool GetFreeTableTermDetail(int termID, string contractTempletID, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetFreeTableTermDetail(termID, contractTempletID, out errMsg, out dataXml);
        }
        /// <summary>
        /// Returns the highest variable id of an item through the int out parameter.
        /// </summary>
        public bool GetMaxVarID(int itemID, string tid, out int varID, out string errMsg)
        {
            return _ContractCategory.GetMaxVarID(itemID, tid, out  varID, out errMsg);
        }
        /// <summary>
        /// Lists every variable of template tid; note dataXml comes before errMsg.
        /// </summary>
        public bool GetVarByTid(string tid, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetVarByTid(tid,out dataXml, out errMsg);
        }
        /// <summary>
        /// 插入一条新纪录到变量表，key为Tid+SourceKeyVal
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="SourceKeyVal"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool InsertRecordToTemplateVariable(string tid, object SourceKeyVal,int GNID, out string errMsg)
        {
            // SourceKeyVal is typed object so the key value of any record type can pass straight
            // through to the data-access layer.
            return _ContractCategory.InsertRecordToTemplateVariable(tid, SourceKeyVal, GNID, out errMsg);
        }
        /// <summary>
        /// 更新变量值
        /// </summary>
        /// <param name="draftID">合同变量值ID</param>
        /// <param name="GNID">功能表ID</param>
        /// <param name="varListValue">变量XML字段</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns></returns>
        public bool UpdateVarListValue(string draftID, int GNID, string varListValue, out string errMsg)
        {
            // Writes the variable-value XML of a draft, keyed by draftID and narrowed by GNID.
            return _ContractCategory.UpdateVarListValue(draftID,GNID, varListValue, out errMsg);
        }
        /// <summary>
        /// Reads a view of a draft by draftID.
        /// </summary>
        public bool GetHTDraftView(string draftID, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetHTDraftView(draftID, out dataXml, out errMsg);
        }
        /// <summary>
        /// Stores the byte array against a draft by calling updateDraftContractById. Unlike the
        /// other methods it has no errMsg out parameter, so a false result carries no reason.
        /// </summary>
        public bool UpdateDraftWord(string draftID,byte[] ImageValue)
        {
            return _ContractCategory.updateDraftContractById(draftID,ImageValue);
            
        }

        /// <summary>
        /// Sets which style an item of a contract module uses; the three methods below read, remove
        /// and add that same module-and-item pairing.
        /// </summary>
        public bool UpdateContractSelectionStyle(string styleId, string contractModuleCode, int itemId, out string errMsg)
        {
            return _ContractCategory.UpdateContractSelectionStyle(styleId, contractModuleCode, itemId, out errMsg);
        }

        public bool GetContractSelectionStyle(string contractModuleCode, int itemId, out string dataXml, out string errMsg)
        { 
            return _ContractCategory.GetContractSelectionStyle(contractModuleCode,itemId, out dataXml, out errMsg);
        }

        public bool DelContractSelectionStyle(string contractModuleCode, int itemId, out string errMsg)
        {
            return _ContractCategory.DelContractSelectionStyle(contractModuleCode, itemId, out errMsg);
        }

        public bool AddContractSelectionStyle(string contractModuleCode, int itemId, out string errMsg)
        {
            return _ContractCategory.AddContractSelectionStyle(contractModuleCode,itemId, out errMsg);
        }

        /// <summary>
        /// Adds a draft style model from the XML given in modifyxml.
        /// </summary>
        public bool AddContractDraftStyleModel(string modifyxml, out string errMsg)
        {
            return _ContractCategory.AddContractDraftStyleModel(modifyxml,out errMsg);
        }

        /// <summary>
        /// Replaces the data of style StyleID with the XML given.
        /// </summary>
        public bool UpdateContractDraftStyleModel(string StyleID,string modifydataxml, out string errMsg)
        {
            return _ContractCategory.UpdateContractDraftStyleModel(StyleID, modifydataxml,out errMsg);
        }

        /// <summary>
        /// Deletes a style model by id.
        /// </summary>
        public bool DeleteContractDraftStyleModel(string styleId, out string errMsg)
        {
            return _ContractCategory.DeleteContractDraftStyleModel(styleId, out errMsg);
        }

        /// <summary>
        /// Reads a style model by the given id through the ItemDuty-named query.
        /// </summary>
        public bool GetContractDraftStyleModelByItemDuty(string styleId, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetContractDraftStyleModelByItemDuty(styleId, out dataXml, out errMsg);
        }

        /// <summary>
        /// Reads every draft style model.
        /// </summary>
        public bool GetAllContractDraftStyleModel(out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetAllContractDraftStyleModel(out dataXml, out errMsg);
        }

        /// <summary>
        /// Reads the draft styles used by a template.
        /// </summary>
        public bool GetContraftDraftStyle(string templateID, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetContraftDraftStyle(templateID,out dataXml, out errMsg);
        }

        /// <summary>
        /// Builds an HTML fragment for a template or a draft. TemplateIdOrDraftId and openType are
        /// handed to DraftHtmlCreater, and on success dataXml is HTML rather than XML, for example
        /// "&lt;div style=\"line-height:30px;\"&gt;" followed by the generated markup and
        /// "&lt;/div&gt;".
        /// </summary>
        public bool GetContraftDraftItem(string TemplateIdOrDraftId, string openType, out string dataXml, out string errMsg)
        {
            try
            {
                System.Text.StringBuilder sbDraftHTML = new StringBuilder();
                sbDraftHTML.Append("<div style=\"line-height:30px;\">");
                // A new generator per call, so no state from one draft carries over into the next.
                DraftHtmlCreater draftHtmlCreater = new DraftHtmlCreater();

                #region 创建内容
                // OpenType and initData are both set before CreatDraftHTML is called; the
                // generated HTML depends on the state they leave behind.
                draftHtmlCreater.OpenType = openType; 
                draftHtmlCreater.initData(TemplateIdOrDraftId);
                sbDraftHTML.Append(draftHtmlCreater.CreatDraftHTML());
                #endregion

                // Closes the wrapper div opened above, so the fragment stays balanced whenever the
                // method returns true.
                sbDraftHTML.Append("</div>");
                dataXml = sbDraftHTML.ToString();
                errMsg = "";
                return true;
            }
            catch(Exception ex)
            {
                errMsg = ex.ToString();
                dataXml = "";
                return false;
            }
        }

        /// <summary>
        /// Reads a style model by its StyleID.
        /// </summary>
        public bool GetContractDraftStyleModelByStyleID(string styleId, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetContractDraftStyleModelByStyleID(styleId, out dataXml, out errMsg);
        }

        /// <summary>
        /// Reads the global item styles of a template; the create and delete methods below add and
        /// remove them.
        /// </summary>
        public bool GetGlobalModuleItemStyle(string templateID, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetGlobalModuleItemStyle(templateID, out dataXml, out errMsg);
        }

        public bool GetTemplateUsingStyle(string templateID, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetTemplateUsingStyle(templateID, out dataXml, out errMsg);
        }

        public bool CreateGlobalModuleItemStyle(string templateID, string styleID, out string errMsg)
        {
            return _ContractCategory.CreateGlobalModuleItemStyle(templateID, styleID, out errMsg);
        }

        /// <summary>
        /// Removes a global style by code.
        /// </summary>
        public bool DelGlobalModuleItemStyle(string code, out string errMsg)
        {
            return _ContractCategory.DelGlobalModuleItemStyle(code, out errMsg);
        }

        /// <summary>
        /// Returns through maxSn the highest item number in the template, which callers can use to
        /// pick the number passed to AddItem.
        /// </summary>
        public bool GetMaxItemNumber(string templateID, out int maxSn, out string errMsg)
        {
            return _ContractCategory.GetMaxItemNumber(templateID,out maxSn, out errMsg);
        }

        /// <summary>
        /// Clears template data bound to the record SourceKeyVal in the module GNID.
        /// </summary>
        public bool ClearTemplate(object SourceKeyVal, int GNID, out string errMsg)
        {
            return _ContractCategory.ClearTemplate(SourceKeyVal, GNID, out errMsg);
       
        }

        /// <summary>
        /// Moves an item to position MoveTo and returns XML from the data-access call.
        /// </summary>
        public bool SortItem(int itemID, string templateID, int MoveTo, out string errMsg, out string dataXml)
        {
            return _ContractCategory.SortItem(itemID, templateID, MoveTo, out errMsg, out dataXml);
        }
        /// <summary>
        /// Deletes the variables of one item within template tid.
        /// </summary>
        public bool DelateItemVar(string tid, int itemID, out string errMsg)
        {
            return _ContractCategory.DelateItemVar(tid,itemID, out errMsg);
        
        }

        /// <summary>
        /// Reads the module list; the two methods below read the menu list and the modules matching
        /// a GNID.
        /// </summary>
        public bool GetSysModuleList(out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetSysModuleList(out dataXml, out errMsg);
        }
        public bool GetSysMenuList(out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetSysMenuList(out dataXml, out errMsg);
        }
        public bool GetSysModuleListByGNID(int GNID, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetSysModuleListByGNID(GNID,out dataXml, out errMsg);
        }

        /// <summary>
        /// Reads the detail configuration of module GNID.
        /// </summary>
        public bool GetSysModuleDetailConfig(int GNID, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetSysModuleDetailConfig(GNID,out dataXml,out errMsg);
        }
        public bool GetAppointTableDSByGNID(int GNID, string SearchField, object SearchValue, out string dataXml, out string tableName, out string errMsg)
        { 
            // Searches the table of module GNID where SearchField equals SearchValue, and also
            // returns that table's name through tableName.
            return _ContractCategory.GetAppointTableDSByGNID(GNID,SearchField,SearchValue, out dataXml, out tableName, out errMsg);
        }
        /// <summary>
        /// 从主表名获取表ID
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetTableGNIDByTabName(string tableName,out string dataXml,out string errMsg)
        {
            // Looks up module data from a table name, the reverse of GetSysModuleListByGNID.
            return _ContractCategory.GetTableGNIDByTabName(tableName, out dataXml, out errMsg);
        }
        /// <summary>
        /// 获取一条数据及其下级记录集
        /// </summary>
        /// <param name="EMGNID"></param>
        /// <param name="keyFieldValue"></param>
        /// <param name="operState"></param>
        /// <param name="userId"></param>
        /// <param name="masterRecordSetXML"></param>
        /// <param name="detailRecordSetXML"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetDataRecordByFunIdAndKeyVal(int EMGNID, object keyFieldValue, string operState, string userId, out string masterRecordSetXML, out string detailRecordSetXML, out string errMsg)
        {
            // This method does not use the shared data-access field; it makes a new
            // GetInforByFunIdAndKeyVal per call and returns both a master and a detail record set.
            GetInforByFunIdAndKeyVal getinforbyfunidandkeyval = new GetInforByFunIdAndKeyVal();
            return getinforbyfunidandkeyval.GetInfor(EMGNID, keyFieldValue, operState, userId, out masterRecordSetXML, out detailRecordSetXML, out errMsg);
        }
        /// <summary>
        /// 获取模板变量
        /// </summary>
        /// <param name="FunKeyVal"></param>
        /// <param name="GNID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetEMFromatTemplateVariablePacket(object FunKeyVal, int GNID, out string dataXml, out string errMsg)
        {
            // Reads the template variable packet for the record FunKeyVal in module GNID.
            return _ContractCategory.GetEMFromatTemplateVariablePacket(FunKeyVal, GNID, out dataXml, out errMsg);
        }

        /// <summary>
        /// Saves document bytes p into field SaveField of the record SourceKeyVal in module GNID,
        /// naming it from SaveNameRule and FilePostfix. The result starts false and becomes true
        /// only once the last data-access call succeeds.
        /// </summary>
        public bool SaveTemplateDocument(byte[] p, string SourceKeyVal, int GNID, string SaveField, string SaveNameField, string SaveNameRule, string FilePostfix, out string errMsg)
        {
            bool bolSucess=false;
            errMsg="";
            try
            {
                string xml;
                // If the module lookup returns false, no exception is thrown: the method returns
                // false and errMsg keeps the message from the data-access layer.
                if (_ContractCategory.GetSysModuleListByGNID(GNID, out  xml, out errMsg))
                {
                    DataSet ds = DSXmlConvertor.GetDSFromXml(xml);
                    // An empty module lookup is turned into an exception so that it takes the same
                    // catch path as the other failures.
                    if (DataSetUtil.IsEmptyRows(ds))
                    {
                        throw new Exception("未找到要查找的功能模块！");
                    }
                    // Only the first row is read; its table-name and key-field columns say where
                    // the document is stored and which field identifies the record.
                    string SubmitTableName = ds.Tables[0].Rows[0]["数据表名称"].ToString();
                    string SubmitKeyField = ds.Tables[0].Rows[0]["关键字段名称"].ToString();
                    // This call also overwrites SubmitTableName through its tableName out
                    // parameter, so the table name used by the save below is the one this call
                    // returns.
                    if (!_ContractCategory.GetAppointTableDSByGNID(GNID, SubmitKeyField, SourceKeyVal, out  xml, out SubmitTableName, out errMsg))
                    {
                        throw new Exception(errMsg);
                    }
                    DataSet dsDoc = DSXmlConvertor.GetDSFromXml(xml);
                    if (DataSetUtil.IsEmptyRows(dsDoc))
                    {
                        throw new Exception("未找到要查找的数据记录！");
                    }
                    // SaveNameRule lists column names separated by commas. A part that is not a
                    // column of the record, or a null rule, throws an exception, which the catch
                    // below reports.
                    string[] ruleparts=SaveNameRule.Split(',');
                    string saveName = "";
                    foreach (string namefield in ruleparts)
                    {
                        // Values are joined with no separator. With rule "A,B" and first-row
                        // values "X01" and "Y", saveName becomes "X01Y".
                        saveName += dsDoc.Tables[0].Rows[0][namefield].ToString();
                    }
                    // With FilePostfix "docx" the example name becomes "X01Y.docx"; the postfix is
                    // given without its dot.
                    saveName = saveName + "."+FilePostfix;
                    // The save is keyed by the module's key field and SourceKeyVal, and the built
                    // name is written into SaveNameField.
                    if (!_ContractCategory.SaveTemplateDocument(SubmitTableName, SubmitKeyField, SourceKeyVal, SaveField, p, SaveNameField, saveName, out errMsg))
                    {

                        throw new Exception(errMsg);
                    }
                    bolSucess = true;
                }
            }
            catch (Exception ex)
            {
                // Every exception thrown above, including the lookup and missing-column cases,
                // ends here; errMsg then holds the full exception text and the result stays false.
                errMsg = ex.ToString();
            }
            return bolSucess;

        }

        /// <summary>
        /// Reads the company information record set.
        /// </summary>
        public bool GetCompanyInfor(out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetCompanyInfor(out dataXml, out errMsg);
        }
    }
}
