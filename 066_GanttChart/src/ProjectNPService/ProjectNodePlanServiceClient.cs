namespace GanttChart.ProjectNPService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ProjectNodePlanServiceClient : System.ServiceModel.ClientBase<IProjectNodePlanService>, IProjectNodePlanService {
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate onBeginGetProjectNodeDataDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate onEndGetProjectNodeDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetProjectNodeDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate onBeginGetProjectNodePlanDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate onEndGetProjectNodePlanDelegate;
        
        private System.Threading.SendOrPostCallback onGetProjectNodePlanCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate onBeginIsConfigedDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate onEndIsConfigedDelegate;
        
        private System.Threading.SendOrPostCallback onIsConfigedCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate onBeginGetGeneralPlanTaskDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate onEndGetGeneralPlanTaskDelegate;
        
        private System.Threading.SendOrPostCallback onGetGeneralPlanTaskCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate onBeginSaveDirtyTasksDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate onEndSaveDirtyTasksDelegate;
        
        private System.Threading.SendOrPostCallback onSaveDirtyTasksCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate onBeginGetSubjectsByContractIDDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate onEndGetSubjectsByContractIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetSubjectsByContractIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        /// <remarks/>
        public event System.EventHandler<GetProjectNodeDataCompletedEventArgs> GetProjectNodeDataCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetProjectNodePlanCompletedEventArgs> GetProjectNodePlanCompleted;
        
        /// <remarks/>
        public event System.EventHandler<IsConfigedCompletedEventArgs> IsConfigedCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetGeneralPlanTaskCompletedEventArgs> GetGeneralPlanTaskCompleted;
        
        /// <remarks/>
        public event System.EventHandler<SaveDirtyTasksCompletedEventArgs> SaveDirtyTasksCompleted;
        
        /// <remarks/>
        public event System.EventHandler<GetSubjectsByContractIDCompletedEventArgs> GetSubjectsByContractIDCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        /// <remarks/>
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        public ProjectNodePlanServiceClient() {
        }
        
        public ProjectNodePlanServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ProjectNodePlanServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProjectNodePlanServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ProjectNodePlanServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProjectNodePlanService.BeginGetProjectNodeData(int gnid, string planNodeID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProjectNodeData(gnid, planNodeID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskSL> IProjectNodePlanService.EndGetProjectNodeData(System.IAsyncResult result) {
            return base.Channel.EndGetProjectNodeData(result);
        }
        
        private System.IAsyncResult OnBeginGetProjectNodeData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int gnid = ((int)(inValues[0]));
            string planNodeID = ((string)(inValues[1]));
            return ((IProjectNodePlanService)(this)).BeginGetProjectNodeData(gnid, planNodeID, callback, asyncState);
        }
        
        private object[] OnEndGetProjectNodeData(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskSL> retVal = ((IProjectNodePlanService)(this)).EndGetProjectNodeData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProjectNodeDataCompleted(object state) {
            if ((this.GetProjectNodeDataCompleted != null)) {
                System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProjectNodeDataCompleted(this, new GetProjectNodeDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetProjectNodeDataAsync(int gnid, string planNodeID) {
            this.GetProjectNodeDataAsync(gnid, planNodeID, null);
        }
        
        public void GetProjectNodeDataAsync(int gnid, string planNodeID, object userState) {
            if ((this.onBeginGetProjectNodeDataDelegate == null)) {
                this.onBeginGetProjectNodeDataDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate(this.OnBeginGetProjectNodeData);
            }
            if ((this.onEndGetProjectNodeDataDelegate == null)) {
                this.onEndGetProjectNodeDataDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate(this.OnEndGetProjectNodeData);
            }
            if ((this.onGetProjectNodeDataCompletedDelegate == null)) {
                this.onGetProjectNodeDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProjectNodeDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetProjectNodeDataDelegate, new object[] {
                        gnid,
                        planNodeID}, this.onEndGetProjectNodeDataDelegate, this.onGetProjectNodeDataCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProjectNodePlanService.BeginGetProjectNodePlan(int gnid, string planNodeID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetProjectNodePlan(gnid, planNodeID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> IProjectNodePlanService.EndGetProjectNodePlan(System.IAsyncResult result) {
            return base.Channel.EndGetProjectNodePlan(result);
        }
        
        private System.IAsyncResult OnBeginGetProjectNodePlan(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int gnid = ((int)(inValues[0]));
            string planNodeID = ((string)(inValues[1]));
            return ((IProjectNodePlanService)(this)).BeginGetProjectNodePlan(gnid, planNodeID, callback, asyncState);
        }
        
        private object[] OnEndGetProjectNodePlan(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> retVal = ((IProjectNodePlanService)(this)).EndGetProjectNodePlan(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetProjectNodePlanCompleted(object state) {
            if ((this.GetProjectNodePlanCompleted != null)) {
                System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetProjectNodePlanCompleted(this, new GetProjectNodePlanCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetProjectNodePlanAsync(int gnid, string planNodeID) {
            this.GetProjectNodePlanAsync(gnid, planNodeID, null);
        }
        
        public void GetProjectNodePlanAsync(int gnid, string planNodeID, object userState) {
            if ((this.onBeginGetProjectNodePlanDelegate == null)) {
                this.onBeginGetProjectNodePlanDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate(this.OnBeginGetProjectNodePlan);
            }
            if ((this.onEndGetProjectNodePlanDelegate == null)) {
                this.onEndGetProjectNodePlanDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate(this.OnEndGetProjectNodePlan);
            }
            if ((this.onGetProjectNodePlanCompletedDelegate == null)) {
                this.onGetProjectNodePlanCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetProjectNodePlanCompleted);
            }
            base.InvokeAsync(this.onBeginGetProjectNodePlanDelegate, new object[] {
                        gnid,
                        planNodeID}, this.onEndGetProjectNodePlanDelegate, this.onGetProjectNodePlanCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProjectNodePlanService.BeginIsConfiged(int gnid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsConfiged(gnid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IProjectNodePlanService.EndIsConfiged(System.IAsyncResult result) {
            return base.Channel.EndIsConfiged(result);
        }
        
        private System.IAsyncResult OnBeginIsConfiged(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int gnid = ((int)(inValues[0]));
            return ((IProjectNodePlanService)(this)).BeginIsConfiged(gnid, callback, asyncState);
        }
        
        private object[] OnEndIsConfiged(System.IAsyncResult result) {
            bool retVal = ((IProjectNodePlanService)(this)).EndIsConfiged(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsConfigedCompleted(object state) {
            if ((this.IsConfigedCompleted != null)) {
                System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs)(state));
                this.IsConfigedCompleted(this, new IsConfigedCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsConfigedAsync(int gnid) {
            this.IsConfigedAsync(gnid, null);
        }
        
        public void IsConfigedAsync(int gnid, object userState) {
            if ((this.onBeginIsConfigedDelegate == null)) {
                this.onBeginIsConfigedDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate(this.OnBeginIsConfiged);
            }
            if ((this.onEndIsConfigedDelegate == null)) {
                this.onEndIsConfigedDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate(this.OnEndIsConfiged);
            }
            if ((this.onIsConfigedCompletedDelegate == null)) {
                this.onIsConfigedCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsConfigedCompleted);
            }
            base.InvokeAsync(this.onBeginIsConfigedDelegate, new object[] {
                        gnid}, this.onEndIsConfigedDelegate, this.onIsConfigedCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProjectNodePlanService.BeginGetGeneralPlanTask(int gnid, string generalPlanID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetGeneralPlanTask(gnid, generalPlanID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> IProjectNodePlanService.EndGetGeneralPlanTask(System.IAsyncResult result) {
            return base.Channel.EndGetGeneralPlanTask(result);
        }
        
        private System.IAsyncResult OnBeginGetGeneralPlanTask(object[] inValues, System.AsyncCallback callback, object asyncState) {
            int gnid = ((int)(inValues[0]));
            string generalPlanID = ((string)(inValues[1]));
            return ((IProjectNodePlanService)(this)).BeginGetGeneralPlanTask(gnid, generalPlanID, callback, asyncState);
        }
        
        private object[] OnEndGetGeneralPlanTask(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> retVal = ((IProjectNodePlanService)(this)).EndGetGeneralPlanTask(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetGeneralPlanTaskCompleted(object state) {
            if ((this.GetGeneralPlanTaskCompleted != null)) {
                System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetGeneralPlanTaskCompleted(this, new GetGeneralPlanTaskCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetGeneralPlanTaskAsync(int gnid, string generalPlanID) {
            this.GetGeneralPlanTaskAsync(gnid, generalPlanID, null);
        }
        
        public void GetGeneralPlanTaskAsync(int gnid, string generalPlanID, object userState) {
            if ((this.onBeginGetGeneralPlanTaskDelegate == null)) {
                this.onBeginGetGeneralPlanTaskDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate(this.OnBeginGetGeneralPlanTask);
            }
            if ((this.onEndGetGeneralPlanTaskDelegate == null)) {
                this.onEndGetGeneralPlanTaskDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate(this.OnEndGetGeneralPlanTask);
            }
            if ((this.onGetGeneralPlanTaskCompletedDelegate == null)) {
                this.onGetGeneralPlanTaskCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetGeneralPlanTaskCompleted);
            }
            base.InvokeAsync(this.onBeginGetGeneralPlanTaskDelegate, new object[] {
                        gnid,
                        generalPlanID}, this.onEndGetGeneralPlanTaskDelegate, this.onGetGeneralPlanTaskCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProjectNodePlanService.BeginSaveDirtyTasks(System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> tasks, int gnid, string currentUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveDirtyTasks(tasks, gnid, currentUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IProjectNodePlanService.EndSaveDirtyTasks(System.IAsyncResult result) {
            return base.Channel.EndSaveDirtyTasks(result);
        }
        
        private System.IAsyncResult OnBeginSaveDirtyTasks(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> tasks = ((System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo>)(inValues[0]));
            int gnid = ((int)(inValues[1]));
            string currentUser = ((string)(inValues[2]));
            return ((IProjectNodePlanService)(this)).BeginSaveDirtyTasks(tasks, gnid, currentUser, callback, asyncState);
        }
        
        private object[] OnEndSaveDirtyTasks(System.IAsyncResult result) {
            string retVal = ((IProjectNodePlanService)(this)).EndSaveDirtyTasks(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveDirtyTasksCompleted(object state) {
            if ((this.SaveDirtyTasksCompleted != null)) {
                System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs)(state));
                this.SaveDirtyTasksCompleted(this, new SaveDirtyTasksCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveDirtyTasksAsync(System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> tasks, int gnid, string currentUser) {
            this.SaveDirtyTasksAsync(tasks, gnid, currentUser, null);
        }
        
        public void SaveDirtyTasksAsync(System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> tasks, int gnid, string currentUser, object userState) {
            if ((this.onBeginSaveDirtyTasksDelegate == null)) {
                this.onBeginSaveDirtyTasksDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate(this.OnBeginSaveDirtyTasks);
            }
            if ((this.onEndSaveDirtyTasksDelegate == null)) {
                this.onEndSaveDirtyTasksDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate(this.OnEndSaveDirtyTasks);
            }
            if ((this.onSaveDirtyTasksCompletedDelegate == null)) {
                this.onSaveDirtyTasksCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveDirtyTasksCompleted);
            }
            base.InvokeAsync(this.onBeginSaveDirtyTasksDelegate, new object[] {
                        tasks,
                        gnid,
                        currentUser}, this.onEndSaveDirtyTasksDelegate, this.onSaveDirtyTasksCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IProjectNodePlanService.BeginGetSubjectsByContractID(string contractID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetSubjectsByContractID(contractID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> IProjectNodePlanService.EndGetSubjectsByContractID(System.IAsyncResult result) {
            return base.Channel.EndGetSubjectsByContractID(result);
        }
        
        private System.IAsyncResult OnBeginGetSubjectsByContractID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string contractID = ((string)(inValues[0]));
            return ((IProjectNodePlanService)(this)).BeginGetSubjectsByContractID(contractID, callback, asyncState);
        }
        
        private object[] OnEndGetSubjectsByContractID(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> retVal = ((IProjectNodePlanService)(this)).EndGetSubjectsByContractID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetSubjectsByContractIDCompleted(object state) {
            if ((this.GetSubjectsByContractIDCompleted != null)) {
                System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetSubjectsByContractIDCompleted(this, new GetSubjectsByContractIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetSubjectsByContractIDAsync(string contractID) {
            this.GetSubjectsByContractIDAsync(contractID, null);
        }
        
        public void GetSubjectsByContractIDAsync(string contractID, object userState) {
            if ((this.onBeginGetSubjectsByContractIDDelegate == null)) {
                this.onBeginGetSubjectsByContractIDDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate(this.OnBeginGetSubjectsByContractID);
            }
            if ((this.onEndGetSubjectsByContractIDDelegate == null)) {
                this.onEndGetSubjectsByContractIDDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate(this.OnEndGetSubjectsByContractID);
            }
            if ((this.onGetSubjectsByContractIDCompletedDelegate == null)) {
                this.onGetSubjectsByContractIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSubjectsByContractIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetSubjectsByContractIDDelegate, new object[] {
                        contractID}, this.onEndGetSubjectsByContractIDDelegate, this.onGetSubjectsByContractIDCompletedDelegate, userState);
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
                System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs)(state));
                this.OpenCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void OpenAsync() {
            this.OpenAsync(null);
        }
        
        public void OpenAsync(object userState) {
            if ((this.onBeginOpenDelegate == null)) {
                this.onBeginOpenDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate(this.OnBeginOpen);
            }
            if ((this.onEndOpenDelegate == null)) {
                this.onEndOpenDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate(this.OnEndOpen);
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
                System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IProjectNodePlanService>.InvokeAsyncCompletedEventArgs)(state));
                this.CloseCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CloseAsync() {
            this.CloseAsync(null);
        }
        
        public void CloseAsync(object userState) {
            if ((this.onBeginCloseDelegate == null)) {
                this.onBeginCloseDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.BeginOperationDelegate(this.OnBeginClose);
            }
            if ((this.onEndCloseDelegate == null)) {
                this.onEndCloseDelegate = new System.ServiceModel.ClientBase<IProjectNodePlanService>.EndOperationDelegate(this.OnEndClose);
            }
            if ((this.onCloseCompletedDelegate == null)) {
                this.onCloseCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCloseCompleted);
            }
            base.InvokeAsync(this.onBeginCloseDelegate, null, this.onEndCloseDelegate, this.onCloseCompletedDelegate, userState);
        }
        
        protected override IProjectNodePlanService CreateChannel() {
            return new ProjectNodePlanServiceClientChannel(this);
        }
        
        private class ProjectNodePlanServiceClientChannel : System.ServiceModel.ClientBase<IProjectNodePlanService>.ChannelBase<IProjectNodePlanService>, IProjectNodePlanService {
            
            public ProjectNodePlanServiceClientChannel(System.ServiceModel.ClientBase<IProjectNodePlanService> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginGetProjectNodeData(int gnid, string planNodeID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = gnid;
                _args[1] = planNodeID;
                System.IAsyncResult _result = base.BeginInvoke("GetProjectNodeData", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskSL> EndGetProjectNodeData(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskSL> _result = ((System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskSL>)(base.EndInvoke("GetProjectNodeData", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetProjectNodePlan(int gnid, string planNodeID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = gnid;
                _args[1] = planNodeID;
                System.IAsyncResult _result = base.BeginInvoke("GetProjectNodePlan", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> EndGetProjectNodePlan(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> _result = ((System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo>)(base.EndInvoke("GetProjectNodePlan", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginIsConfiged(int gnid, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = gnid;
                System.IAsyncResult _result = base.BeginInvoke("IsConfiged", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIsConfiged(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IsConfiged", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetGeneralPlanTask(int gnid, string generalPlanID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = gnid;
                _args[1] = generalPlanID;
                System.IAsyncResult _result = base.BeginInvoke("GetGeneralPlanTask", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> EndGetGeneralPlanTask(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> _result = ((System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo>)(base.EndInvoke("GetGeneralPlanTask", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveDirtyTasks(System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> tasks, int gnid, string currentUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = tasks;
                _args[1] = gnid;
                _args[2] = currentUser;
                System.IAsyncResult _result = base.BeginInvoke("SaveDirtyTasks", _args, callback, asyncState);
                return _result;
            }
            
            public string EndSaveDirtyTasks(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("SaveDirtyTasks", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetSubjectsByContractID(string contractID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = contractID;
                System.IAsyncResult _result = base.BeginInvoke("GetSubjectsByContractID", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> EndGetSubjectsByContractID(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo> _result = ((System.Collections.ObjectModel.ObservableCollection<GanttChart.ProjectNPService.TaskInfo>)(base.EndInvoke("GetSubjectsByContractID", _args, result)));
                return _result;
            }
        }
    }
}
