namespace MinoLix.AutoCoopConfigurator.EMBaseService {
    using System;
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EMBaseServiceClient : System.ServiceModel.ClientBase<IEMBaseService>, IEMBaseService {
        
        private System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate onBeginCreateGUIDWithBigXmlDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate onEndCreateGUIDWithBigXmlDelegate;
        
        private System.Threading.SendOrPostCallback onCreateGUIDWithBigXmlCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate onBeginCreateGUIDDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate onEndCreateGUIDDelegate;
        
        private System.Threading.SendOrPostCallback onCreateGUIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate onBeginGetDetailSysModSummaryDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate onEndGetDetailSysModSummaryDelegate;
        
        private System.Threading.SendOrPostCallback onGetDetailSysModSummaryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate onBeginGetSysModSummaryDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate onEndGetSysModSummaryDelegate;
        
        private System.Threading.SendOrPostCallback onGetSysModSummaryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate onBeginFindSysModListDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate onEndFindSysModListDelegate;
        
        private System.Threading.SendOrPostCallback onFindSysModListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate onBeginFindSysModListByPropsDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate onEndFindSysModListByPropsDelegate;
        
        private System.Threading.SendOrPostCallback onFindSysModListByPropsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate onBeginGetFieldNameTypeDictDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate onEndGetFieldNameTypeDictDelegate;
        
        private System.Threading.SendOrPostCallback onGetFieldNameTypeDictCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate onBeginGetSysBaseViewFindConfigDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate onEndGetSysBaseViewFindConfigDelegate;
        
        private System.Threading.SendOrPostCallback onGetSysBaseViewFindConfigCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public EMBaseServiceClient() {
        }
        
        public EMBaseServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EMBaseServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EMBaseServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EMBaseServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public event System.EventHandler<CreateGUIDWithBigXmlCompletedEventArgs> CreateGUIDWithBigXmlCompleted;

        public event System.EventHandler<CreateGUIDCompletedEventArgs> CreateGUIDCompleted;

        public event System.EventHandler<GetDetailSysModSummaryCompletedEventArgs> GetDetailSysModSummaryCompleted;

        public event System.EventHandler<GetSysModSummaryCompletedEventArgs> GetSysModSummaryCompleted;

        public event System.EventHandler<FindSysModListCompletedEventArgs> FindSysModListCompleted;

        public event System.EventHandler<FindSysModListByPropsCompletedEventArgs> FindSysModListByPropsCompleted;

        public event System.EventHandler<GetFieldNameTypeDictCompletedEventArgs> GetFieldNameTypeDictCompleted;

        public event System.EventHandler<GetSysBaseViewFindConfigCompletedEventArgs> GetSysBaseViewFindConfigCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;

        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMBaseService.BeginCreateGUIDWithBigXml(string language, byte[] findCondition, string orderByFieldList, string oldGuid, int linkFunCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateGUIDWithBigXml(language, findCondition, orderByFieldList, oldGuid, linkFunCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IEMBaseService.EndCreateGUIDWithBigXml(System.IAsyncResult result) {
            return base.Channel.EndCreateGUIDWithBigXml(result);
        }
        
        private System.IAsyncResult OnBeginCreateGUIDWithBigXml(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string language = ((string)(inValues[0]));
            byte[] findCondition = ((byte[])(inValues[1]));
            string orderByFieldList = ((string)(inValues[2]));
            string oldGuid = ((string)(inValues[3]));
            int linkFunCode = ((int)(inValues[4]));
            return ((IEMBaseService)(this)).BeginCreateGUIDWithBigXml(language, findCondition, orderByFieldList, oldGuid, linkFunCode, callback, asyncState);
        }
        
        private object[] OnEndCreateGUIDWithBigXml(System.IAsyncResult result) {
            string retVal = ((IEMBaseService)(this)).EndCreateGUIDWithBigXml(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateGUIDWithBigXmlCompleted(object state) {
            if ((this.CreateGUIDWithBigXmlCompleted != null)) {
                System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateGUIDWithBigXmlCompleted(this, new CreateGUIDWithBigXmlCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateGUIDWithBigXmlAsync(string language, byte[] findCondition, string orderByFieldList, string oldGuid, int linkFunCode) {
            this.CreateGUIDWithBigXmlAsync(language, findCondition, orderByFieldList, oldGuid, linkFunCode, null);
        }
        
        public void CreateGUIDWithBigXmlAsync(string language, byte[] findCondition, string orderByFieldList, string oldGuid, int linkFunCode, object userState) {
            if ((this.onBeginCreateGUIDWithBigXmlDelegate == null)) {
                this.onBeginCreateGUIDWithBigXmlDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate(this.OnBeginCreateGUIDWithBigXml);
            }
            if ((this.onEndCreateGUIDWithBigXmlDelegate == null)) {
                this.onEndCreateGUIDWithBigXmlDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate(this.OnEndCreateGUIDWithBigXml);
            }
            if ((this.onCreateGUIDWithBigXmlCompletedDelegate == null)) {
                this.onCreateGUIDWithBigXmlCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateGUIDWithBigXmlCompleted);
            }
            base.InvokeAsync(this.onBeginCreateGUIDWithBigXmlDelegate, new object[] {
                        language,
                        findCondition,
                        orderByFieldList,
                        oldGuid,
                        linkFunCode}, this.onEndCreateGUIDWithBigXmlDelegate, this.onCreateGUIDWithBigXmlCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMBaseService.BeginCreateGUID(string language, string findCondition, string orderByFieldList, string oldGuid, int linkFunCode, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCreateGUID(language, findCondition, orderByFieldList, oldGuid, linkFunCode, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IEMBaseService.EndCreateGUID(System.IAsyncResult result) {
            return base.Channel.EndCreateGUID(result);
        }
        
        private System.IAsyncResult OnBeginCreateGUID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string language = ((string)(inValues[0]));
            string findCondition = ((string)(inValues[1]));
            string orderByFieldList = ((string)(inValues[2]));
            string oldGuid = ((string)(inValues[3]));
            int linkFunCode = ((int)(inValues[4]));
            return ((IEMBaseService)(this)).BeginCreateGUID(language, findCondition, orderByFieldList, oldGuid, linkFunCode, callback, asyncState);
        }
        
        private object[] OnEndCreateGUID(System.IAsyncResult result) {
            string retVal = ((IEMBaseService)(this)).EndCreateGUID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCreateGUIDCompleted(object state) {
            if ((this.CreateGUIDCompleted != null)) {
                System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs)(state));
                this.CreateGUIDCompleted(this, new CreateGUIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CreateGUIDAsync(string language, string findCondition, string orderByFieldList, string oldGuid, int linkFunCode) {
            this.CreateGUIDAsync(language, findCondition, orderByFieldList, oldGuid, linkFunCode, null);
        }
        
        public void CreateGUIDAsync(string language, string findCondition, string orderByFieldList, string oldGuid, int linkFunCode, object userState) {
            if ((this.onBeginCreateGUIDDelegate == null)) {
                this.onBeginCreateGUIDDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate(this.OnBeginCreateGUID);
            }
            if ((this.onEndCreateGUIDDelegate == null)) {
                this.onEndCreateGUIDDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate(this.OnEndCreateGUID);
            }
            if ((this.onCreateGUIDCompletedDelegate == null)) {
                this.onCreateGUIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCreateGUIDCompleted);
            }
            base.InvokeAsync(this.onBeginCreateGUIDDelegate, new object[] {
                        language,
                        findCondition,
                        orderByFieldList,
                        oldGuid,
                        linkFunCode}, this.onEndCreateGUIDDelegate, this.onCreateGUIDCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMBaseService.BeginGetDetailSysModSummary(int masterModuleGNID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDetailSysModSummary(masterModuleGNID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> IEMBaseService.EndGetDetailSysModSummary(System.IAsyncResult result) {
            return base.Channel.EndGetDetailSysModSummary(result);
        }
        
        private System.IAsyncResult OnBeginGetDetailSysModSummary(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int masterModuleGNID = ((int)(inValues[0]));
            return ((IEMBaseService)(this)).BeginGetDetailSysModSummary(masterModuleGNID, callback, asyncState);
        }
        
        private object[] OnEndGetDetailSysModSummary(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> retVal = ((IEMBaseService)(this)).EndGetDetailSysModSummary(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDetailSysModSummaryCompleted(object state) {
            if ((this.GetDetailSysModSummaryCompleted != null)) {
                System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDetailSysModSummaryCompleted(this, new GetDetailSysModSummaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDetailSysModSummaryAsync(int masterModuleGNID) {
            this.GetDetailSysModSummaryAsync(masterModuleGNID, null);
        }
        
        public void GetDetailSysModSummaryAsync(int masterModuleGNID, object userState) {
            if ((this.onBeginGetDetailSysModSummaryDelegate == null)) {
                this.onBeginGetDetailSysModSummaryDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate(this.OnBeginGetDetailSysModSummary);
            }
            if ((this.onEndGetDetailSysModSummaryDelegate == null)) {
                this.onEndGetDetailSysModSummaryDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate(this.OnEndGetDetailSysModSummary);
            }
            if ((this.onGetDetailSysModSummaryCompletedDelegate == null)) {
                this.onGetDetailSysModSummaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDetailSysModSummaryCompleted);
            }
            base.InvokeAsync(this.onBeginGetDetailSysModSummaryDelegate, new object[] {
                        masterModuleGNID}, this.onEndGetDetailSysModSummaryDelegate, this.onGetDetailSysModSummaryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMBaseService.BeginGetSysModSummary(int moduleGNID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSysModSummary(moduleGNID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        MinoLix.ZalvoTra.EMSysModuleSummary IEMBaseService.EndGetSysModSummary(System.IAsyncResult result) {
            return base.Channel.EndGetSysModSummary(result);
        }
        
        private System.IAsyncResult OnBeginGetSysModSummary(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int moduleGNID = ((int)(inValues[0]));
            return ((IEMBaseService)(this)).BeginGetSysModSummary(moduleGNID, callback, asyncState);
        }
        
        private object[] OnEndGetSysModSummary(System.IAsyncResult result) {
            MinoLix.ZalvoTra.EMSysModuleSummary retVal = ((IEMBaseService)(this)).EndGetSysModSummary(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSysModSummaryCompleted(object state) {
            if ((this.GetSysModSummaryCompleted != null)) {
                System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSysModSummaryCompleted(this, new GetSysModSummaryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSysModSummaryAsync(int moduleGNID) {
            this.GetSysModSummaryAsync(moduleGNID, null);
        }
        
        public void GetSysModSummaryAsync(int moduleGNID, object userState) {
            if ((this.onBeginGetSysModSummaryDelegate == null)) {
                this.onBeginGetSysModSummaryDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate(this.OnBeginGetSysModSummary);
            }
            if ((this.onEndGetSysModSummaryDelegate == null)) {
                this.onEndGetSysModSummaryDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate(this.OnEndGetSysModSummary);
            }
            if ((this.onGetSysModSummaryCompletedDelegate == null)) {
                this.onGetSysModSummaryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSysModSummaryCompleted);
            }
            base.InvokeAsync(this.onBeginGetSysModSummaryDelegate, new object[] {
                        moduleGNID}, this.onEndGetSysModSummaryDelegate, this.onGetSysModSummaryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMBaseService.BeginFindSysModList(string propName, object propValue, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindSysModList(propName, propValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> IEMBaseService.EndFindSysModList(System.IAsyncResult result) {
            return base.Channel.EndFindSysModList(result);
        }
        
        private System.IAsyncResult OnBeginFindSysModList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string propName = ((string)(inValues[0]));
            object propValue = ((object)(inValues[1]));
            return ((IEMBaseService)(this)).BeginFindSysModList(propName, propValue, callback, asyncState);
        }
        
        private object[] OnEndFindSysModList(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> retVal = ((IEMBaseService)(this)).EndFindSysModList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindSysModListCompleted(object state) {
            if ((this.FindSysModListCompleted != null)) {
                System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs)(state));
                this.FindSysModListCompleted(this, new FindSysModListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindSysModListAsync(string propName, object propValue) {
            this.FindSysModListAsync(propName, propValue, null);
        }
        
        public void FindSysModListAsync(string propName, object propValue, object userState) {
            if ((this.onBeginFindSysModListDelegate == null)) {
                this.onBeginFindSysModListDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate(this.OnBeginFindSysModList);
            }
            if ((this.onEndFindSysModListDelegate == null)) {
                this.onEndFindSysModListDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate(this.OnEndFindSysModList);
            }
            if ((this.onFindSysModListCompletedDelegate == null)) {
                this.onFindSysModListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindSysModListCompleted);
            }
            base.InvokeAsync(this.onBeginFindSysModListDelegate, new object[] {
                        propName,
                        propValue}, this.onEndFindSysModListDelegate, this.onFindSysModListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMBaseService.BeginFindSysModListByProps(System.Collections.ObjectModel.ObservableCollection<string> propNames, System.Collections.ObjectModel.ObservableCollection<object> propValues, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginFindSysModListByProps(propNames, propValues, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> IEMBaseService.EndFindSysModListByProps(System.IAsyncResult result) {
            return base.Channel.EndFindSysModListByProps(result);
        }
        
        private System.IAsyncResult OnBeginFindSysModListByProps(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<string> propNames = ((System.Collections.ObjectModel.ObservableCollection<string>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<object> propValues = ((System.Collections.ObjectModel.ObservableCollection<object>)(inValues[1]));
            return ((IEMBaseService)(this)).BeginFindSysModListByProps(propNames, propValues, callback, asyncState);
        }
        
        private object[] OnEndFindSysModListByProps(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> retVal = ((IEMBaseService)(this)).EndFindSysModListByProps(result);
            return new object[] {
                    retVal};
        }
        
        private void OnFindSysModListByPropsCompleted(object state) {
            if ((this.FindSysModListByPropsCompleted != null)) {
                System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs)(state));
                this.FindSysModListByPropsCompleted(this, new FindSysModListByPropsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void FindSysModListByPropsAsync(System.Collections.ObjectModel.ObservableCollection<string> propNames, System.Collections.ObjectModel.ObservableCollection<object> propValues) {
            this.FindSysModListByPropsAsync(propNames, propValues, null);
        }
        
        public void FindSysModListByPropsAsync(System.Collections.ObjectModel.ObservableCollection<string> propNames, System.Collections.ObjectModel.ObservableCollection<object> propValues, object userState) {
            if ((this.onBeginFindSysModListByPropsDelegate == null)) {
                this.onBeginFindSysModListByPropsDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate(this.OnBeginFindSysModListByProps);
            }
            if ((this.onEndFindSysModListByPropsDelegate == null)) {
                this.onEndFindSysModListByPropsDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate(this.OnEndFindSysModListByProps);
            }
            if ((this.onFindSysModListByPropsCompletedDelegate == null)) {
                this.onFindSysModListByPropsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnFindSysModListByPropsCompleted);
            }
            base.InvokeAsync(this.onBeginFindSysModListByPropsDelegate, new object[] {
                        propNames,
                        propValues}, this.onEndFindSysModListByPropsDelegate, this.onFindSysModListByPropsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMBaseService.BeginGetFieldNameTypeDict(int gnid, int dataSourceType, bool isOutTextFields, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFieldNameTypeDict(gnid, dataSourceType, isOutTextFields, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.Dictionary<string, string> IEMBaseService.EndGetFieldNameTypeDict(System.IAsyncResult result) {
            return base.Channel.EndGetFieldNameTypeDict(result);
        }
        
        private System.IAsyncResult OnBeginGetFieldNameTypeDict(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int gnid = ((int)(inValues[0]));
            int dataSourceType = ((int)(inValues[1]));
            bool isOutTextFields = ((bool)(inValues[2]));
            return ((IEMBaseService)(this)).BeginGetFieldNameTypeDict(gnid, dataSourceType, isOutTextFields, callback, asyncState);
        }
        
        private object[] OnEndGetFieldNameTypeDict(System.IAsyncResult result) {
            System.Collections.Generic.Dictionary<string, string> retVal = ((IEMBaseService)(this)).EndGetFieldNameTypeDict(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFieldNameTypeDictCompleted(object state) {
            if ((this.GetFieldNameTypeDictCompleted != null)) {
                System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFieldNameTypeDictCompleted(this, new GetFieldNameTypeDictCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFieldNameTypeDictAsync(int gnid, int dataSourceType, bool isOutTextFields) {
            this.GetFieldNameTypeDictAsync(gnid, dataSourceType, isOutTextFields, null);
        }
        
        public void GetFieldNameTypeDictAsync(int gnid, int dataSourceType, bool isOutTextFields, object userState) {
            if ((this.onBeginGetFieldNameTypeDictDelegate == null)) {
                this.onBeginGetFieldNameTypeDictDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate(this.OnBeginGetFieldNameTypeDict);
            }
            if ((this.onEndGetFieldNameTypeDictDelegate == null)) {
                this.onEndGetFieldNameTypeDictDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate(this.OnEndGetFieldNameTypeDict);
            }
            if ((this.onGetFieldNameTypeDictCompletedDelegate == null)) {
                this.onGetFieldNameTypeDictCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFieldNameTypeDictCompleted);
            }
            base.InvokeAsync(this.onBeginGetFieldNameTypeDictDelegate, new object[] {
                        gnid,
                        dataSourceType,
                        isOutTextFields}, this.onEndGetFieldNameTypeDictDelegate, this.onGetFieldNameTypeDictCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMBaseService.BeginGetSysBaseViewFindConfig(int gnid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSysBaseViewFindConfig(gnid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.SysBaseViewFindConfigSL> IEMBaseService.EndGetSysBaseViewFindConfig(System.IAsyncResult result) {
            return base.Channel.EndGetSysBaseViewFindConfig(result);
        }
        
        private System.IAsyncResult OnBeginGetSysBaseViewFindConfig(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int gnid = ((int)(inValues[0]));
            return ((IEMBaseService)(this)).BeginGetSysBaseViewFindConfig(gnid, callback, asyncState);
        }
        
        private object[] OnEndGetSysBaseViewFindConfig(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.SysBaseViewFindConfigSL> retVal = ((IEMBaseService)(this)).EndGetSysBaseViewFindConfig(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSysBaseViewFindConfigCompleted(object state) {
            if ((this.GetSysBaseViewFindConfigCompleted != null)) {
                System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSysBaseViewFindConfigCompleted(this, new GetSysBaseViewFindConfigCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSysBaseViewFindConfigAsync(int gnid) {
            this.GetSysBaseViewFindConfigAsync(gnid, null);
        }
        
        public void GetSysBaseViewFindConfigAsync(int gnid, object userState) {
            if ((this.onBeginGetSysBaseViewFindConfigDelegate == null)) {
                this.onBeginGetSysBaseViewFindConfigDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate(this.OnBeginGetSysBaseViewFindConfig);
            }
            if ((this.onEndGetSysBaseViewFindConfigDelegate == null)) {
                this.onEndGetSysBaseViewFindConfigDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate(this.OnEndGetSysBaseViewFindConfig);
            }
            if ((this.onGetSysBaseViewFindConfigCompletedDelegate == null)) {
                this.onGetSysBaseViewFindConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSysBaseViewFindConfigCompleted);
            }
            base.InvokeAsync(this.onBeginGetSysBaseViewFindConfigDelegate, new object[] {
                        gnid}, this.onEndGetSysBaseViewFindConfigDelegate, this.onGetSysBaseViewFindConfigCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMBaseService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IEMBaseService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IEMBaseService CreateChannel() {
            return new EMBaseServiceClientChannel(this);
        }
        
        private class EMBaseServiceClientChannel : ChannelBase<IEMBaseService>, IEMBaseService {
            
            public EMBaseServiceClientChannel(System.ServiceModel.ClientBase<IEMBaseService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginCreateGUIDWithBigXml(string language, byte[] findCondition, string orderByFieldList, string oldGuid, int linkFunCode, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = language;
                _args[1] = findCondition;
                _args[2] = orderByFieldList;
                _args[3] = oldGuid;
                _args[4] = linkFunCode;
                System.IAsyncResult _result = base.BeginInvoke("CreateGUIDWithBigXml", _args, callback, asyncState);
                return _result;
            }
            
            public string EndCreateGUIDWithBigXml(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("CreateGUIDWithBigXml", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCreateGUID(string language, string findCondition, string orderByFieldList, string oldGuid, int linkFunCode, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = language;
                _args[1] = findCondition;
                _args[2] = orderByFieldList;
                _args[3] = oldGuid;
                _args[4] = linkFunCode;
                System.IAsyncResult _result = base.BeginInvoke("CreateGUID", _args, callback, asyncState);
                return _result;
            }
            
            public string EndCreateGUID(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("CreateGUID", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDetailSysModSummary(int masterModuleGNID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = masterModuleGNID;
                System.IAsyncResult _result = base.BeginInvoke("GetDetailSysModSummary", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> EndGetDetailSysModSummary(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> _result = ((System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary>)(base.EndInvoke("GetDetailSysModSummary", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetSysModSummary(int moduleGNID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = moduleGNID;
                System.IAsyncResult _result = base.BeginInvoke("GetSysModSummary", _args, callback, asyncState);
                return _result;
            }
            
            public MinoLix.ZalvoTra.EMSysModuleSummary EndGetSysModSummary(System.IAsyncResult result) {
                object[] _args = new object[0];
                MinoLix.ZalvoTra.EMSysModuleSummary _result = ((MinoLix.ZalvoTra.EMSysModuleSummary)(base.EndInvoke("GetSysModSummary", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginFindSysModList(string propName, object propValue, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = propName;
                _args[1] = propValue;
                System.IAsyncResult _result = base.BeginInvoke("FindSysModList", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> EndFindSysModList(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> _result = ((System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary>)(base.EndInvoke("FindSysModList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginFindSysModListByProps(System.Collections.ObjectModel.ObservableCollection<string> propNames, System.Collections.ObjectModel.ObservableCollection<object> propValues, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = propNames;
                _args[1] = propValues;
                System.IAsyncResult _result = base.BeginInvoke("FindSysModListByProps", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> EndFindSysModListByProps(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary> _result = ((System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.EMSysModuleSummary>)(base.EndInvoke("FindSysModListByProps", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetFieldNameTypeDict(int gnid, int dataSourceType, bool isOutTextFields, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = gnid;
                _args[1] = dataSourceType;
                _args[2] = isOutTextFields;
                System.IAsyncResult _result = base.BeginInvoke("GetFieldNameTypeDict", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.Generic.Dictionary<string, string> EndGetFieldNameTypeDict(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.Generic.Dictionary<string, string> _result = ((System.Collections.Generic.Dictionary<string, string>)(base.EndInvoke("GetFieldNameTypeDict", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetSysBaseViewFindConfig(int gnid, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = gnid;
                System.IAsyncResult _result = base.BeginInvoke("GetSysBaseViewFindConfig", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.SysBaseViewFindConfigSL> EndGetSysBaseViewFindConfig(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.SysBaseViewFindConfigSL> _result = ((System.Collections.ObjectModel.ObservableCollection<MinoLix.ZalvoTra.SysBaseViewFindConfigSL>)(base.EndInvoke("GetSysBaseViewFindConfig", _args, result)));
                return _result;
            }
        }
    }
}
