/*
 * Exposes module-association configuration operations. Each passes its arguments to the service
 * returned by GetISysModuleAssociateConfigService and hands back that service's bool result and
 * out strings. The constructor points a client data cache at the web application's state.
 * RefreashSysModuleAssociateConfig is the only method that makes no service call.
 */
using System.Web;
using MinoLix.DataBaseClient;

public partial class RemSysModuleAssociateConfigServiceMethod : AccessROServer
{
    /// <summary>
    /// Client cache whose container is the HttpApplicationState given to the constructor.
    /// </summary>
    private EMDataCache.EMClientDataCache EMCDC = new EMDataCache.EMClientDataCache();
    public RemSysModuleAssociateConfigServiceMethod(HttpApplicationState Application)
    {
        EMCDC.DataCacheContainer = Application;
    }

    /// <summary>
    /// dataXml is passed on as given, and the service reports failure through ErrMsg.
    /// </summary>
    public bool UpdateRelationSort(string dataXml, out string ErrMsg)
    {
        return this.GetISysModuleAssociateConfigService().UpdateRelationSort(dataXml, out ErrMsg);
    }

    public bool DeleteRelation(string relationshipID, out string ErrMsg)
    {
        return this.GetISysModuleAssociateConfigService().DeleteRelation(relationshipID, out ErrMsg);
    }

    public bool AddRelationship(string mainFunCode, string relationFunCode, string relationMode, string mainFieldName, string relationFieldName, string mainPageMode, string relationOperator, out string ErrMsg)
    {
        return this.GetISysModuleAssociateConfigService().AddRelationship(mainFunCode, relationFunCode, relationMode, mainFieldName, relationFieldName, mainPageMode, relationOperator, out ErrMsg);
    }

    public bool GetRealtionshipFunName(string operatorMode, out string DataXml, out string ErrMsg)
    {
        return this.GetISysModuleAssociateConfigService().GetRealtionshipFunName(operatorMode, out DataXml, out ErrMsg);
    }

    public bool GetEMSysModuleDetailConfig(int MainFuncCode, out string DataXML, out string ErrMsg)
    {
        return this.GetISysModuleAssociateConfigService().GetEMSysModuleDetailConfig(MainFuncCode, out DataXML, out ErrMsg);
    }

    public bool GetTableSchema(string DataViewName, out string DataXML, out string ErrMsg)
    {
        return this.GetISysModuleAssociateConfigService().GetTableSchema(DataViewName, out DataXML, out ErrMsg);
    }

    public void RefreashSysModuleAssociateConfig(out string ErrMsg)
    {
        // Only clears ErrMsg; nothing is refreshed and no service call is made.
        ErrMsg = "";
    }

    internal bool GetRelationshipContent(int MainFuncCode, out string DataXml, out string ErrMsg)
    {
        // The only method that converts an argument: the int function code is passed on as a
        // string.
        return this.GetISysModuleAssociateConfigService().GetRelationshipContent(MainFuncCode.ToString(), out DataXml, out ErrMsg);
    }

    /// <summary>
    /// mainPageMode is an int here, while AddRelationship takes it as a string.
    /// </summary>
    public bool GetRelationByMode(int funId, int mainPageMode, string relateMode, out string dataXml, out string errMsg)
    {
        return this.GetISysModuleAssociateConfigService().GetRelationByMode(funId, mainPageMode, relateMode, out dataXml, out errMsg);
    }

    public bool GetRelationByOperator(int mainFunId, int mainPageMode, int relateOperator, out string dataXml, out string errMsg)
    {
        return this.GetISysModuleAssociateConfigService().GetRelationByOperator(mainFunId, mainPageMode, relateOperator, out dataXml, out errMsg);
    }

    public bool GetRelationAddFunName(out string dataXml, out string errMsg)
    {
        // Takes no input; both results come back through the out parameters.
        return this.GetISysModuleAssociateConfigService().GetRelationAddFunName(out  dataXml, out  errMsg);
    }

    public bool GetRelationByID(string ID, out string dataXml, out string errMsg)
    {
        return this.GetISysModuleAssociateConfigService().GetRelationByID(ID, out dataXml, out errMsg);
    }
}
