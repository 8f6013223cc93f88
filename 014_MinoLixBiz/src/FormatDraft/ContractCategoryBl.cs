/*
 * Exposes operations on contract templates, clauses, clause paragraphs, variables, free tables,
 * draft text and styles by forwarding each call to the single ContractCategory instance that the
 * constructor creates and every method shares. Nearly every method returns the delegate's bool as
 * its success flag and passes errMsg straight through, along with dataXml for reads, so results
 * and error text come from ContractCategory. The order of out parameters varies: some methods put
 * errMsg before dataXml and others the reverse, so callers must match each signature.
 * GetContraftDraftItem is the exception: it builds draft HTML itself through DraftHtmlCreater and
 * turns any exception into errMsg.
 */
using System;
using System.Linq;
using System.Text;
using MinoLix.DA.FormatDraft;
using System.Data.SqlClient;
using MinoLix.DA;
using System.Web;


namespace MinoLix.Biz.FormatDraft
{
    public class ContractCategoryBl
    {

        /// <summary>
        /// The one data-access object behind every forwarding method. It is created once per
        /// ContractCategoryBl, so all calls through one instance go through the same object.
        /// </summary>
        private ContractCategory _ContractCategory;

        public ContractCategoryBl()
        {
            // The field is assigned only here and never reassigned, so no method needs a null
            // check before forwarding.
            _ContractCategory = new ContractCategory();
        }
        /// <summary>
        /// Takes errMsg before dataXml, in the same order as the delegate; the bool result is the
        /// delegate's own.
        /// </summary>
        public bool GetTemplateById(string id, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetTemplateById(id, out errMsg, out dataXml);

        }

        public bool GetTemplateByCategory(string categoryID, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetTemplateByCategory(categoryID, out errMsg, out dataXml);
        }

        /// <summary>
        /// Forwards every template setting in the order received, from templateName through the
        /// TopSide to PaperHeight decimals. dataXml is the only output besides errMsg.
        /// </summary>
        public bool AddTemplate(string templateName, string categoryID, Boolean publicFlag, Boolean checkFlag, DateTime createTime,
                                 DateTime updateTime, string person, string remarks, int PaperType, int Orientation, decimal TopSide, decimal BottomSide, decimal LeftSide,
                                decimal RightSide, decimal HeaderHeight, decimal FooterHeight, decimal PaperWidth, decimal PaperHeight, out string dataXml, out string errMsg)
        {
            return _ContractCategory.AddTemplate(templateName, categoryID, publicFlag, checkFlag, createTime, updateTime,
                person, remarks, PaperType, Orientation, TopSide, BottomSide, LeftSide, RightSide, HeaderHeight, FooterHeight, PaperWidth, PaperHeight, out dataXml, out errMsg);
        }

        /// <summary>
        /// templateID is the last value parameter here, but it is passed to the delegate right
        /// after remarks and ahead of PaperType. Keep this mapping in step when either signature
        /// changes: person and remarks are also strings, so a templateID in the wrong slot would
        /// still compile.
        /// </summary>
        public bool UpdateTemplate(string templateName, string categoryID, Boolean publicFlag, Boolean checkFlag, DateTime createTime,
            DateTime updateTime, string person, string remarks, int PaperType, int Orientation, decimal TopSide, decimal BottomSide, decimal LeftSide,
                                decimal RightSide, decimal HeaderHeight, decimal FooterHeight, decimal PaperWidth, decimal PaperHeight, string templateID, out string errMsg)
        {

            return _ContractCategory.UpdateTemplate(templateName, categoryID, publicFlag, checkFlag, createTime, updateTime,
                person, remarks, templateID, PaperType, Orientation, TopSide, BottomSide, LeftSide, RightSide, HeaderHeight, FooterHeight, PaperWidth, PaperHeight, out errMsg);
        }

        public bool DeleteTemplate(string templateID, out string errMsg)
        {
            return _ContractCategory.DeleteTemplate(templateID, out errMsg);
        }

        /// <summary>
        /// The out order here is dataXml then errMsg, the reverse of GetTemplateById; itemID and
        /// temolateID are forwarded unchanged.
        /// </summary>
        public bool SlectTemplateItem(int itemID, string temolateID, out string dataXml, out string errMsg)
        {

            return _ContractCategory.SlectTemplateItem(itemID, temolateID, out dataXml, out errMsg);
        }

        /// <summary>
        /// Reports only success and errMsg; no identifier for the new item is handed back to the
        /// caller.
        /// </summary>
        public bool AddItem(string itemName, string templateID, string itemType, string itemDuty, int itemNumber, out string errMsg)
        {
            return _ContractCategory.AddItem(itemName, templateID, itemType, itemDuty, itemNumber, out errMsg);
        }

        /// <summary>
        /// AddDraftText, GetDraftText and UpdateDraftText all key on tid and forward unchanged; the
        /// caller chooses between add and update.
        /// </summary>
        public bool AddDraftText(string tid, string draftText, out string errMsg)
        {
            return _ContractCategory.AddDraftText(tid, draftText, out errMsg);

        }

        public bool GetDraftText(string tid, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetDraftText(tid, out errMsg, out dataXml);
        }

        public bool UpdateDraftText(string tid, string draftText, out string errMsg)
        {
            return _ContractCategory.UpdateDraftText(tid, draftText, out errMsg);

        }

        /// <summary>
        /// GetHTDraft, GetHTDraftDetail and GetHTDraftProduct take a draft id did and pass the
        /// delegate's dataXml back as is.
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
        /// This parameterless overload is chosen only when no did string is given, and it calls the
        /// delegate's parameterless GetHTDraftDetail.
        /// </summary>
        public bool GetHTDraftDetail(out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetHTDraftDetail(out errMsg, out dataXml);

        }

        public bool GetZebrenPerson(out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetZebrenPerson(out errMsg, out dataXml);
        }

        /// <summary>
        /// Changes only itemName and itemNumber for itemID and takes no template id, whereas
        /// DeleteItem passes a templateID along with the id.
        /// </summary>
        public bool UpdateItem(int itemID, string itemName, int itemNumber, out string errMsg)
        {
            return _ContractCategory.UpdateItem(itemID, itemName, itemNumber, out errMsg);
        }

        public bool GetContractCategory(out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetContractCategory(out errMsg, out dataXml);
        }

        public bool UpdateDraftTemplate(string id, string template, out string errMsg)
        {
            return _ContractCategory.UpdateDraftTemplate(id, template, out errMsg);
        }


        public bool UpdateDraftVarList(string id, string varList, out string errMsg)
        {
            return _ContractCategory.UpdateDraftVarList(id, varList, out errMsg);

        }

        /// <summary>
        /// The argument order differs from AddTemplateItemPart. Here the template id comes first,
        /// and itemType follows ItemPartContent ahead of VarCode; the add method starts with ItemID
        /// and puts VarCode before ItemType. Each forwards in the order it receives.
        /// </summary>
        public bool UpdateTemplateItemPart(string TemolateID, int itemID, int ID, string ItemPartType, string ItemPartContent,
                                           string itemType, int VarCode, bool bolNewPar, out string errMsg)
        {
            return _ContractCategory.UpdateTemplateItemPart(TemolateID, itemID, ID, ItemPartType, ItemPartContent, itemType, VarCode, bolNewPar, out errMsg);
        }

        public bool AddTemplateItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent, int VarCode,
                                             string ItemType, bool bolNewPar, out string errMsg)
        {
            return _ContractCategory.AddTemplateItemPart(ItemID, TemplateID, ItemPartType, ItemPartContent, VarCode, ItemType, bolNewPar, out errMsg);
        }


        /// <summary>
        /// MoveTo is forwarded as given, with no range check in this class.
        /// </summary>
        public bool SortTemplateItemPart(int ItemID, string TemplateID, int ID, int MoveTo, out string errMsg)
        {
            return _ContractCategory.SortTemplateItemPart(ItemID, TemplateID, ID, MoveTo, out errMsg);
        }

        /// <summary>
        /// 删除条款段落
        /// </summary>
        public bool DeleteTemplateItemPart(int ID, string templateID, out string errMsg)
        {
            return _ContractCategory.DeleteTemplateItemPart(ID, templateID, out errMsg);
        }

        public bool GetItemByTid(string tid, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetItemByTid(tid, out errMsg, out dataXml);
        }


        public bool DeleteItem(int ID, string templateID, out string errMsg)
        {
            return _ContractCategory.DeleteItem(ID, templateID, out errMsg);
        }

        public bool GetItemPartTid(string tid, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetItemPartTid(tid, out errMsg, out dataXml);
        }

        public bool GetPartID(int id, string templateID, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetPartID(id, templateID, out errMsg, out dataXml);
        }
        public bool GetItemType(int id, string templateID, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetItemType(id, templateID, out errMsg, out dataXml);
        }


        /// <summary>
        /// Forwards to the delegate's GetPartTid, so when tracing this call, search for that name
        /// and not GetIPartTid.
        /// </summary>
        public bool GetIPartTid(int id, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetPartTid(id, out errMsg, out dataXml);
        }

        /// <summary>
        /// dataXml is an int out parameter here, filled by the delegate; the other values are
        /// forwarded in the order received, with errMsg before it.
        /// </summary>
        public bool AddTemplateItemVar(string VarName, int ItemID, string TemplateID, string VarType, int VarLength,
             string InputAlert, string VarProperty, string Select, string DefaultValue, string Description, string StrSelectOptions,
            string TableName, string ColumnName, out string errMsg, out int dataXml)
        {
            return _ContractCategory.AddTemplateItemVar(VarName, ItemID, TemplateID, VarType, VarLength,
                 InputAlert, VarProperty, Select, DefaultValue, Description, StrSelectOptions,
                TableName, ColumnName, out errMsg, out dataXml);
        }

        public bool GetItemPart(int itemID, string itemType, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetItemPart(itemID, itemType, out errMsg, out dataXml);
        }

        public bool GetTemplateItemVarID(int varID, string templateID, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetTemplateItemVarID(varID, templateID, out errMsg, out dataXml);
        }

        /// <summary>
        /// Takes the same values as AddTemplateItemVar with varID added first, and has no out value
        /// besides errMsg.
        /// </summary>
        public bool UpdateTemplateItemVar(int varID, string VarName, int ItemID, string TemplateID, string VarType, int VarLength,
            string InputAlert, string VarProperty, string Select, string DefaultValue, string Description, string StrSelectOptions,
            string TableName, string ColumnName, out string errMsg)
        {
            return _ContractCategory.UpdateTemplateItemVar(varID, VarName, ItemID, TemplateID, VarType, VarLength, InputAlert,
                VarProperty, Select, DefaultValue, Description, StrSelectOptions, TableName, ColumnName, out errMsg);
        }

        public bool GetVarList(int itemID, string tid, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetVarList(itemID, tid, out errMsg, out dataXml);
        }


        /// <summary>
        /// The add takes termID and contractTempletID, while the update and delete methods below
        /// key only on varID; GetFreeTableTermDetail reads by termID and contractTempletID again.
        /// </summary>
        public bool AddFreeTableTermDetail(int termID, string termDetail, int Order, string contractTempletID, out string errMsg)
        {
            return _ContractCategory.AddFreeTableTermDetail(termID, termDetail, Order, contractTempletID, out errMsg);
        }

        public bool UpdateFreeTableTermDetai(int varID, string termDetail, int Order, out string errMsg)
        {
            return _ContractCategory.UpdateFreeTableTermDetai(varID, termDetail, Order, out errMsg);
        }

        public bool DeleteFreeTableTermDetai(int varID, out string errMsg)
        {
            return _ContractCategory.DeleteFreeTableTermDetai(varID, out errMsg);
        }

        public bool GetFreeTableTermDetail(int termID, string contractTempletID, out string errMsg, out string dataXml)
        {
            return _ContractCategory.GetFreeTableTermDetail(termID, contractTempletID, out errMsg, out dataXml);
        }

        /// <summary>
        /// varID comes back as an int out parameter placed before errMsg.
        /// </summary>
        public bool GetMaxVarID(int itemID, string tid, out int varID, out string errMsg)
        {
            return _ContractCategory.GetMaxVarID(itemID, tid, out varID, out errMsg);
        }


        /// <summary>
        /// Returns dataXml before errMsg, the opposite order from GetVarList above.
        /// </summary>
        public bool GetVarByTid(string tid, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetVarByTid(tid, out dataXml, out errMsg);

        }

        /// <summary>
        /// 增加或更新合同起草页面的Byte[] word
        /// </summary>
        public bool UpdateContractDaft(string tid, string draftID, out string errMsg)
        {

            return _ContractCategory.UpdateContractDaft(tid, draftID, out errMsg);

        }

        public bool UpdateDraftVarListValue(string draftID, string varListValue, out string errMsg)
        {

            return _ContractCategory.UpdateDraftVarListValue(draftID, varListValue, out errMsg);

        }

        public bool GetHTDraftView(string draftID, out string dataXml, out string errMsg)
        {

            return _ContractCategory.GetHTDraftView(draftID, out dataXml, out errMsg);

        }
        /// <summary>
        /// Forwards to updateDraftContractById with the byte array as given. There is no errMsg
        /// output, so a false result carries no reason.
        /// </summary>
        public bool UpdateDraftWord(string draftID, byte[] ImageValue)
        {

            return _ContractCategory.updateDraftContractById(draftID, ImageValue);

        }


        /// <summary>
        /// 更新合同选项样式
        /// </summary>
        public bool UpdateContractSelectionStyle(string styleId, string contractModuleCode, int itemId, out string errMsg)
        {
            return _ContractCategory.UpdateContractSelectionStyle(styleId, contractModuleCode, itemId, out errMsg);
        }

        /// <summary>
        /// 获取合同选项样式
        /// </summary>
        public bool GetContractSelectionStyle(string contractModuleCode, int itemId, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetContractSelectionStyle(contractModuleCode, itemId, out dataXml, out errMsg);
        }

        public bool DelContractSelectionStyle(string contractModuleCode, int itemId, out string errMsg)
        {
            return _ContractCategory.DelContractSelectionStyle(contractModuleCode, itemId, out errMsg);
        }

        /// <summary>
        /// Unlike UpdateContractSelectionStyle, this takes no styleId, only the module code and
        /// item id.
        /// </summary>
        public bool AddContractSelectionStyle(string contractModuleCode, int itemId, out string errMsg)
        {

            return _ContractCategory.AddContractSelectionStyle(contractModuleCode, itemId, out errMsg);

        }
        /// <summary>
        /// 合同起草样式设置
        /// </summary>
        public bool AddContractDraftStyleModel(string modifyxml, out string errMsg)
        {
            return _ContractCategory.AddContractDraftStyleModel(modifyxml, out errMsg);
        }
        /// <summary>
        /// 更新合同起草样式
        /// </summary>
        public bool UpdateContractDraftStyleModel(string StyleID, string modifydataxml, out string errMsg)
        {
            return _ContractCategory.UpdateContractDraftStyleModel(StyleID, modifydataxml, out errMsg);
        }

        public bool DeleteContractDraftStyleModel(string styleId, out string errMsg)
        {
            return _ContractCategory.DeleteContractDraftStyleModel(styleId, out errMsg);
        }

        public bool GetContractDraftStyleModelByItemDuty(string styleId, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetContractDraftStyleModelByItemDuty(styleId, out dataXml, out errMsg);
        }

        public bool GetAllContractDraftStyleModel(out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetAllContractDraftStyleModel(out dataXml, out errMsg);
        }

        public bool GetContraftDraftStyle(string templateID, out string dataXml, out string errMsg)
        {

            return _ContractCategory.GetContraftDraftStyle(templateID, out dataXml, out errMsg);

        }

        /// <summary>
        /// 获取合同起草的html
        /// </summary>
        /// <param name="openType">打开方式</param>
        public bool GetContraftDraftItem(string TemplateIdOrDraftId, string openType, out string dataXml, out string errMsg)
        {
            // Each call builds a new DraftHtmlCreater, sets OpenType, loads the data for the given
            // id with initData and then takes the output of CreatDraftHTML. The result is wrapped
            // in a div with a 30px line height.
            try
            {
                StringBuilder builder = new StringBuilder();
                builder.Append("<div style=\"line-height:30px;\">");
                DraftHtmlCreater ContratDraftHtmlCreater = new DraftHtmlCreater();
                ContratDraftHtmlCreater.OpenType = openType;
                ContratDraftHtmlCreater.initData(TemplateIdOrDraftId);
                builder.Append(ContratDraftHtmlCreater.CreatDraftHTML());
                builder.Append("</div>");
                dataXml = builder.ToString();
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                // Any exception from the creator ends up here. errMsg gets the full exception
                // text, and dataXml is set to empty, so callers never receive partly built HTML
                // with a false result.
                errMsg = err.ToString();
                dataXml = "";
                return false;
            }



        }

        public bool GetContractDraftStyleModelByStyleID(string styleId, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetContractDraftStyleModelByStyleID(styleId, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取所有的合同起草全局样式
        /// </summary>
        public bool GetGlobalModuleItemStyle(string templateID, out string dataXml, out string errMsg)
        {
            return _ContractCategory.GetGlobalModuleItemStyle(templateID, out dataXml, out errMsg);
        }


        public bool CreateGlobalModuleItemStyle(string templateID, string styleID, out string errMsg)
        {

            return _ContractCategory.CreateGlobalModuleItemStyle(templateID, styleID, out errMsg);

        }

        public bool DelGlobalModuleItemStyle(string code, out string errMsg)
        {
            return _ContractCategory.DelGlobalModuleItemStyle(code, out errMsg);
        }



        /// <summary>
        /// maxSn is an int out parameter placed before errMsg.
        /// </summary>
        public bool GetMaxItemNumber(string templateID, out int maxSn, out string errMsg)
        {
            return _ContractCategory.GetMaxItemNumber(templateID, out maxSn, out errMsg);
        }

        /// <param name="errMsg">错误描述</param> 
        public bool ClearContractDraftTemplate(string draftID, out string errMsg)
        {

            // Keys on draftID, not on a template id, although the method name mentions the
            // template.
            return _ContractCategory.ClearContractDraftTemplate(draftID, out errMsg);
        }

        /// <summary>
        /// 条款升降 
        /// </summary>
        /// <param name="errMsg">错误描述</param> 
        /// <param name="dataXml">条款XML</param> 
        public bool SortItem(int itemID, string templateID, int MoveTo, out string errMsg, out string dataXml)
        {
            // Unlike SortTemplateItemPart, this also returns the delegate's dataXml, with errMsg
            // ahead of it.
            return _ContractCategory.SortItem(itemID, templateID, MoveTo, out errMsg, out dataXml);
        }


        public bool DelateItemVar(string tid, int itemID, out string errMsg)
        {
            // Takes tid before itemID, the reverse of the itemID, tid order that GetVarList uses.
            return _ContractCategory.DelateItemVar(tid, itemID, out errMsg);
        }



    }
}
