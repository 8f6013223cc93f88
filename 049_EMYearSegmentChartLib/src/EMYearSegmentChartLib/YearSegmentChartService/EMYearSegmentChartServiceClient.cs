namespace EMYearSegmentChartLib.YearSegmentChartService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EMYearSegmentChartServiceClient : System.ServiceModel.ClientBase<IEMYearSegmentChartService>, IEMYearSegmentChartService {
        
        private System.ServiceModel.ClientBase<IEMYearSegmentChartService>.BeginOperationDelegate onBeginGetShemaDataListDelegate;
        
        private System.ServiceModel.ClientBase<IEMYearSegmentChartService>.EndOperationDelegate onEndGetShemaDataListDelegate;
        
        private System.Threading.SendOrPostCallback onGetShemaDataListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMYearSegmentChartService>.BeginOperationDelegate onBeginGetYearSegmentChartDelegate;
        
        private System.ServiceModel.ClientBase<IEMYearSegmentChartService>.EndOperationDelegate onEndGetYearSegmentChartDelegate;
        
        private System.Threading.SendOrPostCallback onGetYearSegmentChartCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMYearSegmentChartService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IEMYearSegmentChartService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMYearSegmentChartService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IEMYearSegmentChartService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;

        public EMYearSegmentChartServiceClient() {
        }
        
        public EMYearSegmentChartServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EMYearSegmentChartServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EMYearSegmentChartServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EMYearSegmentChartServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public event System.EventHandler<GetShemaDataListCompletedEventArgs> GetShemaDataListCompleted;
        
        public event System.EventHandler<GetYearSegmentChartCompletedEventArgs> GetYearSegmentChartCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMYearSegmentChartService.BeginGetShemaDataList(int funid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetShemaDataList(funid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<EMYearSegmentChartEntity> IEMYearSegmentChartService.EndGetShemaDataList(System.IAsyncResult result) {
            return base.Channel.EndGetShemaDataList(result);
        }
        
        private System.IAsyncResult OnBeginGetShemaDataList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int funid = ((int)(inValues[0]));
            return ((IEMYearSegmentChartService)(this)).BeginGetShemaDataList(funid, callback, asyncState);
        }
        
        private object[] OnEndGetShemaDataList(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<EMYearSegmentChartEntity> retVal = ((IEMYearSegmentChartService)(this)).EndGetShemaDataList(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetShemaDataListCompleted(object state) {
            if ((this.GetShemaDataListCompleted != null)) {
                System.ServiceModel.ClientBase<IEMYearSegmentChartService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMYearSegmentChartService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetShemaDataListCompleted(this, new GetShemaDataListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetShemaDataListAsync(int funid) {
            this.GetShemaDataListAsync(funid, null);
        }
        
        public void GetShemaDataListAsync(int funid, object userState) {
            if ((this.onBeginGetShemaDataListDelegate == null)) {
                this.onBeginGetShemaDataListDelegate = new System.ServiceModel.ClientBase<IEMYearSegmentChartService>.BeginOperationDelegate(this.OnBeginGetShemaDataList);
            }
            if ((this.onEndGetShemaDataListDelegate == null)) {
                this.onEndGetShemaDataListDelegate = new System.ServiceModel.ClientBase<IEMYearSegmentChartService>.EndOperationDelegate(this.OnEndGetShemaDataList);
            }
            if ((this.onGetShemaDataListCompletedDelegate == null)) {
                this.onGetShemaDataListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetShemaDataListCompleted);
            }
            base.InvokeAsync(this.onBeginGetShemaDataListDelegate, new object[] {
                        funid}, this.onEndGetShemaDataListDelegate, this.onGetShemaDataListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMYearSegmentChartService.BeginGetYearSegmentChart(int schemaID, int startYear, int endYear, string StasticType, int GNID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetYearSegmentChart(schemaID, startYear, endYear, StasticType, GNID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EMChartEntity IEMYearSegmentChartService.EndGetYearSegmentChart(System.IAsyncResult result) {
            return base.Channel.EndGetYearSegmentChart(result);
        }
        
        private System.IAsyncResult OnBeginGetYearSegmentChart(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int schemaID = ((int)(inValues[0]));
            int startYear = ((int)(inValues[1]));
            int endYear = ((int)(inValues[2]));
            string StasticType = ((string)(inValues[3]));
            int GNID = ((int)(inValues[4]));
            return ((IEMYearSegmentChartService)(this)).BeginGetYearSegmentChart(schemaID, startYear, endYear, StasticType, GNID, callback, asyncState);
        }
        
        private object[] OnEndGetYearSegmentChart(System.IAsyncResult result) {
            EMChartEntity retVal = ((IEMYearSegmentChartService)(this)).EndGetYearSegmentChart(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetYearSegmentChartCompleted(object state) {
            if ((this.GetYearSegmentChartCompleted != null)) {
                System.ServiceModel.ClientBase<IEMYearSegmentChartService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMYearSegmentChartService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetYearSegmentChartCompleted(this, new GetYearSegmentChartCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetYearSegmentChartAsync(int schemaID, int startYear, int endYear, string StasticType, int GNID) {
            this.GetYearSegmentChartAsync(schemaID, startYear, endYear, StasticType, GNID, null);
        }
        
        public void GetYearSegmentChartAsync(int schemaID, int startYear, int endYear, string StasticType, int GNID, object userState) {
            if ((this.onBeginGetYearSegmentChartDelegate == null)) {
                this.onBeginGetYearSegmentChartDelegate = new System.ServiceModel.ClientBase<IEMYearSegmentChartService>.BeginOperationDelegate(this.OnBeginGetYearSegmentChart);
            }
            if ((this.onEndGetYearSegmentChartDelegate == null)) {
                this.onEndGetYearSegmentChartDelegate = new System.ServiceModel.ClientBase<IEMYearSegmentChartService>.EndOperationDelegate(this.OnEndGetYearSegmentChart);
            }
            if ((this.onGetYearSegmentChartCompletedDelegate == null)) {
                this.onGetYearSegmentChartCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetYearSegmentChartCompleted);
            }
            base.InvokeAsync(this.onBeginGetYearSegmentChartDelegate, new object[] {
                        schemaID,
                        startYear,
                        endYear,
                        StasticType,
                        GNID}, this.onEndGetYearSegmentChartDelegate, this.onGetYearSegmentChartCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<IEMYearSegmentChartService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMYearSegmentChartService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IEMYearSegmentChartService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IEMYearSegmentChartService>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<IEMYearSegmentChartService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IEMYearSegmentChartService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IEMYearSegmentChartService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IEMYearSegmentChartService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IEMYearSegmentChartService CreateChannel() {
            return new EMYearSegmentChartServiceClientChannel(this);
        }
        
        private class EMYearSegmentChartServiceClientChannel : System.ServiceModel.ClientBase<IEMYearSegmentChartService>.ChannelBase<IEMYearSegmentChartService>, IEMYearSegmentChartService {
            
            public EMYearSegmentChartServiceClientChannel(System.ServiceModel.ClientBase<IEMYearSegmentChartService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetShemaDataList(int funid, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = funid;
                System.IAsyncResult _result = base.BeginInvoke("GetShemaDataList", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<EMYearSegmentChartEntity> EndGetShemaDataList(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<EMYearSegmentChartEntity> _result = ((System.Collections.ObjectModel.ObservableCollection<EMYearSegmentChartEntity>)(base.EndInvoke("GetShemaDataList", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetYearSegmentChart(int schemaID, int startYear, int endYear, string StasticType, int GNID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[5];
                _args[0] = schemaID;
                _args[1] = startYear;
                _args[2] = endYear;
                _args[3] = StasticType;
                _args[4] = GNID;
                System.IAsyncResult _result = base.BeginInvoke("GetYearSegmentChart", _args, callback, asyncState);
                return _result;
            }
            
            public EMChartEntity EndGetYearSegmentChart(System.IAsyncResult result) {
                object[] _args = new object[0];
                EMChartEntity _result = ((EMChartEntity)(base.EndInvoke("GetYearSegmentChart", _args, result)));
                return _result;
            }
        }
    }
}
