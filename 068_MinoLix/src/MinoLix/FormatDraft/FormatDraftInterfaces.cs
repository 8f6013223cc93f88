// The remote interfaces of the contract draft services (075 MinoLix/FormatDraft), as their proxies here call them.
using System;
using RemObjects.SDK;
using RemObjects.SDK.Types;

namespace MinoLix.FormatDraft
{
    /// <summary>
    /// Every method returns a Boolean and hands its data back through out strings. Out arguments
    /// bind by position, and the order of errMsg and dataXml changes from method to method, so each
    /// call must follow its own signature. For example, GetTemplateByCategory puts errMsg first and
    /// AddTemplate puts dataXml first.
    /// </summary>
    public interface IContractTemplateService : IROService
    {
        Boolean GetTemplateByCategory(String categoryID, Int32 GNID, out String errMsg, out String dataXml);
        /// <summary>
        /// Carries the page layout along with the template: PaperSize and Orientation are Int32,
        /// while margins, header and footer distances, and paper width and height are Decimal.
        /// UsingGNID comes last before the outs.
        /// </summary>
        Boolean AddTemplate(String templateName, String categoryID, Boolean publicFlag, Boolean checkFlag, DateTime createTime, DateTime updateTime, String person, String remarks, Int32 PaperSize, Int32 Orientation, Decimal TopMargin, Decimal BottomMargin, Decimal LeftMargin, Decimal RightMargin, Decimal HeaderDistance, Decimal FooterDistance, Decimal PaperWidth, Decimal PaperHeight, Int32 UsingGNID, out String dataXml, out String errMsg);
        /// <summary>
        /// Has the same inputs as AddTemplate, with templateID inserted after remarks, and returns
        /// only errMsg with no dataXml.
        /// </summary>
        Boolean UpdateTemplate(String templateName, String categoryID, Boolean publicFlag, Boolean checkFlag, DateTime createTime, DateTime updateTime, String person, String remarks, String templateID, Int32 PaperSize, Int32 Orientation, Decimal TopMargin, Decimal BottomMargin, Decimal LeftMargin, Decimal RightMargin, Decimal HeaderDistance, Decimal FooterDistance, Decimal PaperWidth, Decimal PaperHeight, Int32 UsingGNID, out String errMsg);
        Boolean DeleteTemplate(String templateID, out String errMsg);
        Boolean SlectTemplateItem(Int32 itemID, String temolateID, out String dataXml, out String errMsg);
        /// <summary>
        /// SourceKeyVal is typed Object here and in ClearTemplate (337), and both methods pair it
        /// with a GNID.
        /// </summary>
        Boolean InsertRecordToTemplateVariable(String tid, Object SourceKeyVal, Int32 GNID, out String errMsg);
        Boolean GetHTDraft(String did, out String errMsg, out String dataXml);
        Boolean GetHTDraftDetail(String did, out String errMsg, out String dataXml);
        Boolean GetHTDraftProduct(String did, out String errMsg, out String dataXml);
        /// <summary>
        /// GetDraftDetail and GetZebrenPerson (334) take no input and only fill errMsg and dataXml.
        /// </summary>
        Boolean GetDraftDetail(out String errMsg, out String dataXml);
        Boolean GetZebrenPerson(out String errMsg, out String dataXml);
        Boolean GetTemplateById(String id, out String errMsg, out String dataXml);
        Boolean GetVarByTid(String tid, out String dataXml, out String errMsg);
        Boolean ClearTemplate(Object SourceKeyVal, Int32 GNID, out String errMsg);
    }

    /// <summary>
    /// Every method returns a Boolean. Most put dataXml before errMsg, but GetContractCategory puts
    /// errMsg first.
    /// </summary>
    public interface IContractCategoryService : IROService
    {
        System.Boolean GetContractCategory(out System.String errMsg, out System.String dataXml);
        System.Boolean UpdateDraftTemplate(System.String id, System.String template, out System.String errMsg);
        System.Boolean UpdateDraftVarList(System.String id, System.String varList, out System.String errMsg);
        System.Boolean GetDraftTemplate(System.String id, out System.String dataXml, out System.String errMsg);
        System.Boolean GetDraftVarList(System.String id, out System.String DataXml, out System.String ErrMsg);
        System.Boolean GetHTDraftView(System.String draftID, out System.String dataXml, out System.String errMsg);
        /// <summary>
        /// createDraftDocument and CreateDraftPDF (349) take the same three inputs,
        /// draftContractId, GNID and OpeatorType, and return the file as a RemObjects Binary out
        /// parameter.
        /// </summary>
        System.Boolean createDraftDocument(System.String draftContractId, System.Int32 GNID, System.String OpeatorType, out RemObjects.SDK.Types.Binary docByte, out System.String errMsg);
        System.Boolean CreateDraftPDF(System.String draftContractId, System.Int32 GNID, System.String OpeatorType, out RemObjects.SDK.Types.Binary PdfByte, out System.String errMsg);
        System.Boolean GetSysModuleList(out System.String dataXml, out System.String errMsg);
        System.Boolean GetSysMenuList(out System.String dataXml, out System.String errMsg);
        System.Boolean GetSysModuleListByGNID(System.Int32 GNID, out System.String dataXml, out System.String errMsg);
        System.Boolean GetSysModuleDetailConfig(System.Int32 GNID, out System.String dataXml, out System.String errMsg);
        /// <summary>
        /// Fills three outs in order, dataXml, tableName and errMsg; SearchValue is an Object
        /// matched against SearchField.
        /// </summary>
        System.Boolean GetAppointTableDSByGNID(System.Int32 GNID, System.String SearchField, System.Object SearchValue, out System.String dataXml, out System.String tableName, out System.String errMsg);
        System.Boolean GetTableGNIDByTabName(System.String tableName, out System.String dataXml, out System.String errMsg);
        /// <summary>
        /// Returns the master and detail record sets as two separate XML outs; keyFieldValue is an
        /// Object, while operState and userId are strings.
        /// </summary>
        System.Boolean GetDataRecordByFunIdAndKeyVal(System.Int32 EMGNID, System.Object keyFieldValue, System.String operState, System.String userId, out System.String masterRecordSetXML, out System.String detailRecordSetXML, out System.String errMsg);
        System.Boolean GetEMFromatTemplateVariablePacket(System.Object FunKeyVal, System.Int32 GNID, out System.String dataXml, out System.String errMsg);
        /// <summary>
        /// Takes SourceKeyVal as a String, unlike the Object used by the template service, and
        /// returns only errMsg.
        /// </summary>
        System.Boolean SaveTemplateDocument(System.String SourceKeyVal, System.Int32 GNID, System.String SaveField, System.String SaveNameField, System.String SaveNameRule, System.String FilePostfix, out System.String errMsg);
        System.Boolean GetCompanyInfor(out System.String dataXml, out System.String errMsg);
    }

    /// <summary>
    /// The lookups here put errMsg before dataXml, except GetContraftDraftItem (380), which puts
    /// dataXml first.
    /// </summary>
    public interface IContractItemService : IROService
    {
        /// <summary>
        /// Identifies a part by TemolateID, itemID and ID. AddTemplateItemPart, on the next line,
        /// takes ItemID before TemplateID, so the argument order differs between the two.
        /// </summary>
        bool UpdateTemplateItemPart(string TemolateID, int itemID, int ID, string ItemPartType, string ItemPartContent, int VarCode, string itemType, bool bolNewPara, out string errMsg);
        bool AddTemplateItemPart(int ItemID, string TemplateID, string ItemPartType, string ItemPartContent, int VarCode, string ItemType, bool bolNewPara, out string errMsg);
        /// <summary>
        /// Moves part ID to position MoveTo within the given item and template; SortItem (382) does
        /// the same for an item and also returns dataXml.
        /// </summary>
        bool SortTemplateItemPart(int ItemID, string TemplateID, int ID, int MoveTo, out string errMsg);
        bool DeleteTemplateItemPart(int ID, string templateID, out string errMsg);
        bool GetItemByTid(string tid, out string errMsg, out string dataXml);
        bool AddItem(string itemName, string templateID, string itemType, string itemDuty, int itemNumber, bool TableJoin, out string errMsg);
        bool GetItemType(int id, string templateID, out string errMsg, out string dataXml);
        /// <summary>
        /// Takes tid as an int, while GetItemPartTid (373) takes it as a string.
        /// </summary>
        bool GetIPartTid(int tid, out string errMsg, out string dataXml);
        bool DeleteItem(int ID, string templateID, out string errMsg);
        bool GetItemPartTid(string tid, out string errMsg, out string dataXml);
        bool GetPartID(int id, string templateID, out string errMsg, out string dataXml);
        /// <summary>
        /// Adding needs termID, Order and contractTempletID; the update and delete calls that
        /// follow key on varID alone.
        /// </summary>
        bool AddFreeTableTermDetail(int termID, string termDetail, int Order, string contractTempletID, out string errMsg);
        bool UpdateFreeTableTermDetai(int varID, string NewParam, int Order, out string errMsg);
        bool DeleteFreeTableTermDetai(int varID, out string errMsg);
        bool GetFreeTableTermDetail(int termID, string contractTempletID, out string errMsg, out string dataXml);
        bool UpdateItem(int itemID, string itemName, int itemNumber, bool TableJoin, out string errMsg);
        bool GetContraftDraftItem(string templateID, string openType, out string dataXml, out string errMsg);
        /// <summary>
        /// Returns its number through out int maxSn rather than as XML.
        /// </summary>
        bool GetMaxItemNumber(string templateID, out int maxSn, out string errMsg);
        bool SortItem(int itemID, string templateID, int MoveTo, out string errMsg, out string dataXml);
        bool DelateItemVar(string tid, int itemID, out string errMsg);
    }

    /// <summary>
    /// Every method returns a bool, and errMsg comes before the data outs.
    /// </summary>
    public interface IContractVarService : IROService
    {
        /// <summary>
        /// Thirteen inputs describe the variable, and the last out, despite being named dataXml, is
        /// an int. UpdateTemplateItemVar (391) takes the same list with varID in front and has no
        /// int out.
        /// </summary>
        bool AddTemplateItemVar(string VarName, int ItemID, string TemplateID, string VarType, int VarLength, string InputAlert, string VarProperty, string Select, string DefaultValue, string Description, string StrSelectOptions, string TableName, string ColumnName, out string errMsg, out int dataXml);
        bool GetItemPart(int itemID, string itemType, out string errMsg, out string dataXml);
        bool GetTemplateItemVarID(int varID, string templateID, out string errMsg, out string dataXml);
        bool UpdateTemplateItemVar(int varID, string VarName, int ItemID, string TemplateID, string VarType, int VarLength, string InputAlert, string VarProperty, string Select, string DefaultValue, string Description, string StrSelectOptions, string TableName, string ColumnName, out string errMsg);
        bool GetVarList(int itemID, string tid, out string errMsg, out string dataXml);
        /// <summary>
        /// Returns varID as an int out parameter.
        /// </summary>
        bool GetMaxVarID(int itemID, string tid, out int varID, out string errMsg);
        /// <summary>
        /// Writes the draft's variable values, given as one string together with draftID and GNID.
        /// </summary>
        bool UpdateVarListValue(string draftID, int GNID, string varListValue, out string errMsg);
    }

    /// <summary>
    /// Each call is keyed by strGUID, except DeleteExpireContractDraftValidateUrl, which takes no
    /// input; only GetContractDraftUrlValidateInfo returns data.
    /// </summary>
    public interface IDraftUrlCheckService : IROService
    {
        Boolean RecordContractDraftUrlSign(String strGUID,out String errMsg);
        Boolean GetContractDraftUrlValidateInfo(String strGUID,out String dataXml,out String errMsg);
        Boolean LogoutContractDraftSign(String strGUID,out String errMsg);
        Boolean DeleteExpireContractDraftValidateUrl(out String errMsg);
    }

    /// <summary>
    /// The per-item calls key on contractModuleCode and itemId, the global calls on templateID, and
    /// DelGlobalModuleItemStyle on a single code; GetContractDraftItemStyle keys on moduleId and
    /// itemId.
    /// </summary>
    public interface IContractSelectionStyleService : IROService
    {
        Boolean UpdateContractSelectionStyle(String styleId,String contractModuleCode,Int32 itemId,out String errMsg);
        Boolean GetContractSelectionStyle(String contractModuleCode,Int32 itemId,out String dataXml,out String errMsg);
        Boolean DelContractSelectionStyle(String contractModuleCode,Int32 itemId,out String errMsg);
        Boolean AddContractSelectionStyle(String contractModuleCode,Int32 itemId,out String errMsg);
        Boolean GetGlobalModuleItemStyle(String templateID,out String dataXml,out String errMsg);
        Boolean CreateGlobalModuleItemStyle(String templateID,String styleID,out String errMsg);
        Boolean DelGlobalModuleItemStyle(String code,out String errMsg);
        Boolean GetContractDraftItemStyle(String moduleId,Int32 itemId,out String dataXml,out String errMsg);
        Boolean GetTemplateUsingStyle(String TemplateID,out String dataXml,out String errMsg);
    }

    /// <summary>
    /// Add takes the whole model as one XML string, and Update takes a StyleID together with the
    /// modified XML.
    /// </summary>
    public interface IContractDraftStyleModelService : IROService
    {
        Boolean AddContractDraftStyleModel(String modifyxml,out String errMsg);
        Boolean UpdateContractDraftStyleModel(String StyleID,String modifydataxml,out String errMsg);
        Boolean DeleteContractDraftStyleModel(String styleId,out String errMsg);
        /// <summary>
        /// Takes a parameter named styleId, the same as GetContractDraftStyleModelByStyleID (426).
        /// </summary>
        Boolean GetContractDraftStyleModelByItemDuty(String styleId,out String dataXml,out String errMsg);
        Boolean GetAllContractDraftStyleModel(out String dataXml,out String errMsg);
        Boolean GetContraftDraftStyle(String templateID,out String dataXml,out String errMsg);
        Boolean GetContractDraftStyleModelByStyleID(String styleId,out String dataXml,out String errMsg);
    }

    /// <summary>
    /// A numbering rule is given by NumRule, NumRuleLeft, NumRuleRight and IsIncrease, and the Add
    /// and Edit calls take the same list. The choose-rule calls link a NumRuleID to a DraftID,
    /// while DelDraftChooseNumRule needs only the DraftID.
    /// </summary>
    public interface IDraftNumRule : IROService
    {
        bool UpdataDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg);
        bool AddDraftChooseNumRule(string NumRuleID, string DraftID, out string errMsg);
        bool DelDraftChooseNumRule(string DraftID, out string errMsg);
        bool GetDraftNumRuleByNumRuleID(string NumRuleID, out string XmlDraftModel, out string errMsg);
        bool AddDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease, out string errMsg);
        bool EditDraftNumRule(string NumRuleID, string NumRule, string NumRuleLeft, string NumRuleRight, bool IsIncrease, out string errMsg);
        bool DelDraftNumRule(string NumRuleID, out string errMsg);
        bool GetDraftNumRuleList(out string DataListXml, out string errMsg);
        /// <summary>
        /// Takes no input and returns HTML in PreviewHtml instead of XML.
        /// </summary>
        bool GetDraftNumRulePreViewHtml(out string PreviewHtml, out string errMsg);
        /// <summary>
        /// GetTemplateDraftNumRule and GetTemplateUsingNumRule (441) both key on TemplateID but
        /// name their data outs differently, DataListXml and dataXml.
        /// </summary>
        bool GetTemplateDraftNumRule(string TemplateID, out string DataListXml, out string errMsg);
        bool GetTemplateUsingNumRule(string TemplateID, out string dataXml, out string errMsg);
    }
}
