namespace MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AutoCoopConfiguratorSrvClient : System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>, MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv {
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate onBeginGetTableFieldListDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate onEndGetTableFieldListDelegate;
        
        private System.Threading.SendOrPostCallback onGetTableFieldListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate onBeginInsertConfigDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate onEndInsertConfigDelegate;
        
        private System.Threading.SendOrPostCallback onInsertConfigCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate onBeginDelConfigDataDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate onEndDelConfigDataDelegate;
        
        private System.Threading.SendOrPostCallback onDelConfigDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate onBeginUpdateConfigDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate onEndUpdateConfigDelegate;
        
        private System.Threading.SendOrPostCallback onUpdateConfigCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate onBeginGetAutoCoopConfigListDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate onEndGetAutoCoopConfigListDelegate;
        
        private System.Threading.SendOrPostCallback onGetAutoCoopConfigListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public AutoCoopConfiguratorSrvClient() {
        }
        
        public AutoCoopConfiguratorSrvClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AutoCoopConfiguratorSrvClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AutoCoopConfiguratorSrvClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AutoCoopConfiguratorSrvClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Net.CookieContainer CookieContainer {
            get {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    return httpCookieContainerManager.CookieContainer;
                }
                else {
                    return null;
                }
            }
            set {
                System.ServiceModel.Channels.IHttpCookieContainerManager httpCookieContainerManager = this.InnerChannel.GetProperty<System.ServiceModel.Channels.IHttpCookieContainerManager>();
                if ((httpCookieContainerManager != null)) {
                    httpCookieContainerManager.CookieContainer = value;
                }
                else {
                    throw new System.InvalidOperationException("无法设置 CookieContainer。请确保绑定包含 HttpCookieContainerBindingElement。");
                }
            }
        }
        
        public event System.EventHandler<GetTableFieldListCompletedEventArgs> GetTableFieldListCompleted;
        
        public event System.EventHandler<InsertConfigCompletedEventArgs> InsertConfigCompleted;
        
        public event System.EventHandler<DelConfigDataCompletedEventArgs> DelConfigDataCompleted;
        
        public event System.EventHandler<UpdateConfigCompletedEventArgs> UpdateConfigCompleted;
        
        public event System.EventHandler<GetAutoCoopConfigListCompletedEventArgs> GetAutoCoopConfigListCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv.BeginGetTableFieldList(int funId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetTableFieldList(funId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<string> MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv.EndGetTableFieldList(System.IAsyncResult result) {
            return base.Channel.EndGetTableFieldList(result);
        }
        
        private System.IAsyncResult OnBeginGetTableFieldList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int funId = ((int)(inValues[0]));
            return ((MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv)(this)).BeginGetTableFieldList(funId, callback, asyncState);
        }
        
        private object[] OnEndGetTableFieldList(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<string> retVal = ((MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv)(this)).EndGetTableFieldList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetTableFieldListCompleted(object state) {
            if ((this.GetTableFieldListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetTableFieldListCompleted(this, new GetTableFieldListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetTableFieldListAsync(int funId) {
            this.GetTableFieldListAsync(funId, null);
        }
        
        public void GetTableFieldListAsync(int funId, object userState) {
            if ((this.onBeginGetTableFieldListDelegate == null)) {
                this.onBeginGetTableFieldListDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate(this.OnBeginGetTableFieldList);
            }
            if ((this.onEndGetTableFieldListDelegate == null)) {
                this.onEndGetTableFieldListDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate(this.OnEndGetTableFieldList);
            }
            if ((this.onGetTableFieldListCompletedDelegate == null)) {
                this.onGetTableFieldListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetTableFieldListCompleted);
            }
            base.InvokeAsync(this.onBeginGetTableFieldListDelegate, new object[] {
                        funId}, this.onEndGetTableFieldListDelegate, this.onGetTableFieldListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv.BeginInsertConfig(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertConfig(piCfgTblEnum, picfg, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv.EndInsertConfig(System.IAsyncResult result) {
            return base.Channel.EndInsertConfig(result);
        }
        
        private System.IAsyncResult OnBeginInsertConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum = ((MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable)(inValues[0]));
            MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg = ((MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig)(inValues[1]));
            return ((MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv)(this)).BeginInsertConfig(piCfgTblEnum, picfg, callback, asyncState);
        }
        
        private object[] OnEndInsertConfig(System.IAsyncResult result) {
            bool retVal = ((MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv)(this)).EndInsertConfig(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInsertConfigCompleted(object state) {
            if ((this.InsertConfigCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.InsertConfigCompleted(this, new InsertConfigCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void InsertConfigAsync(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg) {
            this.InsertConfigAsync(piCfgTblEnum, picfg, null);
        }
        
        public void InsertConfigAsync(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg, object userState) {
            if ((this.onBeginInsertConfigDelegate == null)) {
                this.onBeginInsertConfigDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate(this.OnBeginInsertConfig);
            }
            if ((this.onEndInsertConfigDelegate == null)) {
                this.onEndInsertConfigDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate(this.OnEndInsertConfig);
            }
            if ((this.onInsertConfigCompletedDelegate == null)) {
                this.onInsertConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertConfigCompleted);
            }
            base.InvokeAsync(this.onBeginInsertConfigDelegate, new object[] {
                        piCfgTblEnum,
                        picfg}, this.onEndInsertConfigDelegate, this.onInsertConfigCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv.BeginDelConfigData(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable cfgTbl, string keyID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDelConfigData(cfgTbl, keyID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv.EndDelConfigData(System.IAsyncResult result) {
            return base.Channel.EndDelConfigData(result);
        }
        
        private System.IAsyncResult OnBeginDelConfigData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable cfgTbl = ((MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable)(inValues[0]));
            string keyID = ((string)(inValues[1]));
            return ((MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv)(this)).BeginDelConfigData(cfgTbl, keyID, callback, asyncState);
        }
        
        private object[] OnEndDelConfigData(System.IAsyncResult result) {
            int retVal = ((MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv)(this)).EndDelConfigData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDelConfigDataCompleted(object state) {
            if ((this.DelConfigDataCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DelConfigDataCompleted(this, new DelConfigDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DelConfigDataAsync(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable cfgTbl, string keyID) {
            this.DelConfigDataAsync(cfgTbl, keyID, null);
        }
        
        public void DelConfigDataAsync(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable cfgTbl, string keyID, object userState) {
            if ((this.onBeginDelConfigDataDelegate == null)) {
                this.onBeginDelConfigDataDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate(this.OnBeginDelConfigData);
            }
            if ((this.onEndDelConfigDataDelegate == null)) {
                this.onEndDelConfigDataDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate(this.OnEndDelConfigData);
            }
            if ((this.onDelConfigDataCompletedDelegate == null)) {
                this.onDelConfigDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDelConfigDataCompleted);
            }
            base.InvokeAsync(this.onBeginDelConfigDataDelegate, new object[] {
                        cfgTbl,
                        keyID}, this.onEndDelConfigDataDelegate, this.onDelConfigDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv.BeginUpdateConfig(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdateConfig(piCfgTblEnum, picfg, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv.EndUpdateConfig(System.IAsyncResult result) {
            return base.Channel.EndUpdateConfig(result);
        }
        
        private System.IAsyncResult OnBeginUpdateConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum = ((MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable)(inValues[0]));
            MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg = ((MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig)(inValues[1]));
            return ((MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv)(this)).BeginUpdateConfig(piCfgTblEnum, picfg, callback, asyncState);
        }
        
        private object[] OnEndUpdateConfig(System.IAsyncResult result) {
            int retVal = ((MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv)(this)).EndUpdateConfig(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdateConfigCompleted(object state) {
            if ((this.UpdateConfigCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdateConfigCompleted(this, new UpdateConfigCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdateConfigAsync(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg) {
            this.UpdateConfigAsync(piCfgTblEnum, picfg, null);
        }
        
        public void UpdateConfigAsync(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg, object userState) {
            if ((this.onBeginUpdateConfigDelegate == null)) {
                this.onBeginUpdateConfigDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate(this.OnBeginUpdateConfig);
            }
            if ((this.onEndUpdateConfigDelegate == null)) {
                this.onEndUpdateConfigDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate(this.OnEndUpdateConfig);
            }
            if ((this.onUpdateConfigCompletedDelegate == null)) {
                this.onUpdateConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateConfigCompleted);
            }
            base.InvokeAsync(this.onBeginUpdateConfigDelegate, new object[] {
                        piCfgTblEnum,
                        picfg}, this.onEndUpdateConfigDelegate, this.onUpdateConfigCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv.BeginGetAutoCoopConfigList(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, string userID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAutoCoopConfigList(piCfgTblEnum, userID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig> MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv.EndGetAutoCoopConfigList(System.IAsyncResult result) {
            return base.Channel.EndGetAutoCoopConfigList(result);
        }
        
        private System.IAsyncResult OnBeginGetAutoCoopConfigList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum = ((MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable)(inValues[0]));
            string userID = ((string)(inValues[1]));
            return ((MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv)(this)).BeginGetAutoCoopConfigList(piCfgTblEnum, userID, callback, asyncState);
        }
        
        private object[] OnEndGetAutoCoopConfigList(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig> retVal = ((MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv)(this)).EndGetAutoCoopConfigList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetAutoCoopConfigListCompleted(object state) {
            if ((this.GetAutoCoopConfigListCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetAutoCoopConfigListCompleted(this, new GetAutoCoopConfigListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetAutoCoopConfigListAsync(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, string userID) {
            this.GetAutoCoopConfigListAsync(piCfgTblEnum, userID, null);
        }
        
        public void GetAutoCoopConfigListAsync(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, string userID, object userState) {
            if ((this.onBeginGetAutoCoopConfigListDelegate == null)) {
                this.onBeginGetAutoCoopConfigListDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate(this.OnBeginGetAutoCoopConfigList);
            }
            if ((this.onEndGetAutoCoopConfigListDelegate == null)) {
                this.onEndGetAutoCoopConfigListDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate(this.OnEndGetAutoCoopConfigList);
            }
            if ((this.onGetAutoCoopConfigListCompletedDelegate == null)) {
                this.onGetAutoCoopConfigListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAutoCoopConfigListCompleted);
            }
            base.InvokeAsync(this.onBeginGetAutoCoopConfigListDelegate, new object[] {
                        piCfgTblEnum,
                        userID}, this.onEndGetAutoCoopConfigListDelegate, this.onGetAutoCoopConfigListCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginOpen(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(callback, asyncState);
        }
        
        private object[] OnEndOpen(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndOpen(result);
            return null;
        }
        
        private void OnOpenCompleted(object state) {
            if ((this.OpenCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate(this.OnEndOpen);
            }
            if ((this.onOpenCompletedDelegate == null)) {
                this.onOpenCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnOpenCompleted);
            }
            base.InvokeAsync(this.onBeginOpenDelegate, null, this.onEndOpenDelegate, this.onOpenCompletedDelegate, userState);
        }
        
        private System.IAsyncResult OnBeginClose(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((System.ServiceModel.ICommunicationObject)(this)).BeginClose(callback, asyncState);
        }
        
        private object[] OnEndClose(System.IAsyncResult result) {
            ((System.ServiceModel.ICommunicationObject)(this)).EndClose(result);
            return null;
        }
        
        private void OnCloseCompleted(object state) {
            if ((this.CloseCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv CreateChannel() {
            return new AutoCoopConfiguratorSrvClientChannel(this);
        }
        
        private class AutoCoopConfiguratorSrvClientChannel : System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>.ChannelBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv>, MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv {
            
            public AutoCoopConfiguratorSrvClientChannel(System.ServiceModel.ClientBase<MinoLix.AutoCoopConfigurator.AutoCoopConfiguratorSrv.IAutoCoopConfiguratorSrv> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetTableFieldList(int funId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = funId;
                System.IAsyncResult _result = base.BeginInvoke("GetTableFieldList", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<string> EndGetTableFieldList(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<string> _result = ((System.Collections.ObjectModel.ObservableCollection<string>)(base.EndInvoke("GetTableFieldList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInsertConfig(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piCfgTblEnum;
                _args[1] = picfg;
                System.IAsyncResult _result = base.BeginInvoke("InsertConfig", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndInsertConfig(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("InsertConfig", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDelConfigData(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable cfgTbl, string keyID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = cfgTbl;
                _args[1] = keyID;
                System.IAsyncResult _result = base.BeginInvoke("DelConfigData", _args, callback, asyncState);
                return _result;
            }
            
            public int EndDelConfigData(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("DelConfigData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdateConfig(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig picfg, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piCfgTblEnum;
                _args[1] = picfg;
                System.IAsyncResult _result = base.BeginInvoke("UpdateConfig", _args, callback, asyncState);
                return _result;
            }
            
            public int EndUpdateConfig(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("UpdateConfig", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetAutoCoopConfigList(MinoLix.ZalvoTra.AutoCoop.AutoCoopCfgTable piCfgTblEnum, string userID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piCfgTblEnum;
                _args[1] = userID;
                System.IAsyncResult _result = base.BeginInvoke("GetAutoCoopConfigList", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig> EndGetAutoCoopConfigList(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig> _result = ((System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.AutoCoop.AutoCoopConfig>)(base.EndInvoke("GetAutoCoopConfigList", _args, result)));
                return _result;
            }
        }
    }
}
