namespace MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv")]
    public interface IAutoCoopConfiguratorSrv {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAutoCoopConfiguratorSrv/GetTableFieldList", ReplyAction="http://tempuri.org/IAutoCoopConfiguratorSrv/GetTableFieldListResponse")]
        System.IAsyncResult BeginGetTableFieldList(int funId, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<string> EndGetTableFieldList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAutoCoopConfiguratorSrv/InsertConfig", ReplyAction="http://tempuri.org/IAutoCoopConfiguratorSrv/InsertConfigResponse")]
        System.IAsyncResult BeginInsertConfig(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg, System.AsyncCallback callback, object asyncState);
        
        bool EndInsertConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAutoCoopConfiguratorSrv/DelConfigData", ReplyAction="http://tempuri.org/IAutoCoopConfiguratorSrv/DelConfigDataResponse")]
        System.IAsyncResult BeginDelConfigData(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable cfgTbl, string keyID, System.AsyncCallback callback, object asyncState);
        
        int EndDelConfigData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAutoCoopConfiguratorSrv/UpdateConfig", ReplyAction="http://tempuri.org/IAutoCoopConfiguratorSrv/UpdateConfigResponse")]
        System.IAsyncResult BeginUpdateConfig(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg, System.AsyncCallback callback, object asyncState);
        
        int EndUpdateConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IAutoCoopConfiguratorSrv/GetAutoCoopConfigList", ReplyAction="http://tempuri.org/IAutoCoopConfiguratorSrv/GetAutoCoopConfigListResponse")]
        System.IAsyncResult BeginGetAutoCoopConfigList(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, string userID, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig> EndGetAutoCoopConfigList(System.IAsyncResult result);
    }
}
