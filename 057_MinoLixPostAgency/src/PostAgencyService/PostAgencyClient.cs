namespace MinoLix.PostAgency.PostAgencyService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PostAgencyClient : System.ServiceModel.ClientBase<IPostAgency>, IPostAgency {
        private System.ServiceModel.ClientBase<IPostAgency>.BeginOperationDelegate onBeginDoWorkDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.EndOperationDelegate onEndDoWorkDelegate;
        
        private System.Threading.SendOrPostCallback onDoWorkCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.BeginOperationDelegate onBeginGetPostAgencyInfoDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.EndOperationDelegate onEndGetPostAgencyInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetPostAgencyInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.BeginOperationDelegate onBeginGetHisPostAgencyInfoDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.EndOperationDelegate onEndGetHisPostAgencyInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetHisPostAgencyInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.BeginOperationDelegate onBeginGetUserStationDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.EndOperationDelegate onEndGetUserStationDelegate;
        
        private System.Threading.SendOrPostCallback onGetUserStationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.BeginOperationDelegate onBeginAddPostAgencyInfoDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.EndOperationDelegate onEndAddPostAgencyInfoDelegate;
        
        private System.Threading.SendOrPostCallback onAddPostAgencyInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.BeginOperationDelegate onBeginUpDateStationDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.EndOperationDelegate onEndUpDateStationDelegate;
        
        private System.Threading.SendOrPostCallback onUpDateStationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.BeginOperationDelegate onBeginModifyStatituteUserStationDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.EndOperationDelegate onEndModifyStatituteUserStationDelegate;
        
        private System.Threading.SendOrPostCallback onModifyStatituteUserStationCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.BeginOperationDelegate onBeginGetNoStationInfoDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.EndOperationDelegate onEndGetNoStationInfoDelegate;
        
        private System.Threading.SendOrPostCallback onGetNoStationInfoCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IPostAgency>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public event System.EventHandler<DoWorkCompletedEventArgs> DoWorkCompleted;
        
        public event System.EventHandler<GetPostAgencyInfoCompletedEventArgs> GetPostAgencyInfoCompleted;
        
        public event System.EventHandler<GetHisPostAgencyInfoCompletedEventArgs> GetHisPostAgencyInfoCompleted;
        
        public event System.EventHandler<GetUserStationCompletedEventArgs> GetUserStationCompleted;
        
        public event System.EventHandler<AddPostAgencyInfoCompletedEventArgs> AddPostAgencyInfoCompleted;
        
        public event System.EventHandler<UpDateStationCompletedEventArgs> UpDateStationCompleted;
        
        public event System.EventHandler<ModifyStatituteUserStationCompletedEventArgs> ModifyStatituteUserStationCompleted;
        
        public event System.EventHandler<GetNoStationInfoCompletedEventArgs> GetNoStationInfoCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        public PostAgencyClient() {
        }
        
        public PostAgencyClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PostAgencyClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PostAgencyClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PostAgencyClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPostAgency.BeginDoWork(System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDoWork(callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        MinoLix.PostAgency.PostAgencyService.PostAgencyModel IPostAgency.EndDoWork(System.IAsyncResult result) {
            return base.Channel.EndDoWork(result);
        }
        
        private System.IAsyncResult OnBeginDoWork(object[] inValues, System.AsyncCallback callback, object asyncState) {
            return ((IPostAgency)(this)).BeginDoWork(callback, asyncState);
        }
        
        private object[] OnEndDoWork(System.IAsyncResult result) {
            MinoLix.PostAgency.PostAgencyService.PostAgencyModel retVal = ((IPostAgency)(this)).EndDoWork(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDoWorkCompleted(object state) {
            if ((this.DoWorkCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DoWorkCompleted(this, new DoWorkCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DoWorkAsync() {
            this.DoWorkAsync(null);
        }
        
        public void DoWorkAsync(object userState) {
            if ((this.onBeginDoWorkDelegate == null)) {
                this.onBeginDoWorkDelegate = new BeginOperationDelegate(this.OnBeginDoWork);
            }
            if ((this.onEndDoWorkDelegate == null)) {
                this.onEndDoWorkDelegate = new EndOperationDelegate(this.OnEndDoWork);
            }
            if ((this.onDoWorkCompletedDelegate == null)) {
                this.onDoWorkCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDoWorkCompleted);
            }
            base.InvokeAsync(this.onBeginDoWorkDelegate, null, this.onEndDoWorkDelegate, this.onDoWorkCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPostAgency.BeginGetPostAgencyInfo(string AddPostAgencyUserID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPostAgencyInfo(AddPostAgencyUserID, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        string IPostAgency.EndGetPostAgencyInfo(System.IAsyncResult result) {
            return base.Channel.EndGetPostAgencyInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetPostAgencyInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string AddPostAgencyUserID = ((string)(inValues[0]));
            return ((IPostAgency)(this)).BeginGetPostAgencyInfo(AddPostAgencyUserID, callback, asyncState);
        }
        
        private object[] OnEndGetPostAgencyInfo(System.IAsyncResult result) {
            string retVal = ((IPostAgency)(this)).EndGetPostAgencyInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetPostAgencyInfoCompleted(object state) {
            if ((this.GetPostAgencyInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetPostAgencyInfoCompleted(this, new GetPostAgencyInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetPostAgencyInfoAsync(string AddPostAgencyUserID) {
            this.GetPostAgencyInfoAsync(AddPostAgencyUserID, null);
        }
        
        public void GetPostAgencyInfoAsync(string AddPostAgencyUserID, object userState) {
            if ((this.onBeginGetPostAgencyInfoDelegate == null)) {
                this.onBeginGetPostAgencyInfoDelegate = new BeginOperationDelegate(this.OnBeginGetPostAgencyInfo);
            }
            if ((this.onEndGetPostAgencyInfoDelegate == null)) {
                this.onEndGetPostAgencyInfoDelegate = new EndOperationDelegate(this.OnEndGetPostAgencyInfo);
            }
            if ((this.onGetPostAgencyInfoCompletedDelegate == null)) {
                this.onGetPostAgencyInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPostAgencyInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetPostAgencyInfoDelegate, new object[] {
                        AddPostAgencyUserID}, this.onEndGetPostAgencyInfoDelegate, this.onGetPostAgencyInfoCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPostAgency.BeginGetHisPostAgencyInfo(string AddPostAgencyUserID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetHisPostAgencyInfo(AddPostAgencyUserID, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        string IPostAgency.EndGetHisPostAgencyInfo(System.IAsyncResult result) {
            return base.Channel.EndGetHisPostAgencyInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetHisPostAgencyInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string AddPostAgencyUserID = ((string)(inValues[0]));
            return ((IPostAgency)(this)).BeginGetHisPostAgencyInfo(AddPostAgencyUserID, callback, asyncState);
        }
        
        private object[] OnEndGetHisPostAgencyInfo(System.IAsyncResult result) {
            string retVal = ((IPostAgency)(this)).EndGetHisPostAgencyInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetHisPostAgencyInfoCompleted(object state) {
            if ((this.GetHisPostAgencyInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetHisPostAgencyInfoCompleted(this, new GetHisPostAgencyInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetHisPostAgencyInfoAsync(string AddPostAgencyUserID) {
            this.GetHisPostAgencyInfoAsync(AddPostAgencyUserID, null);
        }
        
        public void GetHisPostAgencyInfoAsync(string AddPostAgencyUserID, object userState) {
            if ((this.onBeginGetHisPostAgencyInfoDelegate == null)) {
                this.onBeginGetHisPostAgencyInfoDelegate = new BeginOperationDelegate(this.OnBeginGetHisPostAgencyInfo);
            }
            if ((this.onEndGetHisPostAgencyInfoDelegate == null)) {
                this.onEndGetHisPostAgencyInfoDelegate = new EndOperationDelegate(this.OnEndGetHisPostAgencyInfo);
            }
            if ((this.onGetHisPostAgencyInfoCompletedDelegate == null)) {
                this.onGetHisPostAgencyInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetHisPostAgencyInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetHisPostAgencyInfoDelegate, new object[] {
                        AddPostAgencyUserID}, this.onEndGetHisPostAgencyInfoDelegate, this.onGetHisPostAgencyInfoCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPostAgency.BeginGetUserStation(string userID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUserStation(userID, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        string IPostAgency.EndGetUserStation(System.IAsyncResult result) {
            return base.Channel.EndGetUserStation(result);
        }
        
        private System.IAsyncResult OnBeginGetUserStation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            return ((IPostAgency)(this)).BeginGetUserStation(userID, callback, asyncState);
        }
        
        private object[] OnEndGetUserStation(System.IAsyncResult result) {
            string retVal = ((IPostAgency)(this)).EndGetUserStation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUserStationCompleted(object state) {
            if ((this.GetUserStationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetUserStationCompleted(this, new GetUserStationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUserStationAsync(string userID) {
            this.GetUserStationAsync(userID, null);
        }
        
        public void GetUserStationAsync(string userID, object userState) {
            if ((this.onBeginGetUserStationDelegate == null)) {
                this.onBeginGetUserStationDelegate = new BeginOperationDelegate(this.OnBeginGetUserStation);
            }
            if ((this.onEndGetUserStationDelegate == null)) {
                this.onEndGetUserStationDelegate = new EndOperationDelegate(this.OnEndGetUserStation);
            }
            if ((this.onGetUserStationCompletedDelegate == null)) {
                this.onGetUserStationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUserStationCompleted);
            }
            base.InvokeAsync(this.onBeginGetUserStationDelegate, new object[] {
                        userID}, this.onEndGetUserStationDelegate, this.onGetUserStationCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPostAgency.BeginAddPostAgencyInfo(MinoLix.PostAgency.PostAgencyService.PostAgencyModel sm, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddPostAgencyInfo(sm, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        int IPostAgency.EndAddPostAgencyInfo(System.IAsyncResult result) {
            return base.Channel.EndAddPostAgencyInfo(result);
        }
        
        private System.IAsyncResult OnBeginAddPostAgencyInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MinoLix.PostAgency.PostAgencyService.PostAgencyModel sm = ((MinoLix.PostAgency.PostAgencyService.PostAgencyModel)(inValues[0]));
            return ((IPostAgency)(this)).BeginAddPostAgencyInfo(sm, callback, asyncState);
        }
        
        private object[] OnEndAddPostAgencyInfo(System.IAsyncResult result) {
            int retVal = ((IPostAgency)(this)).EndAddPostAgencyInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddPostAgencyInfoCompleted(object state) {
            if ((this.AddPostAgencyInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddPostAgencyInfoCompleted(this, new AddPostAgencyInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddPostAgencyInfoAsync(MinoLix.PostAgency.PostAgencyService.PostAgencyModel sm) {
            this.AddPostAgencyInfoAsync(sm, null);
        }
        
        public void AddPostAgencyInfoAsync(MinoLix.PostAgency.PostAgencyService.PostAgencyModel sm, object userState) {
            if ((this.onBeginAddPostAgencyInfoDelegate == null)) {
                this.onBeginAddPostAgencyInfoDelegate = new BeginOperationDelegate(this.OnBeginAddPostAgencyInfo);
            }
            if ((this.onEndAddPostAgencyInfoDelegate == null)) {
                this.onEndAddPostAgencyInfoDelegate = new EndOperationDelegate(this.OnEndAddPostAgencyInfo);
            }
            if ((this.onAddPostAgencyInfoCompletedDelegate == null)) {
                this.onAddPostAgencyInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddPostAgencyInfoCompleted);
            }
            base.InvokeAsync(this.onBeginAddPostAgencyInfoDelegate, new object[] {
                        sm}, this.onEndAddPostAgencyInfoDelegate, this.onAddPostAgencyInfoCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPostAgency.BeginUpDateStation(MinoLix.PostAgency.PostAgencyService.PostAgencyModel sm, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpDateStation(sm, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        int IPostAgency.EndUpDateStation(System.IAsyncResult result) {
            return base.Channel.EndUpDateStation(result);
        }
        
        private System.IAsyncResult OnBeginUpDateStation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            MinoLix.PostAgency.PostAgencyService.PostAgencyModel sm = ((MinoLix.PostAgency.PostAgencyService.PostAgencyModel)(inValues[0]));
            return ((IPostAgency)(this)).BeginUpDateStation(sm, callback, asyncState);
        }
        
        private object[] OnEndUpDateStation(System.IAsyncResult result) {
            int retVal = ((IPostAgency)(this)).EndUpDateStation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpDateStationCompleted(object state) {
            if ((this.UpDateStationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpDateStationCompleted(this, new UpDateStationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpDateStationAsync(MinoLix.PostAgency.PostAgencyService.PostAgencyModel sm) {
            this.UpDateStationAsync(sm, null);
        }
        
        public void UpDateStationAsync(MinoLix.PostAgency.PostAgencyService.PostAgencyModel sm, object userState) {
            if ((this.onBeginUpDateStationDelegate == null)) {
                this.onBeginUpDateStationDelegate = new BeginOperationDelegate(this.OnBeginUpDateStation);
            }
            if ((this.onEndUpDateStationDelegate == null)) {
                this.onEndUpDateStationDelegate = new EndOperationDelegate(this.OnEndUpDateStation);
            }
            if ((this.onUpDateStationCompletedDelegate == null)) {
                this.onUpDateStationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpDateStationCompleted);
            }
            base.InvokeAsync(this.onBeginUpDateStationDelegate, new object[] {
                        sm}, this.onEndUpDateStationDelegate, this.onUpDateStationCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPostAgency.BeginModifyStatituteUserStation(string userID, string stationCode, string stationName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginModifyStatituteUserStation(userID, stationCode, stationName, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        int IPostAgency.EndModifyStatituteUserStation(System.IAsyncResult result) {
            return base.Channel.EndModifyStatituteUserStation(result);
        }
        
        private System.IAsyncResult OnBeginModifyStatituteUserStation(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            string stationCode = ((string)(inValues[1]));
            string stationName = ((string)(inValues[2]));
            return ((IPostAgency)(this)).BeginModifyStatituteUserStation(userID, stationCode, stationName, callback, asyncState);
        }
        
        private object[] OnEndModifyStatituteUserStation(System.IAsyncResult result) {
            int retVal = ((IPostAgency)(this)).EndModifyStatituteUserStation(result);
            return new object[] {
                    retVal};
        }
        
        private void OnModifyStatituteUserStationCompleted(object state) {
            if ((this.ModifyStatituteUserStationCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.ModifyStatituteUserStationCompleted(this, new ModifyStatituteUserStationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void ModifyStatituteUserStationAsync(string userID, string stationCode, string stationName) {
            this.ModifyStatituteUserStationAsync(userID, stationCode, stationName, null);
        }
        
        public void ModifyStatituteUserStationAsync(string userID, string stationCode, string stationName, object userState) {
            if ((this.onBeginModifyStatituteUserStationDelegate == null)) {
                this.onBeginModifyStatituteUserStationDelegate = new BeginOperationDelegate(this.OnBeginModifyStatituteUserStation);
            }
            if ((this.onEndModifyStatituteUserStationDelegate == null)) {
                this.onEndModifyStatituteUserStationDelegate = new EndOperationDelegate(this.OnEndModifyStatituteUserStation);
            }
            if ((this.onModifyStatituteUserStationCompletedDelegate == null)) {
                this.onModifyStatituteUserStationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnModifyStatituteUserStationCompleted);
            }
            base.InvokeAsync(this.onBeginModifyStatituteUserStationDelegate, new object[] {
                        userID,
                        stationCode,
                        stationName}, this.onEndModifyStatituteUserStationDelegate, this.onModifyStatituteUserStationCompletedDelegate, userState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IPostAgency.BeginGetNoStationInfo(string userID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetNoStationInfo(userID, callback, asyncState);
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        string IPostAgency.EndGetNoStationInfo(System.IAsyncResult result) {
            return base.Channel.EndGetNoStationInfo(result);
        }
        
        private System.IAsyncResult OnBeginGetNoStationInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string userID = ((string)(inValues[0]));
            return ((IPostAgency)(this)).BeginGetNoStationInfo(userID, callback, asyncState);
        }
        
        private object[] OnEndGetNoStationInfo(System.IAsyncResult result) {
            string retVal = ((IPostAgency)(this)).EndGetNoStationInfo(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetNoStationInfoCompleted(object state) {
            if ((this.GetNoStationInfoCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetNoStationInfoCompleted(this, new GetNoStationInfoCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetNoStationInfoAsync(string userID) {
            this.GetNoStationInfoAsync(userID, null);
        }
        
        public void GetNoStationInfoAsync(string userID, object userState) {
            if ((this.onBeginGetNoStationInfoDelegate == null)) {
                this.onBeginGetNoStationInfoDelegate = new BeginOperationDelegate(this.OnBeginGetNoStationInfo);
            }
            if ((this.onEndGetNoStationInfoDelegate == null)) {
                this.onEndGetNoStationInfoDelegate = new EndOperationDelegate(this.OnEndGetNoStationInfo);
            }
            if ((this.onGetNoStationInfoCompletedDelegate == null)) {
                this.onGetNoStationInfoCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetNoStationInfoCompleted);
            }
            base.InvokeAsync(this.onBeginGetNoStationInfoDelegate, new object[] {
                        userID}, this.onEndGetNoStationInfoDelegate, this.onGetNoStationInfoCompletedDelegate, userState);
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
                this.onBeginOpenDelegate = new BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new EndOperationDelegate(this.OnEndOpen);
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
                this.onBeginCloseDelegate = new BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IPostAgency CreateChannel() {
            return new PostAgencyClientChannel(this);
        }
        
        private class PostAgencyClientChannel : ChannelBase<IPostAgency>, IPostAgency {
            
            public PostAgencyClientChannel(System.ServiceModel.ClientBase<IPostAgency> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginDoWork(System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[0];
                System.IAsyncResult _result = base.BeginInvoke("DoWork", _args, callback, asyncState);
                return _result;
            }
            
            public MinoLix.PostAgency.PostAgencyService.PostAgencyModel EndDoWork(System.IAsyncResult result) {
                object[] _args = new object[0];
                MinoLix.PostAgency.PostAgencyService.PostAgencyModel _result = ((MinoLix.PostAgency.PostAgencyService.PostAgencyModel)(base.EndInvoke("DoWork", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetPostAgencyInfo(string AddPostAgencyUserID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = AddPostAgencyUserID;
                System.IAsyncResult _result = base.BeginInvoke("GetPostAgencyInfo", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetPostAgencyInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetPostAgencyInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetHisPostAgencyInfo(string AddPostAgencyUserID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = AddPostAgencyUserID;
                System.IAsyncResult _result = base.BeginInvoke("GetHisPostAgencyInfo", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetHisPostAgencyInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetHisPostAgencyInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetUserStation(string userID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = userID;
                System.IAsyncResult _result = base.BeginInvoke("GetUserStation", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetUserStation(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetUserStation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddPostAgencyInfo(MinoLix.PostAgency.PostAgencyService.PostAgencyModel sm, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = sm;
                System.IAsyncResult _result = base.BeginInvoke("AddPostAgencyInfo", _args, callback, asyncState);
                return _result;
            }
            
            public int EndAddPostAgencyInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("AddPostAgencyInfo", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpDateStation(MinoLix.PostAgency.PostAgencyService.PostAgencyModel sm, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = sm;
                System.IAsyncResult _result = base.BeginInvoke("UpDateStation", _args, callback, asyncState);
                return _result;
            }
            
            public int EndUpDateStation(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("UpDateStation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginModifyStatituteUserStation(string userID, string stationCode, string stationName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = userID;
                _args[1] = stationCode;
                _args[2] = stationName;
                System.IAsyncResult _result = base.BeginInvoke("ModifyStatituteUserStation", _args, callback, asyncState);
                return _result;
            }
            
            public int EndModifyStatituteUserStation(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("ModifyStatituteUserStation", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetNoStationInfo(string userID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = userID;
                System.IAsyncResult _result = base.BeginInvoke("GetNoStationInfo", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetNoStationInfo(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetNoStationInfo", _args, result)));
                return _result;
            }
        }
    }
}
