/*
 * Exposes two remote methods that forward their arguments unchanged to the service from the
 * inherited GetIMainPageConfigService. One reads a table or view schema as XML. The other saves
 * field property settings for a function code and language. Each returns the service's bool, with
 * errors in ErrMsg.
 */
#pragma warning disable 1591

using RemObjects.SDK;
using RemObjects.SDK.Server;

/// <summary>
/// This is server-side implementation of the RemServerModule
/// </summary>
public class RemMainModuleDataVindicatePageConfigServerMethods : AccessROServer {

    public RemMainModuleDataVindicatePageConfigServerMethods() {
    }

    public bool GetTableSchema(string TableOrViewName, out string DataXml, out string ErrMsg) {
        return GetIMainPageConfigService().GetSchema(TableOrViewName, out DataXml, out ErrMsg);
    }

    public bool SaveMainModuleDataVindicateFieldPropery(int iFunCode, string Language, string FieldPropertyInfo, out string ErrMsg) {
        return GetIMainPageConfigService().Update(iFunCode, Language, FieldPropertyInfo, out ErrMsg);
    }
}
#pragma warning restore 1591
