namespace MinoLix.AutoCoopConfigurator.EMBaseService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EMBaseService.IEMBaseService")]
    public interface IEMBaseService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMBaseService/CreateGUIDWithBigXml", ReplyAction="http://tempuri.org/IEMBaseService/CreateGUIDWithBigXmlResponse")]
        System.IAsyncResult BeginCreateGUIDWithBigXml(string language, byte[] findCondition, string orderByFieldList, string oldGuid, int linkFunCode, System.AsyncCallback callback, object asyncState);
        
        string EndCreateGUIDWithBigXml(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMBaseService/CreateGUID", ReplyAction="http://tempuri.org/IEMBaseService/CreateGUIDResponse")]
        System.IAsyncResult BeginCreateGUID(string language, string findCondition, string orderByFieldList, string oldGuid, int linkFunCode, System.AsyncCallback callback, object asyncState);
        
        string EndCreateGUID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMBaseService/GetDetailSysModSummary", ReplyAction="http://tempuri.org/IEMBaseService/GetDetailSysModSummaryResponse")]
        System.IAsyncResult BeginGetDetailSysModSummary(int masterModuleGNID, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> EndGetDetailSysModSummary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMBaseService/GetSysModSummary", ReplyAction="http://tempuri.org/IEMBaseService/GetSysModSummaryResponse")]
        System.IAsyncResult BeginGetSysModSummary(int moduleGNID, System.AsyncCallback callback, object asyncState);
        
        MinoLix.ZalvoTra.EMSysModuleSummary EndGetSysModSummary(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMBaseService/FindSysModList", ReplyAction="http://tempuri.org/IEMBaseService/FindSysModListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MinoLix.ZalvoTra.EMSysModuleSummary))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MinoLix.ZalvoTra.ModelBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.SysBaseViewFindConfigSL>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MinoLix.ZalvoTra.SysBaseViewFindConfigSL))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<object>))]
        System.IAsyncResult BeginFindSysModList(string propName, object propValue, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> EndFindSysModList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMBaseService/FindSysModListByProps", ReplyAction="http://tempuri.org/IEMBaseService/FindSysModListByPropsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MinoLix.ZalvoTra.EMSysModuleSummary))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<object>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MinoLix.ZalvoTra.ModelBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(MinoLix.ZalvoTra.SysBaseViewFindConfigSL))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.SysBaseViewFindConfigSL>))]
        System.IAsyncResult BeginFindSysModListByProps(System.Collections.ObjectModel.ObservableCollection<string> propNames, System.Collections.ObjectModel.ObservableCollection<object> propValues, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> EndFindSysModListByProps(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMBaseService/GetFieldNameTypeDict", ReplyAction="http://tempuri.org/IEMBaseService/GetFieldNameTypeDictResponse")]
        System.IAsyncResult BeginGetFieldNameTypeDict(int gnid, int dataSourceType, bool isOutTextFields, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<string, string> EndGetFieldNameTypeDict(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMBaseService/GetSysBaseViewFindConfig", ReplyAction="http://tempuri.org/IEMBaseService/GetSysBaseViewFindConfigResponse")]
        System.IAsyncResult BeginGetSysBaseViewFindConfig(int gnid, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.SysBaseViewFindConfigSL> EndGetSysBaseViewFindConfig(System.IAsyncResult result);
    }
}
