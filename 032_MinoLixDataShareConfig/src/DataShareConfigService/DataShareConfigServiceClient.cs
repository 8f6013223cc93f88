namespace MinoLix.DataShareConfig.DataShareConfigService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DataShareConfigServiceClient : System.ServiceModel.ClientBase<IDataShareConfigService>, IDataShareConfigService {
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginGetPostDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndGetPostDelegate;
        
        private System.Threading.SendOrPostCallback onGetPostCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginGetModelInfoDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndGetModelInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetModelInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginGetDataSharingDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndGetDataSharingDelegate;
        
        private System.Threading.SendOrPostCallback onGetDataSharingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginSaveDataSharingDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndSaveDataSharingDelegate;
        
        private System.Threading.SendOrPostCallback onSaveDataSharingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginDeleteDataSharingDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndDeleteDataSharingDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteDataSharingCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginGetDataSharingByIdDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndGetDataSharingByIdDelegate;
        
        private System.Threading.SendOrPostCallback onGetDataSharingByIdCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginGetPostUserInfoDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndGetPostUserInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetPostUserInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginGetDepInfoDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndGetDepInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetDepInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginGetUserByDepDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndGetUserByDepDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserByDepCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public DataShareConfigServiceClient() {
        }
        
        public DataShareConfigServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DataShareConfigServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataShareConfigServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataShareConfigServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public event System.EventHandler<GetPostCompletedEventArgs> GetPostCompleted;
        
        public event System.EventHandler<GetModelInfoCompletedEventArgs> GetModelInfoCompleted;
        
        public event System.EventHandler<GetDataSharingCompletedEventArgs> GetDataSharingCompleted;
        
        public event System.EventHandler<SaveDataSharingCompletedEventArgs> SaveDataSharingCompleted;
        
        public event System.EventHandler<DeleteDataSharingCompletedEventArgs> DeleteDataSharingCompleted;
        
        public event System.EventHandler<GetDataSharingByIdCompletedEventArgs> GetDataSharingByIdCompleted;
        
        public event System.EventHandler<GetPostUserInfoCompletedEventArgs> GetPostUserInfoCompleted;
        
        public event System.EventHandler<GetDepInfoCompletedEventArgs> GetDepInfoCompleted;
        
        public event System.EventHandler<GetUserByDepCompletedEventArgs> GetUserByDepCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDataShareConfigService.BeginGetPost(string postId, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPost(postId, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IDataShareConfigService.EndGetPost(System.IAsyncResult result) {
            return base.Channel.EndGetPost(result);
        }
        
        private System.IAsyncResult OnBeginGetPost(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string postId = ((string)(inValues[0]));
            return ((IDataShareConfigService)(this)).BeginGetPost(postId, callback, asyncState);
        }
        
        private object[] OnEndGetPost(System.IAsyncResult result) {
            string retVal = ((IDataShareConfigService)(this)).EndGetPost(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPostCompleted(object state) {
            if ((this.GetPostCompleted != null)) {
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPostCompleted(this, new GetPostCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPostAsync(string postId) {
            this.GetPostAsync(postId, null);
        }
        
        public void GetPostAsync(string postId, object userState) {
            if ((this.onBeginGetPostDelegate == null)) {
                this.onBeginGetPostDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginGetPost);
            }
            if ((this.onEndGetPostDelegate == null)) {
                this.onEndGetPostDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndGetPost);
            }
            if ((this.onGetPostCompletedDelegate == null)) {
                this.onGetPostCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPostCompleted);
            }
            base.InvokeAsync(this.onBeginGetPostDelegate, new object[] {
                        postId}, this.onEndGetPostDelegate, this.onGetPostCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDataShareConfigService.BeginGetModelInfo(string Id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetModelInfo(Id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IDataShareConfigService.EndGetModelInfo(System.IAsyncResult result) {
            return base.Channel.EndGetModelInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetModelInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string Id = ((string)(inValues[0]));
            return ((IDataShareConfigService)(this)).BeginGetModelInfo(Id, callback, asyncState);
        }
        
        private object[] OnEndGetModelInfo(System.IAsyncResult result) {
            string retVal = ((IDataShareConfigService)(this)).EndGetModelInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetModelInfoCompleted(object state) {
            if ((this.GetModelInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetModelInfoCompleted(this, new GetModelInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetModelInfoAsync(string Id) {
            this.GetModelInfoAsync(Id, null);
        }
        
        public void GetModelInfoAsync(string Id, object userState) {
            if ((this.onBeginGetModelInfoDelegate == null)) {
                this.onBeginGetModelInfoDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginGetModelInfo);
            }
            if ((this.onEndGetModelInfoDelegate == null)) {
                this.onEndGetModelInfoDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndGetModelInfo);
            }
            if ((this.onGetModelInfoCompletedDelegate == null)) {
                this.onGetModelInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetModelInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetModelInfoDelegate, new object[] {
                        Id}, this.onEndGetModelInfoDelegate, this.onGetModelInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDataShareConfigService.BeginGetDataSharing(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDataSharing(callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IDataShareConfigService.EndGetDataSharing(System.IAsyncResult result) {
            return base.Channel.EndGetDataSharing(result);
        }
        
        private System.IAsyncResult OnBeginGetDataSharing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IDataShareConfigService)(this)).BeginGetDataSharing(callback, asyncState);
        }
        
        private object[] OnEndGetDataSharing(System.IAsyncResult result) {
            string retVal = ((IDataShareConfigService)(this)).EndGetDataSharing(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDataSharingCompleted(object state) {
            if ((this.GetDataSharingCompleted != null)) {
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDataSharingCompleted(this, new GetDataSharingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDataSharingAsync() {
            this.GetDataSharingAsync(null);
        }
        
        public void GetDataSharingAsync(object userState) {
            if ((this.onBeginGetDataSharingDelegate == null)) {
                this.onBeginGetDataSharingDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginGetDataSharing);
            }
            if ((this.onEndGetDataSharingDelegate == null)) {
                this.onEndGetDataSharingDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndGetDataSharing);
            }
            if ((this.onGetDataSharingCompletedDelegate == null)) {
                this.onGetDataSharingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDataSharingCompleted);
            }
            base.InvokeAsync(this.onBeginGetDataSharingDelegate, null, this.onEndGetDataSharingDelegate, this.onGetDataSharingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDataShareConfigService.BeginSaveDataSharing(string xml, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveDataSharing(xml, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IDataShareConfigService.EndSaveDataSharing(System.IAsyncResult result) {
            return base.Channel.EndSaveDataSharing(result);
        }
        
        private System.IAsyncResult OnBeginSaveDataSharing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string xml = ((string)(inValues[0]));
            return ((IDataShareConfigService)(this)).BeginSaveDataSharing(xml, callback, asyncState);
        }
        
        private object[] OnEndSaveDataSharing(System.IAsyncResult result) {
            int retVal = ((IDataShareConfigService)(this)).EndSaveDataSharing(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveDataSharingCompleted(object state) {
            if ((this.SaveDataSharingCompleted != null)) {
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveDataSharingCompleted(this, new SaveDataSharingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveDataSharingAsync(string xml) {
            this.SaveDataSharingAsync(xml, null);
        }
        
        public void SaveDataSharingAsync(string xml, object userState) {
            if ((this.onBeginSaveDataSharingDelegate == null)) {
                this.onBeginSaveDataSharingDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginSaveDataSharing);
            }
            if ((this.onEndSaveDataSharingDelegate == null)) {
                this.onEndSaveDataSharingDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndSaveDataSharing);
            }
            if ((this.onSaveDataSharingCompletedDelegate == null)) {
                this.onSaveDataSharingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDataSharingCompleted);
            }
            base.InvokeAsync(this.onBeginSaveDataSharingDelegate, new object[] {
                        xml}, this.onEndSaveDataSharingDelegate, this.onSaveDataSharingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDataShareConfigService.BeginDeleteDataSharing(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteDataSharing(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IDataShareConfigService.EndDeleteDataSharing(System.IAsyncResult result) {
            return base.Channel.EndDeleteDataSharing(result);
        }
        
        private System.IAsyncResult OnBeginDeleteDataSharing(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IDataShareConfigService)(this)).BeginDeleteDataSharing(id, callback, asyncState);
        }
        
        private object[] OnEndDeleteDataSharing(System.IAsyncResult result) {
            int retVal = ((IDataShareConfigService)(this)).EndDeleteDataSharing(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteDataSharingCompleted(object state) {
            if ((this.DeleteDataSharingCompleted != null)) {
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.DeleteDataSharingCompleted(this, new DeleteDataSharingCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteDataSharingAsync(string id) {
            this.DeleteDataSharingAsync(id, null);
        }
        
        public void DeleteDataSharingAsync(string id, object userState) {
            if ((this.onBeginDeleteDataSharingDelegate == null)) {
                this.onBeginDeleteDataSharingDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginDeleteDataSharing);
            }
            if ((this.onEndDeleteDataSharingDelegate == null)) {
                this.onEndDeleteDataSharingDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndDeleteDataSharing);
            }
            if ((this.onDeleteDataSharingCompletedDelegate == null)) {
                this.onDeleteDataSharingCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteDataSharingCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteDataSharingDelegate, new object[] {
                        id}, this.onEndDeleteDataSharingDelegate, this.onDeleteDataSharingCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDataShareConfigService.BeginGetDataSharingById(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDataSharingById(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IDataShareConfigService.EndGetDataSharingById(System.IAsyncResult result) {
            return base.Channel.EndGetDataSharingById(result);
        }
        
        private System.IAsyncResult OnBeginGetDataSharingById(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IDataShareConfigService)(this)).BeginGetDataSharingById(id, callback, asyncState);
        }
        
        private object[] OnEndGetDataSharingById(System.IAsyncResult result) {
            string retVal = ((IDataShareConfigService)(this)).EndGetDataSharingById(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDataSharingByIdCompleted(object state) {
            if ((this.GetDataSharingByIdCompleted != null)) {
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDataSharingByIdCompleted(this, new GetDataSharingByIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDataSharingByIdAsync(string id) {
            this.GetDataSharingByIdAsync(id, null);
        }
        
        public void GetDataSharingByIdAsync(string id, object userState) {
            if ((this.onBeginGetDataSharingByIdDelegate == null)) {
                this.onBeginGetDataSharingByIdDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginGetDataSharingById);
            }
            if ((this.onEndGetDataSharingByIdDelegate == null)) {
                this.onEndGetDataSharingByIdDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndGetDataSharingById);
            }
            if ((this.onGetDataSharingByIdCompletedDelegate == null)) {
                this.onGetDataSharingByIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDataSharingByIdCompleted);
            }
            base.InvokeAsync(this.onBeginGetDataSharingByIdDelegate, new object[] {
                        id}, this.onEndGetDataSharingByIdDelegate, this.onGetDataSharingByIdCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDataShareConfigService.BeginGetPostUserInfo(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPostUserInfo(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IDataShareConfigService.EndGetPostUserInfo(System.IAsyncResult result) {
            return base.Channel.EndGetPostUserInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetPostUserInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IDataShareConfigService)(this)).BeginGetPostUserInfo(id, callback, asyncState);
        }
        
        private object[] OnEndGetPostUserInfo(System.IAsyncResult result) {
            string retVal = ((IDataShareConfigService)(this)).EndGetPostUserInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPostUserInfoCompleted(object state) {
            if ((this.GetPostUserInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPostUserInfoCompleted(this, new GetPostUserInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPostUserInfoAsync(string id) {
            this.GetPostUserInfoAsync(id, null);
        }
        
        public void GetPostUserInfoAsync(string id, object userState) {
            if ((this.onBeginGetPostUserInfoDelegate == null)) {
                this.onBeginGetPostUserInfoDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginGetPostUserInfo);
            }
            if ((this.onEndGetPostUserInfoDelegate == null)) {
                this.onEndGetPostUserInfoDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndGetPostUserInfo);
            }
            if ((this.onGetPostUserInfoCompletedDelegate == null)) {
                this.onGetPostUserInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPostUserInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetPostUserInfoDelegate, new object[] {
                        id}, this.onEndGetPostUserInfoDelegate, this.onGetPostUserInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDataShareConfigService.BeginGetDepInfo(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDepInfo(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IDataShareConfigService.EndGetDepInfo(System.IAsyncResult result) {
            return base.Channel.EndGetDepInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetDepInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IDataShareConfigService)(this)).BeginGetDepInfo(id, callback, asyncState);
        }
        
        private object[] OnEndGetDepInfo(System.IAsyncResult result) {
            string retVal = ((IDataShareConfigService)(this)).EndGetDepInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDepInfoCompleted(object state) {
            if ((this.GetDepInfoCompleted != null)) {
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetDepInfoCompleted(this, new GetDepInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDepInfoAsync(string id) {
            this.GetDepInfoAsync(id, null);
        }
        
        public void GetDepInfoAsync(string id, object userState) {
            if ((this.onBeginGetDepInfoDelegate == null)) {
                this.onBeginGetDepInfoDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginGetDepInfo);
            }
            if ((this.onEndGetDepInfoDelegate == null)) {
                this.onEndGetDepInfoDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndGetDepInfo);
            }
            if ((this.onGetDepInfoCompletedDelegate == null)) {
                this.onGetDepInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDepInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetDepInfoDelegate, new object[] {
                        id}, this.onEndGetDepInfoDelegate, this.onGetDepInfoCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IDataShareConfigService.BeginGetUserByDep(string id, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserByDep(id, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IDataShareConfigService.EndGetUserByDep(System.IAsyncResult result) {
            return base.Channel.EndGetUserByDep(result);
        }
        
        private System.IAsyncResult OnBeginGetUserByDep(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string id = ((string)(inValues[0]));
            return ((IDataShareConfigService)(this)).BeginGetUserByDep(id, callback, asyncState);
        }
        
        private object[] OnEndGetUserByDep(System.IAsyncResult result) {
            string retVal = ((IDataShareConfigService)(this)).EndGetUserByDep(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserByDepCompleted(object state) {
            if ((this.GetUserByDepCompleted != null)) {
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUserByDepCompleted(this, new GetUserByDepCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUserByDepAsync(string id) {
            this.GetUserByDepAsync(id, null);
        }
        
        public void GetUserByDepAsync(string id, object userState) {
            if ((this.onBeginGetUserByDepDelegate == null)) {
                this.onBeginGetUserByDepDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginGetUserByDep);
            }
            if ((this.onEndGetUserByDepDelegate == null)) {
                this.onEndGetUserByDepDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndGetUserByDep);
            }
            if ((this.onGetUserByDepCompletedDelegate == null)) {
                this.onGetUserByDepCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserByDepCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserByDepDelegate, new object[] {
                        id}, this.onEndGetUserByDepDelegate, this.onGetUserByDepCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IDataShareConfigService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IDataShareConfigService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IDataShareConfigService CreateChannel() {
            return new DataShareConfigServiceClientChannel(this);
        }
        
        private class DataShareConfigServiceClientChannel : System.ServiceModel.ClientBase<IDataShareConfigService>.ChannelBase<IDataShareConfigService>, IDataShareConfigService {
            
            public DataShareConfigServiceClientChannel(System.ServiceModel.ClientBase<IDataShareConfigService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetPost(string postId, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = postId;
                System.IAsyncResult _result = base.BeginInvoke("GetPost", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetPost(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetPost", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetModelInfo(string Id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = Id;
                System.IAsyncResult _result = base.BeginInvoke("GetModelInfo", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetModelInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetModelInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDataSharing(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("GetDataSharing", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetDataSharing(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetDataSharing", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveDataSharing(string xml, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = xml;
                System.IAsyncResult _result = base.BeginInvoke("SaveDataSharing", _args, callback, asyncState);
                return _result;
            }
            
            public int EndSaveDataSharing(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("SaveDataSharing", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteDataSharing(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("DeleteDataSharing", _args, callback, asyncState);
                return _result;
            }
            
            public int EndDeleteDataSharing(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("DeleteDataSharing", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDataSharingById(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetDataSharingById", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetDataSharingById(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetDataSharingById", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPostUserInfo(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetPostUserInfo", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetPostUserInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetPostUserInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDepInfo(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetDepInfo", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetDepInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetDepInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetUserByDep(string id, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = id;
                System.IAsyncResult _result = base.BeginInvoke("GetUserByDep", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetUserByDep(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetUserByDep", _args, result)));
                return _result;
            }
        }
    }
}
