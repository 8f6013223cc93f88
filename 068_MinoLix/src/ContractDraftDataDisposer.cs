/*
 * Wraps remote contract-drafting services in synchronous methods that return ADO.NET DataSets.
 * Each public method asks the shared AccessROServer for a service interface and calls one
 * operation on it. That operation reports success as a bool and hands back an error message and an
 * XML payload through out parameters. On success the XML is converted with
 * DSXmlConvertor.GetDSFromXml; on failure a System.Exception carrying the message is thrown. The
 * message and payload land in two instance fields, so each call overwrites what the previous call
 * left there, and two methods return a number or the raw payload instead of a DataSet.
 */
using MinoLix.FormatDraft;
using MinoLix.Util.Xml;
using System.Data;

public class ContractDraftDataDisposer
{
    /// <summary>
    /// Created once in the constructor and reused by every method; each method asks it for a
    /// service interface on every call rather than keeping the service in a field.
    /// </summary>
    private AccessROServer linkServer;
    /// <summary>
    /// Receives the failure text from whichever service call ran last; it becomes the message of
    /// the thrown exception and is not cleared between calls.
    /// </summary>
    private string errMsg;
    /// <summary>
    /// Receives the XML payload from the last service call; each method reads it right after its
    /// own call, since the next call on this instance overwrites it.
    /// </summary>
    private string dataXml;

    public ContractDraftDataDisposer()
    {
        this.linkServer = new AccessROServer();
    }

    /// <summary>
    /// Loads one template by id; the service writes the message first and the XML second, the order
    /// used by every template-service call here except GetVarByTid.
    /// </summary>
    public DataSet GetTemplateById(string templateID)
    {
        DataSet result = new DataSet();
        IContractTemplateService locationRemoteObject = this.linkServer.GetTemplateServer();

        if (locationRemoteObject.GetTemplateById(templateID, out this.errMsg, out this.dataXml))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            // A false return becomes a plain System.Exception whose message is whatever the
            // service put in errMsg, so callers cannot tell service errors apart by exception
            // type.
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    public DataSet GetContractCategory()
    {
        DataSet result = new DataSet();
        IContractCategoryService locationRemoteObject = this.linkServer.GetCategoryServer();
        // This category call writes the message before the payload, while the other
        // category-service calls further down put the payload first.
        if (locationRemoteObject.GetContractCategory(out this.errMsg, out this.dataXml))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    /// <summary>
    /// Returns a number instead of a DataSet: the service fills maxNumber through an out parameter,
    /// so the starting 0 is replaced by whatever the service writes.
    /// </summary>
    public int GetMaxItemNumber(string TemplateID)
    {
        int maxNumber = 0;
        IContractItemService locationRemoteObject = this.linkServer.GetItemServer();

        // Here the out order is number then message, and no XML is involved.
        if (!locationRemoteObject.GetMaxItemNumber(TemplateID, out maxNumber, out this.errMsg))
        {
            throw new System.Exception(this.errMsg);
        }
        return maxNumber;
    }

    /// <summary>
    /// Needs both ids, so the item lookup is scoped to a template; it goes through the service's
    /// GetItemType operation.
    /// </summary>
    public DataSet GetItemDSByItemID(int ItemID, string TemplateID)
    {
        DataSet result = new DataSet();
        IContractItemService locationRemoteObject = this.linkServer.GetItemServer();
        if (locationRemoteObject.GetItemType(ItemID, TemplateID, out this.errMsg, out this.dataXml))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    /// <summary>
    /// Returns the payload string unconverted, so callers get the service's raw text for the
    /// numbering rule rather than a DataSet.
    /// </summary>
    public string GetTemplateDraftNumRule(string TemplateID)
    {
        string result = "";
        IDraftNumRule locationRemoteObject = this.linkServer.GetDraftNumRuleService();

        // The numbering-rule service writes the payload first and the message second; swapping the
        // two out arguments would return the error text as data.
        if (locationRemoteObject.GetTemplateDraftNumRule(TemplateID, out this.dataXml, out this.errMsg))
        {
            result = this.dataXml;
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    public DataSet GetContractDraftStyleModelByStyleID(string StyleID)
    {
        DataSet result = new DataSet();
        IContractDraftStyleModelService locationRemoteObject = this.linkServer.GetDraftStyleModelService();
        if (locationRemoteObject.GetContractDraftStyleModelByStyleID(StyleID, out this.dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    public DataSet GetItemDSByTemplateID(string TemplateID)
    {
        DataSet result = new DataSet();

        IContractItemService locationRemoteObject = this.linkServer.GetItemServer();
        // The item-service calls write the message before the payload, unlike the style, rule,
        // selection and layout services.
        if (locationRemoteObject.GetItemByTid(TemplateID, out this.errMsg, out this.dataXml))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    /// <summary>
    /// Takes the same template key as GetItemDSByTemplateID but asks the item service for item
    /// parts instead.
    /// </summary>
    public DataSet GetItemPartDSByTemplateID(string TemplateID)
    {
        DataSet result = new DataSet();
        IContractItemService locationRemoteObject = this.linkServer.GetItemServer();
        if (locationRemoteObject.GetItemPartTid(TemplateID, out this.errMsg, out this.dataXml))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    public DataSet GetItemVarDSByTemplateID(string TemplateID)
    {
        DataSet result = new DataSet();
        IContractTemplateService locationRemoteObject = this.linkServer.GetTemplateServer();
        // Variables come from the template service, not the item service, and this call lists the
        // payload before the message.
        if (locationRemoteObject.GetVarByTid(TemplateID, out this.dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(this.dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    /// <summary>
    /// Lists every style model; no key is passed, so what comes back depends only on the service.
    /// </summary>
    public DataSet GetAllStyleDS()
    {
        DataSet result = new DataSet();
        IContractDraftStyleModelService locationRemoteObject = this.linkServer.GetDraftStyleModelService();
        if (locationRemoteObject.GetAllContractDraftStyleModel(out dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }

        return result;
    }

    /// <summary>
    /// Looks up the styles a template uses through the selection-style service.
    /// </summary>
    public DataSet GetTemplateUsingStyle(string TemplateID)
    {
        DataSet result = new DataSet();
        IContractSelectionStyleService locationRemoteObject = this.linkServer.GetSelectionStyleService();
        if (locationRemoteObject.GetTemplateUsingStyle(TemplateID, out this.dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }


    /// <summary>
    /// DataSet counterpart of GetTemplateDraftNumRule: it uses the same service but a different
    /// operation, and its result is converted.
    /// </summary>
    public DataSet GetTemplateUsingNumRuleDS(string TemplateID)
    {
        DataSet result = new DataSet();
        IDraftNumRule locationRemoteObject = this.linkServer.GetDraftNumRuleService();
        if (locationRemoteObject.GetTemplateUsingNumRule(TemplateID, out this.dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    /// <summary>
    /// The three layout methods share one service and the template key and differ only in what they
    /// fetch: cells here, then item parts and rows below.
    /// </summary>
    public DataSet GetDraftLayOutTableCellsDS(string TemplateID)
    {
        DataSet result = new DataSet();
        IDraftLayOutTableService locationRemoteObject = this.linkServer.GetDraftLayOutTableService();

        if (locationRemoteObject.GetTemplateDraftLayOutTableCellsDS(TemplateID, out this.dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;

    }

    public DataSet GetDraftLayOutTableItemPartDS(string TemplateID)
    {
        DataSet result = new DataSet();
        IDraftLayOutTableService locationRemoteObject = this.linkServer.GetDraftLayOutTableService();
        if (locationRemoteObject.GetTemplateDraftLayOutTableItemPartDS(TemplateID, out this.dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    public DataSet GetDraftLayOutTableRowsDS(string TemplateID)
    {
        DataSet result = new DataSet();
        IDraftLayOutTableService locationRemoteObject = this.linkServer.GetDraftLayOutTableService();
        if (locationRemoteObject.GetTemplateDraftLayOutTableRowsDS(TemplateID, out this.dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    //获取草拟合同数据集
    public DataSet GetContractDraftInfor(string ContractDraftID)
    {
        // The key is a draft id, not a template id; the draft data still comes from the template
        // service through GetHTDraft.
        DataSet result = new DataSet();
        IContractTemplateService locationRemoteObject = this.linkServer.GetTemplateServer();
        if (locationRemoteObject.GetHTDraft(ContractDraftID, out this.errMsg, out this.dataXml))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    //获取草拟合同明细仓库表数据集
    public DataSet GetContractDraftWareTableDS(string ContractDraftID)
    {
        // Fetches the draft's product rows by the same draft id, again with the message before the
        // payload.
        DataSet result = new DataSet();
        IContractTemplateService locationRemoteObject = this.linkServer.GetTemplateServer();
        if (locationRemoteObject.GetHTDraftProduct(ContractDraftID, out this.errMsg, out this.dataXml))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    //获取模块列表
    public DataSet GetEMSysModuleList()
    {
        // The parameterless overload returns the full module list from the category service.
        DataSet result = new DataSet();
        IContractCategoryService locationRemoteObject = this.linkServer.GetCategoryServer();
        if (locationRemoteObject.GetSysModuleList(out this.dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    //获取业务模块列表
    public DataSet GetEMSysModuleList(int GNID)
    {
        // This overload passes GNID unchanged to GetSysModuleListByGNID to get the narrower list.
        DataSet result = new DataSet();
        IContractCategoryService locationRemoteObject = this.linkServer.GetCategoryServer();
        if (locationRemoteObject.GetSysModuleListByGNID(GNID, out this.dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }

    /// <summary>
    /// Both KeyValue and GNID go straight to the category service, and the DataSet holds the
    /// variable packet it returns.
    /// </summary>
    public DataSet GetFromatTemplateVariablePacket(string KeyValue, int GNID)
    {
        DataSet result = new DataSet();
        IContractCategoryService locationRemoteObject = this.linkServer.GetCategoryServer();
        if (locationRemoteObject.GetEMFromatTemplateVariablePacket(KeyValue, GNID, out this.dataXml, out this.errMsg))
        {
            result = DSXmlConvertor.GetDSFromXml(dataXml);
        }
        else
        {
            throw new System.Exception(this.errMsg);
        }
        return result;
    }
}
