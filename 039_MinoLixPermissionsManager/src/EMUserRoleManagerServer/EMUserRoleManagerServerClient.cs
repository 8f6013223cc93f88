namespace MinoLix.PermissionsManager.EMUserRoleManagerServer {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EMUserRoleManagerServerClient : System.ServiceModel.ClientBase<IEMUserRoleManagerServer>, IEMUserRoleManagerServer {
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginUserQueryByUserIDDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndUserQueryByUserIDDelegate;
        
        private System.Threading.SendOrPostCallback onUserQueryByUserIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginQueryAllRoleAndPermissionsDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndQueryAllRoleAndPermissionsDelegate;
        
        private System.Threading.SendOrPostCallback onQueryAllRoleAndPermissionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginInsertRoleDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndInsertRoleDelegate;
        
        private System.Threading.SendOrPostCallback onInsertRoleCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginQueryAllRoleDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndQueryAllRoleDelegate;
        
        private System.Threading.SendOrPostCallback onQueryAllRoleCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginDeleteRoleDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndDeleteRoleDelegate;
        
        private System.Threading.SendOrPostCallback onDeleteRoleCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginQueryRoleUserDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndQueryRoleUserDelegate;
        
        private System.Threading.SendOrPostCallback onQueryRoleUserCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginQueryRolePermissionsDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndQueryRolePermissionsDelegate;
        
        private System.Threading.SendOrPostCallback onQueryRolePermissionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginSaveRolePermissionsDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndSaveRolePermissionsDelegate;
        
        private System.Threading.SendOrPostCallback onSaveRolePermissionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginCopyRolePermissionsDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndCopyRolePermissionsDelegate;
        
        private System.Threading.SendOrPostCallback onCopyRolePermissionsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginQueryDepartmentDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndQueryDepartmentDelegate;
        
        private System.Threading.SendOrPostCallback onQueryDepartmentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginQueryUserForDepartmentDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndQueryUserForDepartmentDelegate;
        
        private System.Threading.SendOrPostCallback onQueryUserForDepartmentCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginAddUserToRoleDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndAddUserToRoleDelegate;
        
        private System.Threading.SendOrPostCallback onAddUserToRoleCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginSynchronousUserFromRoleDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndSynchronousUserFromRoleDelegate;
        
        private System.Threading.SendOrPostCallback onSynchronousUserFromRoleCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginAllPostQueryDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndAllPostQueryDelegate;
        
        private System.Threading.SendOrPostCallback onAllPostQueryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginQueryAllUserPopeDomDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndQueryAllUserPopeDomDelegate;
        
        private System.Threading.SendOrPostCallback onQueryAllUserPopeDomCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginAllPopedomQueryDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndAllPopedomQueryDelegate;
        
        private System.Threading.SendOrPostCallback onAllPopedomQueryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginDepartmentPopedomQueryDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndDepartmentPopedomQueryDelegate;
        
        private System.Threading.SendOrPostCallback onDepartmentPopedomQueryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginRolePopedomQueryDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndRolePopedomQueryDelegate;
        
        private System.Threading.SendOrPostCallback onRolePopedomQueryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginPostPopedomQueryDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndPostPopedomQueryDelegate;
        
        private System.Threading.SendOrPostCallback onPostPopedomQueryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginUserPermissionsQueryDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndUserPermissionsQueryDelegate;
        
        private System.Threading.SendOrPostCallback onUserPermissionsQueryCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginInsertOrUpdateUserPopeDomDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndInsertOrUpdateUserPopeDomDelegate;
        
        private System.Threading.SendOrPostCallback onInsertOrUpdateUserPopeDomCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBegindeleteUserPopeDomDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEnddeleteUserPopeDomDelegate;
        
        private System.Threading.SendOrPostCallback ondeleteUserPopeDomCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginUserPermissionsSaveDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndUserPermissionsSaveDelegate;
        
        private System.Threading.SendOrPostCallback onUserPermissionsSaveCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginUpdatePopedomDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndUpdatePopedomDelegate;
        
        private System.Threading.SendOrPostCallback onUpdatePopedomCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginGetDepartmentIDDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndGetDepartmentIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetDepartmentIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginUserAddPLDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndUserAddPLDelegate;
        
        private System.Threading.SendOrPostCallback onUserAddPLCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginIsContainLoginNameDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndIsContainLoginNameDelegate;
        
        private System.Threading.SendOrPostCallback onIsContainLoginNameCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginOpenDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndOpenDelegate;
        
        private System.Threading.SendOrPostCallback onOpenCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.BeginOperationDelegate onBeginCloseDelegate;
        
        private System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.EndOperationDelegate onEndCloseDelegate;
        
        private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
        
        public EMUserRoleManagerServerClient() {
        }
        
        public EMUserRoleManagerServerClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EMUserRoleManagerServerClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EMUserRoleManagerServerClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EMUserRoleManagerServerClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
        
        public event System.EventHandler<UserQueryByUserIDCompletedEventArgs> UserQueryByUserIDCompleted;
        
        public event System.EventHandler<QueryAllRoleAndPermissionsCompletedEventArgs> QueryAllRoleAndPermissionsCompleted;
        
        public event System.EventHandler<InsertRoleCompletedEventArgs> InsertRoleCompleted;
        
        public event System.EventHandler<QueryAllRoleCompletedEventArgs> QueryAllRoleCompleted;
        
        public event System.EventHandler<DeleteRoleCompletedEventArgs> DeleteRoleCompleted;
        
        public event System.EventHandler<QueryRoleUserCompletedEventArgs> QueryRoleUserCompleted;
        
        public event System.EventHandler<QueryRolePermissionsCompletedEventArgs> QueryRolePermissionsCompleted;
        
        public event System.EventHandler<SaveRolePermissionsCompletedEventArgs> SaveRolePermissionsCompleted;
        
        public event System.EventHandler<CopyRolePermissionsCompletedEventArgs> CopyRolePermissionsCompleted;
        
        public event System.EventHandler<QueryDepartmentCompletedEventArgs> QueryDepartmentCompleted;
        
        public event System.EventHandler<QueryUserForDepartmentCompletedEventArgs> QueryUserForDepartmentCompleted;
        
        public event System.EventHandler<AddUserToRoleCompletedEventArgs> AddUserToRoleCompleted;
        
        public event System.EventHandler<SynchronousUserFromRoleCompletedEventArgs> SynchronousUserFromRoleCompleted;
        
        public event System.EventHandler<AllPostQueryCompletedEventArgs> AllPostQueryCompleted;
        
        public event System.EventHandler<QueryAllUserPopeDomCompletedEventArgs> QueryAllUserPopeDomCompleted;
        
        public event System.EventHandler<AllPopedomQueryCompletedEventArgs> AllPopedomQueryCompleted;
        
        public event System.EventHandler<DepartmentPopedomQueryCompletedEventArgs> DepartmentPopedomQueryCompleted;
        
        public event System.EventHandler<RolePopedomQueryCompletedEventArgs> RolePopedomQueryCompleted;
        
        public event System.EventHandler<PostPopedomQueryCompletedEventArgs> PostPopedomQueryCompleted;
        
        public event System.EventHandler<UserPermissionsQueryCompletedEventArgs> UserPermissionsQueryCompleted;
        
        public event System.EventHandler<InsertOrUpdateUserPopeDomCompletedEventArgs> InsertOrUpdateUserPopeDomCompleted;
        
        public event System.EventHandler<deleteUserPopeDomCompletedEventArgs> deleteUserPopeDomCompleted;
        
        public event System.EventHandler<UserPermissionsSaveCompletedEventArgs> UserPermissionsSaveCompleted;
        
        public event System.EventHandler<UpdatePopedomCompletedEventArgs> UpdatePopedomCompleted;
        
        public event System.EventHandler<GetDepartmentIDCompletedEventArgs> GetDepartmentIDCompleted;
        
        public event System.EventHandler<UserAddPLCompletedEventArgs> UserAddPLCompleted;
        
        public event System.EventHandler<IsContainLoginNameCompletedEventArgs> IsContainLoginNameCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
        
        public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginUserQueryByUserID(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string Userid, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUserQueryByUserID(piToken, Userid, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Popedom> IEMUserRoleManagerServer.EndUserQueryByUserID(System.IAsyncResult result) {
            return base.Channel.EndUserQueryByUserID(result);
        }
        
        private System.IAsyncResult OnBeginUserQueryByUserID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string Userid = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginUserQueryByUserID(piToken, Userid, callback, asyncState);
        }
        
        private object[] OnEndUserQueryByUserID(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Popedom> retVal = ((IEMUserRoleManagerServer)(this)).EndUserQueryByUserID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUserQueryByUserIDCompleted(object state) {
            if ((this.UserQueryByUserIDCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UserQueryByUserIDCompleted(this, new UserQueryByUserIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UserQueryByUserIDAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string Userid) {
            this.UserQueryByUserIDAsync(piToken, Userid, null);
        }
        
        public void UserQueryByUserIDAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string Userid, object userState) {
            if ((this.onBeginUserQueryByUserIDDelegate == null)) {
                this.onBeginUserQueryByUserIDDelegate = new BeginOperationDelegate(this.OnBeginUserQueryByUserID);
            }
            if ((this.onEndUserQueryByUserIDDelegate == null)) {
                this.onEndUserQueryByUserIDDelegate = new EndOperationDelegate(this.OnEndUserQueryByUserID);
            }
            if ((this.onUserQueryByUserIDCompletedDelegate == null)) {
                this.onUserQueryByUserIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserQueryByUserIDCompleted);
            }
            base.InvokeAsync(this.onBeginUserQueryByUserIDDelegate, new object[] {
                        piToken,
                        Userid}, this.onEndUserQueryByUserIDDelegate, this.onUserQueryByUserIDCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginQueryAllRoleAndPermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginQueryAllRoleAndPermissions(piToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<RoleAndPermissions> IEMUserRoleManagerServer.EndQueryAllRoleAndPermissions(System.IAsyncResult result) {
            return base.Channel.EndQueryAllRoleAndPermissions(result);
        }
        
        private System.IAsyncResult OnBeginQueryAllRoleAndPermissions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            return ((IEMUserRoleManagerServer)(this)).BeginQueryAllRoleAndPermissions(piToken, callback, asyncState);
        }
        
        private object[] OnEndQueryAllRoleAndPermissions(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<RoleAndPermissions> retVal = ((IEMUserRoleManagerServer)(this)).EndQueryAllRoleAndPermissions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnQueryAllRoleAndPermissionsCompleted(object state) {
            if ((this.QueryAllRoleAndPermissionsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.QueryAllRoleAndPermissionsCompleted(this, new QueryAllRoleAndPermissionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void QueryAllRoleAndPermissionsAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken) {
            this.QueryAllRoleAndPermissionsAsync(piToken, null);
        }
        
        public void QueryAllRoleAndPermissionsAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, object userState) {
            if ((this.onBeginQueryAllRoleAndPermissionsDelegate == null)) {
                this.onBeginQueryAllRoleAndPermissionsDelegate = new BeginOperationDelegate(this.OnBeginQueryAllRoleAndPermissions);
            }
            if ((this.onEndQueryAllRoleAndPermissionsDelegate == null)) {
                this.onEndQueryAllRoleAndPermissionsDelegate = new EndOperationDelegate(this.OnEndQueryAllRoleAndPermissions);
            }
            if ((this.onQueryAllRoleAndPermissionsCompletedDelegate == null)) {
                this.onQueryAllRoleAndPermissionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnQueryAllRoleAndPermissionsCompleted);
            }
            base.InvokeAsync(this.onBeginQueryAllRoleAndPermissionsDelegate, new object[] {
                        piToken}, this.onEndQueryAllRoleAndPermissionsDelegate, this.onQueryAllRoleAndPermissionsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginInsertRole(System.Collections.ObjectModel.ObservableCollection<Role> piRole, System.Collections.ObjectModel.ObservableCollection<Token> piToken, int CallType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertRole(piRole, piToken, CallType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IEMUserRoleManagerServer.EndInsertRole(System.IAsyncResult result) {
            return base.Channel.EndInsertRole(result);
        }
        
        private System.IAsyncResult OnBeginInsertRole(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Role> piRole = ((System.Collections.ObjectModel.ObservableCollection<Role>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[1]));
            int CallType = ((int)(inValues[2]));
            return ((IEMUserRoleManagerServer)(this)).BeginInsertRole(piRole, piToken, CallType, callback, asyncState);
        }
        
        private object[] OnEndInsertRole(System.IAsyncResult result) {
            int retVal = ((IEMUserRoleManagerServer)(this)).EndInsertRole(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInsertRoleCompleted(object state) {
            if ((this.InsertRoleCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.InsertRoleCompleted(this, new InsertRoleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void InsertRoleAsync(System.Collections.ObjectModel.ObservableCollection<Role> piRole, System.Collections.ObjectModel.ObservableCollection<Token> piToken, int CallType) {
            this.InsertRoleAsync(piRole, piToken, CallType, null);
        }
        
        public void InsertRoleAsync(System.Collections.ObjectModel.ObservableCollection<Role> piRole, System.Collections.ObjectModel.ObservableCollection<Token> piToken, int CallType, object userState) {
            if ((this.onBeginInsertRoleDelegate == null)) {
                this.onBeginInsertRoleDelegate = new BeginOperationDelegate(this.OnBeginInsertRole);
            }
            if ((this.onEndInsertRoleDelegate == null)) {
                this.onEndInsertRoleDelegate = new EndOperationDelegate(this.OnEndInsertRole);
            }
            if ((this.onInsertRoleCompletedDelegate == null)) {
                this.onInsertRoleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertRoleCompleted);
            }
            base.InvokeAsync(this.onBeginInsertRoleDelegate, new object[] {
                        piRole,
                        piToken,
                        CallType}, this.onEndInsertRoleDelegate, this.onInsertRoleCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginQueryAllRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginQueryAllRole(piToken, RoleID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Role> IEMUserRoleManagerServer.EndQueryAllRole(System.IAsyncResult result) {
            return base.Channel.EndQueryAllRole(result);
        }
        
        private System.IAsyncResult OnBeginQueryAllRole(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string RoleID = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginQueryAllRole(piToken, RoleID, callback, asyncState);
        }
        
        private object[] OnEndQueryAllRole(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Role> retVal = ((IEMUserRoleManagerServer)(this)).EndQueryAllRole(result);
            return new object[] {
                    retVal};
        }
        
        private void OnQueryAllRoleCompleted(object state) {
            if ((this.QueryAllRoleCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.QueryAllRoleCompleted(this, new QueryAllRoleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void QueryAllRoleAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID) {
            this.QueryAllRoleAsync(piToken, RoleID, null);
        }
        
        public void QueryAllRoleAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, object userState) {
            if ((this.onBeginQueryAllRoleDelegate == null)) {
                this.onBeginQueryAllRoleDelegate = new BeginOperationDelegate(this.OnBeginQueryAllRole);
            }
            if ((this.onEndQueryAllRoleDelegate == null)) {
                this.onEndQueryAllRoleDelegate = new EndOperationDelegate(this.OnEndQueryAllRole);
            }
            if ((this.onQueryAllRoleCompletedDelegate == null)) {
                this.onQueryAllRoleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnQueryAllRoleCompleted);
            }
            base.InvokeAsync(this.onBeginQueryAllRoleDelegate, new object[] {
                        piToken,
                        RoleID}, this.onEndQueryAllRoleDelegate, this.onQueryAllRoleCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginDeleteRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDeleteRole(piToken, RoleID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IEMUserRoleManagerServer.EndDeleteRole(System.IAsyncResult result) {
            return base.Channel.EndDeleteRole(result);
        }
        
        private System.IAsyncResult OnBeginDeleteRole(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string RoleID = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginDeleteRole(piToken, RoleID, callback, asyncState);
        }
        
        private object[] OnEndDeleteRole(System.IAsyncResult result) {
            string retVal = ((IEMUserRoleManagerServer)(this)).EndDeleteRole(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDeleteRoleCompleted(object state) {
            if ((this.DeleteRoleCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DeleteRoleCompleted(this, new DeleteRoleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DeleteRoleAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID) {
            this.DeleteRoleAsync(piToken, RoleID, null);
        }
        
        public void DeleteRoleAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, object userState) {
            if ((this.onBeginDeleteRoleDelegate == null)) {
                this.onBeginDeleteRoleDelegate = new BeginOperationDelegate(this.OnBeginDeleteRole);
            }
            if ((this.onEndDeleteRoleDelegate == null)) {
                this.onEndDeleteRoleDelegate = new EndOperationDelegate(this.OnEndDeleteRole);
            }
            if ((this.onDeleteRoleCompletedDelegate == null)) {
                this.onDeleteRoleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteRoleCompleted);
            }
            base.InvokeAsync(this.onBeginDeleteRoleDelegate, new object[] {
                        piToken,
                        RoleID}, this.onEndDeleteRoleDelegate, this.onDeleteRoleCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginQueryRoleUser(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginQueryRoleUser(piToken, RoleID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<RoleUser> IEMUserRoleManagerServer.EndQueryRoleUser(System.IAsyncResult result) {
            return base.Channel.EndQueryRoleUser(result);
        }
        
        private System.IAsyncResult OnBeginQueryRoleUser(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string RoleID = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginQueryRoleUser(piToken, RoleID, callback, asyncState);
        }
        
        private object[] OnEndQueryRoleUser(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<RoleUser> retVal = ((IEMUserRoleManagerServer)(this)).EndQueryRoleUser(result);
            return new object[] {
                    retVal};
        }
        
        private void OnQueryRoleUserCompleted(object state) {
            if ((this.QueryRoleUserCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.QueryRoleUserCompleted(this, new QueryRoleUserCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void QueryRoleUserAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID) {
            this.QueryRoleUserAsync(piToken, RoleID, null);
        }
        
        public void QueryRoleUserAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, object userState) {
            if ((this.onBeginQueryRoleUserDelegate == null)) {
                this.onBeginQueryRoleUserDelegate = new BeginOperationDelegate(this.OnBeginQueryRoleUser);
            }
            if ((this.onEndQueryRoleUserDelegate == null)) {
                this.onEndQueryRoleUserDelegate = new EndOperationDelegate(this.OnEndQueryRoleUser);
            }
            if ((this.onQueryRoleUserCompletedDelegate == null)) {
                this.onQueryRoleUserCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnQueryRoleUserCompleted);
            }
            base.InvokeAsync(this.onBeginQueryRoleUserDelegate, new object[] {
                        piToken,
                        RoleID}, this.onEndQueryRoleUserDelegate, this.onQueryRoleUserCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginQueryRolePermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, string pitype, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginQueryRolePermissions(piToken, RoleID, pitype, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Permissions> IEMUserRoleManagerServer.EndQueryRolePermissions(System.IAsyncResult result) {
            return base.Channel.EndQueryRolePermissions(result);
        }
        
        private System.IAsyncResult OnBeginQueryRolePermissions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string RoleID = ((string)(inValues[1]));
            string pitype = ((string)(inValues[2]));
            return ((IEMUserRoleManagerServer)(this)).BeginQueryRolePermissions(piToken, RoleID, pitype, callback, asyncState);
        }
        
        private object[] OnEndQueryRolePermissions(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Permissions> retVal = ((IEMUserRoleManagerServer)(this)).EndQueryRolePermissions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnQueryRolePermissionsCompleted(object state) {
            if ((this.QueryRolePermissionsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.QueryRolePermissionsCompleted(this, new QueryRolePermissionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void QueryRolePermissionsAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, string pitype) {
            this.QueryRolePermissionsAsync(piToken, RoleID, pitype, null);
        }
        
        public void QueryRolePermissionsAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, string pitype, object userState) {
            if ((this.onBeginQueryRolePermissionsDelegate == null)) {
                this.onBeginQueryRolePermissionsDelegate = new BeginOperationDelegate(this.OnBeginQueryRolePermissions);
            }
            if ((this.onEndQueryRolePermissionsDelegate == null)) {
                this.onEndQueryRolePermissionsDelegate = new EndOperationDelegate(this.OnEndQueryRolePermissions);
            }
            if ((this.onQueryRolePermissionsCompletedDelegate == null)) {
                this.onQueryRolePermissionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnQueryRolePermissionsCompleted);
            }
            base.InvokeAsync(this.onBeginQueryRolePermissionsDelegate, new object[] {
                        piToken,
                        RoleID,
                        pitype}, this.onEndQueryRolePermissionsDelegate, this.onQueryRolePermissionsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginSaveRolePermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Permissions> piper, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSaveRolePermissions(piToken, piper, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IEMUserRoleManagerServer.EndSaveRolePermissions(System.IAsyncResult result) {
            return base.Channel.EndSaveRolePermissions(result);
        }
        
        private System.IAsyncResult OnBeginSaveRolePermissions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Permissions> piper = ((System.Collections.ObjectModel.ObservableCollection<Permissions>)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginSaveRolePermissions(piToken, piper, callback, asyncState);
        }
        
        private object[] OnEndSaveRolePermissions(System.IAsyncResult result) {
            int retVal = ((IEMUserRoleManagerServer)(this)).EndSaveRolePermissions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSaveRolePermissionsCompleted(object state) {
            if ((this.SaveRolePermissionsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SaveRolePermissionsCompleted(this, new SaveRolePermissionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SaveRolePermissionsAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Permissions> piper) {
            this.SaveRolePermissionsAsync(piToken, piper, null);
        }
        
        public void SaveRolePermissionsAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Permissions> piper, object userState) {
            if ((this.onBeginSaveRolePermissionsDelegate == null)) {
                this.onBeginSaveRolePermissionsDelegate = new BeginOperationDelegate(this.OnBeginSaveRolePermissions);
            }
            if ((this.onEndSaveRolePermissionsDelegate == null)) {
                this.onEndSaveRolePermissionsDelegate = new EndOperationDelegate(this.OnEndSaveRolePermissions);
            }
            if ((this.onSaveRolePermissionsCompletedDelegate == null)) {
                this.onSaveRolePermissionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSaveRolePermissionsCompleted);
            }
            base.InvokeAsync(this.onBeginSaveRolePermissionsDelegate, new object[] {
                        piToken,
                        piper}, this.onEndSaveRolePermissionsDelegate, this.onSaveRolePermissionsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginCopyRolePermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string OldRoleID, string NewRoleID, string NewRoleName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginCopyRolePermissions(piToken, OldRoleID, NewRoleID, NewRoleName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IEMUserRoleManagerServer.EndCopyRolePermissions(System.IAsyncResult result) {
            return base.Channel.EndCopyRolePermissions(result);
        }
        
        private System.IAsyncResult OnBeginCopyRolePermissions(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string OldRoleID = ((string)(inValues[1]));
            string NewRoleID = ((string)(inValues[2]));
            string NewRoleName = ((string)(inValues[3]));
            return ((IEMUserRoleManagerServer)(this)).BeginCopyRolePermissions(piToken, OldRoleID, NewRoleID, NewRoleName, callback, asyncState);
        }
        
        private object[] OnEndCopyRolePermissions(System.IAsyncResult result) {
            int retVal = ((IEMUserRoleManagerServer)(this)).EndCopyRolePermissions(result);
            return new object[] {
                    retVal};
        }
        
        private void OnCopyRolePermissionsCompleted(object state) {
            if ((this.CopyRolePermissionsCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.CopyRolePermissionsCompleted(this, new CopyRolePermissionsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void CopyRolePermissionsAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string OldRoleID, string NewRoleID, string NewRoleName) {
            this.CopyRolePermissionsAsync(piToken, OldRoleID, NewRoleID, NewRoleName, null);
        }
        
        public void CopyRolePermissionsAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string OldRoleID, string NewRoleID, string NewRoleName, object userState) {
            if ((this.onBeginCopyRolePermissionsDelegate == null)) {
                this.onBeginCopyRolePermissionsDelegate = new BeginOperationDelegate(this.OnBeginCopyRolePermissions);
            }
            if ((this.onEndCopyRolePermissionsDelegate == null)) {
                this.onEndCopyRolePermissionsDelegate = new EndOperationDelegate(this.OnEndCopyRolePermissions);
            }
            if ((this.onCopyRolePermissionsCompletedDelegate == null)) {
                this.onCopyRolePermissionsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnCopyRolePermissionsCompleted);
            }
            base.InvokeAsync(this.onBeginCopyRolePermissionsDelegate, new object[] {
                        piToken,
                        OldRoleID,
                        NewRoleID,
                        NewRoleName}, this.onEndCopyRolePermissionsDelegate, this.onCopyRolePermissionsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginQueryDepartment(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginQueryDepartment(piToken, DepartmentID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Department> IEMUserRoleManagerServer.EndQueryDepartment(System.IAsyncResult result) {
            return base.Channel.EndQueryDepartment(result);
        }
        
        private System.IAsyncResult OnBeginQueryDepartment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string DepartmentID = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginQueryDepartment(piToken, DepartmentID, callback, asyncState);
        }
        
        private object[] OnEndQueryDepartment(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Department> retVal = ((IEMUserRoleManagerServer)(this)).EndQueryDepartment(result);
            return new object[] {
                    retVal};
        }
        
        private void OnQueryDepartmentCompleted(object state) {
            if ((this.QueryDepartmentCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.QueryDepartmentCompleted(this, new QueryDepartmentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void QueryDepartmentAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentID) {
            this.QueryDepartmentAsync(piToken, DepartmentID, null);
        }
        
        public void QueryDepartmentAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentID, object userState) {
            if ((this.onBeginQueryDepartmentDelegate == null)) {
                this.onBeginQueryDepartmentDelegate = new BeginOperationDelegate(this.OnBeginQueryDepartment);
            }
            if ((this.onEndQueryDepartmentDelegate == null)) {
                this.onEndQueryDepartmentDelegate = new EndOperationDelegate(this.OnEndQueryDepartment);
            }
            if ((this.onQueryDepartmentCompletedDelegate == null)) {
                this.onQueryDepartmentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnQueryDepartmentCompleted);
            }
            base.InvokeAsync(this.onBeginQueryDepartmentDelegate, new object[] {
                        piToken,
                        DepartmentID}, this.onEndQueryDepartmentDelegate, this.onQueryDepartmentCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginQueryUserForDepartment(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginQueryUserForDepartment(piToken, DepartmentID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<User> IEMUserRoleManagerServer.EndQueryUserForDepartment(System.IAsyncResult result) {
            return base.Channel.EndQueryUserForDepartment(result);
        }
        
        private System.IAsyncResult OnBeginQueryUserForDepartment(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string DepartmentID = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginQueryUserForDepartment(piToken, DepartmentID, callback, asyncState);
        }
        
        private object[] OnEndQueryUserForDepartment(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<User> retVal = ((IEMUserRoleManagerServer)(this)).EndQueryUserForDepartment(result);
            return new object[] {
                    retVal};
        }
        
        private void OnQueryUserForDepartmentCompleted(object state) {
            if ((this.QueryUserForDepartmentCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.QueryUserForDepartmentCompleted(this, new QueryUserForDepartmentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void QueryUserForDepartmentAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentID) {
            this.QueryUserForDepartmentAsync(piToken, DepartmentID, null);
        }
        
        public void QueryUserForDepartmentAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentID, object userState) {
            if ((this.onBeginQueryUserForDepartmentDelegate == null)) {
                this.onBeginQueryUserForDepartmentDelegate = new BeginOperationDelegate(this.OnBeginQueryUserForDepartment);
            }
            if ((this.onEndQueryUserForDepartmentDelegate == null)) {
                this.onEndQueryUserForDepartmentDelegate = new EndOperationDelegate(this.OnEndQueryUserForDepartment);
            }
            if ((this.onQueryUserForDepartmentCompletedDelegate == null)) {
                this.onQueryUserForDepartmentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnQueryUserForDepartmentCompleted);
            }
            base.InvokeAsync(this.onBeginQueryUserForDepartmentDelegate, new object[] {
                        piToken,
                        DepartmentID}, this.onEndQueryUserForDepartmentDelegate, this.onQueryUserForDepartmentCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginAddUserToRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<RoleUser> piRoleUser, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAddUserToRole(piToken, piRoleUser, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IEMUserRoleManagerServer.EndAddUserToRole(System.IAsyncResult result) {
            return base.Channel.EndAddUserToRole(result);
        }
        
        private System.IAsyncResult OnBeginAddUserToRole(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<RoleUser> piRoleUser = ((System.Collections.ObjectModel.ObservableCollection<RoleUser>)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginAddUserToRole(piToken, piRoleUser, callback, asyncState);
        }
        
        private object[] OnEndAddUserToRole(System.IAsyncResult result) {
            int retVal = ((IEMUserRoleManagerServer)(this)).EndAddUserToRole(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAddUserToRoleCompleted(object state) {
            if ((this.AddUserToRoleCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AddUserToRoleCompleted(this, new AddUserToRoleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AddUserToRoleAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<RoleUser> piRoleUser) {
            this.AddUserToRoleAsync(piToken, piRoleUser, null);
        }
        
        public void AddUserToRoleAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<RoleUser> piRoleUser, object userState) {
            if ((this.onBeginAddUserToRoleDelegate == null)) {
                this.onBeginAddUserToRoleDelegate = new BeginOperationDelegate(this.OnBeginAddUserToRole);
            }
            if ((this.onEndAddUserToRoleDelegate == null)) {
                this.onEndAddUserToRoleDelegate = new EndOperationDelegate(this.OnEndAddUserToRole);
            }
            if ((this.onAddUserToRoleCompletedDelegate == null)) {
                this.onAddUserToRoleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAddUserToRoleCompleted);
            }
            base.InvokeAsync(this.onBeginAddUserToRoleDelegate, new object[] {
                        piToken,
                        piRoleUser}, this.onEndAddUserToRoleDelegate, this.onAddUserToRoleCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginSynchronousUserFromRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSynchronousUserFromRole(piToken, RoleID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IEMUserRoleManagerServer.EndSynchronousUserFromRole(System.IAsyncResult result) {
            return base.Channel.EndSynchronousUserFromRole(result);
        }
        
        private System.IAsyncResult OnBeginSynchronousUserFromRole(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string RoleID = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginSynchronousUserFromRole(piToken, RoleID, callback, asyncState);
        }
        
        private object[] OnEndSynchronousUserFromRole(System.IAsyncResult result) {
            int retVal = ((IEMUserRoleManagerServer)(this)).EndSynchronousUserFromRole(result);
            return new object[] {
                    retVal};
        }
        
        private void OnSynchronousUserFromRoleCompleted(object state) {
            if ((this.SynchronousUserFromRoleCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.SynchronousUserFromRoleCompleted(this, new SynchronousUserFromRoleCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void SynchronousUserFromRoleAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID) {
            this.SynchronousUserFromRoleAsync(piToken, RoleID, null);
        }
        
        public void SynchronousUserFromRoleAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, object userState) {
            if ((this.onBeginSynchronousUserFromRoleDelegate == null)) {
                this.onBeginSynchronousUserFromRoleDelegate = new BeginOperationDelegate(this.OnBeginSynchronousUserFromRole);
            }
            if ((this.onEndSynchronousUserFromRoleDelegate == null)) {
                this.onEndSynchronousUserFromRoleDelegate = new EndOperationDelegate(this.OnEndSynchronousUserFromRole);
            }
            if ((this.onSynchronousUserFromRoleCompletedDelegate == null)) {
                this.onSynchronousUserFromRoleCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSynchronousUserFromRoleCompleted);
            }
            base.InvokeAsync(this.onBeginSynchronousUserFromRoleDelegate, new object[] {
                        piToken,
                        RoleID}, this.onEndSynchronousUserFromRoleDelegate, this.onSynchronousUserFromRoleCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginAllPostQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentAll, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAllPostQuery(piToken, DepartmentAll, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<PostEntity> IEMUserRoleManagerServer.EndAllPostQuery(System.IAsyncResult result) {
            return base.Channel.EndAllPostQuery(result);
        }
        
        private System.IAsyncResult OnBeginAllPostQuery(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string DepartmentAll = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginAllPostQuery(piToken, DepartmentAll, callback, asyncState);
        }
        
        private object[] OnEndAllPostQuery(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<PostEntity> retVal = ((IEMUserRoleManagerServer)(this)).EndAllPostQuery(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAllPostQueryCompleted(object state) {
            if ((this.AllPostQueryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AllPostQueryCompleted(this, new AllPostQueryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AllPostQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentAll) {
            this.AllPostQueryAsync(piToken, DepartmentAll, null);
        }
        
        public void AllPostQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentAll, object userState) {
            if ((this.onBeginAllPostQueryDelegate == null)) {
                this.onBeginAllPostQueryDelegate = new BeginOperationDelegate(this.OnBeginAllPostQuery);
            }
            if ((this.onEndAllPostQueryDelegate == null)) {
                this.onEndAllPostQueryDelegate = new EndOperationDelegate(this.OnEndAllPostQuery);
            }
            if ((this.onAllPostQueryCompletedDelegate == null)) {
                this.onAllPostQueryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAllPostQueryCompleted);
            }
            base.InvokeAsync(this.onBeginAllPostQueryDelegate, new object[] {
                        piToken,
                        DepartmentAll}, this.onEndAllPostQueryDelegate, this.onAllPostQueryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginQueryAllUserPopeDom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentName, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginQueryAllUserPopeDom(piToken, DepartmentName, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Popedom> IEMUserRoleManagerServer.EndQueryAllUserPopeDom(System.IAsyncResult result) {
            return base.Channel.EndQueryAllUserPopeDom(result);
        }
        
        private System.IAsyncResult OnBeginQueryAllUserPopeDom(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string DepartmentName = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginQueryAllUserPopeDom(piToken, DepartmentName, callback, asyncState);
        }
        
        private object[] OnEndQueryAllUserPopeDom(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Popedom> retVal = ((IEMUserRoleManagerServer)(this)).EndQueryAllUserPopeDom(result);
            return new object[] {
                    retVal};
        }
        
        private void OnQueryAllUserPopeDomCompleted(object state) {
            if ((this.QueryAllUserPopeDomCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.QueryAllUserPopeDomCompleted(this, new QueryAllUserPopeDomCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void QueryAllUserPopeDomAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentName) {
            this.QueryAllUserPopeDomAsync(piToken, DepartmentName, null);
        }
        
        public void QueryAllUserPopeDomAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentName, object userState) {
            if ((this.onBeginQueryAllUserPopeDomDelegate == null)) {
                this.onBeginQueryAllUserPopeDomDelegate = new BeginOperationDelegate(this.OnBeginQueryAllUserPopeDom);
            }
            if ((this.onEndQueryAllUserPopeDomDelegate == null)) {
                this.onEndQueryAllUserPopeDomDelegate = new EndOperationDelegate(this.OnEndQueryAllUserPopeDom);
            }
            if ((this.onQueryAllUserPopeDomCompletedDelegate == null)) {
                this.onQueryAllUserPopeDomCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnQueryAllUserPopeDomCompleted);
            }
            base.InvokeAsync(this.onBeginQueryAllUserPopeDomDelegate, new object[] {
                        piToken,
                        DepartmentName}, this.onEndQueryAllUserPopeDomDelegate, this.onQueryAllUserPopeDomCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginAllPopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginAllPopedomQuery(piToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Popedom> IEMUserRoleManagerServer.EndAllPopedomQuery(System.IAsyncResult result) {
            return base.Channel.EndAllPopedomQuery(result);
        }
        
        private System.IAsyncResult OnBeginAllPopedomQuery(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            return ((IEMUserRoleManagerServer)(this)).BeginAllPopedomQuery(piToken, callback, asyncState);
        }
        
        private object[] OnEndAllPopedomQuery(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Popedom> retVal = ((IEMUserRoleManagerServer)(this)).EndAllPopedomQuery(result);
            return new object[] {
                    retVal};
        }
        
        private void OnAllPopedomQueryCompleted(object state) {
            if ((this.AllPopedomQueryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.AllPopedomQueryCompleted(this, new AllPopedomQueryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void AllPopedomQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken) {
            this.AllPopedomQueryAsync(piToken, null);
        }
        
        public void AllPopedomQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, object userState) {
            if ((this.onBeginAllPopedomQueryDelegate == null)) {
                this.onBeginAllPopedomQueryDelegate = new BeginOperationDelegate(this.OnBeginAllPopedomQuery);
            }
            if ((this.onEndAllPopedomQueryDelegate == null)) {
                this.onEndAllPopedomQueryDelegate = new EndOperationDelegate(this.OnEndAllPopedomQuery);
            }
            if ((this.onAllPopedomQueryCompletedDelegate == null)) {
                this.onAllPopedomQueryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnAllPopedomQueryCompleted);
            }
            base.InvokeAsync(this.onBeginAllPopedomQueryDelegate, new object[] {
                        piToken}, this.onEndAllPopedomQueryDelegate, this.onAllPopedomQueryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginDepartmentPopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrDepartmentID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginDepartmentPopedomQuery(piToken, pistrDepartmentID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Popedom> IEMUserRoleManagerServer.EndDepartmentPopedomQuery(System.IAsyncResult result) {
            return base.Channel.EndDepartmentPopedomQuery(result);
        }
        
        private System.IAsyncResult OnBeginDepartmentPopedomQuery(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string pistrDepartmentID = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginDepartmentPopedomQuery(piToken, pistrDepartmentID, callback, asyncState);
        }
        
        private object[] OnEndDepartmentPopedomQuery(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Popedom> retVal = ((IEMUserRoleManagerServer)(this)).EndDepartmentPopedomQuery(result);
            return new object[] {
                    retVal};
        }
        
        private void OnDepartmentPopedomQueryCompleted(object state) {
            if ((this.DepartmentPopedomQueryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.DepartmentPopedomQueryCompleted(this, new DepartmentPopedomQueryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void DepartmentPopedomQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrDepartmentID) {
            this.DepartmentPopedomQueryAsync(piToken, pistrDepartmentID, null);
        }
        
        public void DepartmentPopedomQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrDepartmentID, object userState) {
            if ((this.onBeginDepartmentPopedomQueryDelegate == null)) {
                this.onBeginDepartmentPopedomQueryDelegate = new BeginOperationDelegate(this.OnBeginDepartmentPopedomQuery);
            }
            if ((this.onEndDepartmentPopedomQueryDelegate == null)) {
                this.onEndDepartmentPopedomQueryDelegate = new EndOperationDelegate(this.OnEndDepartmentPopedomQuery);
            }
            if ((this.onDepartmentPopedomQueryCompletedDelegate == null)) {
                this.onDepartmentPopedomQueryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDepartmentPopedomQueryCompleted);
            }
            base.InvokeAsync(this.onBeginDepartmentPopedomQueryDelegate, new object[] {
                        piToken,
                        pistrDepartmentID}, this.onEndDepartmentPopedomQueryDelegate, this.onDepartmentPopedomQueryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginRolePopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrRoleID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginRolePopedomQuery(piToken, pistrRoleID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Popedom> IEMUserRoleManagerServer.EndRolePopedomQuery(System.IAsyncResult result) {
            return base.Channel.EndRolePopedomQuery(result);
        }
        
        private System.IAsyncResult OnBeginRolePopedomQuery(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string pistrRoleID = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginRolePopedomQuery(piToken, pistrRoleID, callback, asyncState);
        }
        
        private object[] OnEndRolePopedomQuery(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Popedom> retVal = ((IEMUserRoleManagerServer)(this)).EndRolePopedomQuery(result);
            return new object[] {
                    retVal};
        }
        
        private void OnRolePopedomQueryCompleted(object state) {
            if ((this.RolePopedomQueryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.RolePopedomQueryCompleted(this, new RolePopedomQueryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void RolePopedomQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrRoleID) {
            this.RolePopedomQueryAsync(piToken, pistrRoleID, null);
        }
        
        public void RolePopedomQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrRoleID, object userState) {
            if ((this.onBeginRolePopedomQueryDelegate == null)) {
                this.onBeginRolePopedomQueryDelegate = new BeginOperationDelegate(this.OnBeginRolePopedomQuery);
            }
            if ((this.onEndRolePopedomQueryDelegate == null)) {
                this.onEndRolePopedomQueryDelegate = new EndOperationDelegate(this.OnEndRolePopedomQuery);
            }
            if ((this.onRolePopedomQueryCompletedDelegate == null)) {
                this.onRolePopedomQueryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnRolePopedomQueryCompleted);
            }
            base.InvokeAsync(this.onBeginRolePopedomQueryDelegate, new object[] {
                        piToken,
                        pistrRoleID}, this.onEndRolePopedomQueryDelegate, this.onRolePopedomQueryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginPostPopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrPostID, string departMentID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginPostPopedomQuery(piToken, pistrPostID, departMentID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Popedom> IEMUserRoleManagerServer.EndPostPopedomQuery(System.IAsyncResult result) {
            return base.Channel.EndPostPopedomQuery(result);
        }
        
        private System.IAsyncResult OnBeginPostPopedomQuery(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string pistrPostID = ((string)(inValues[1]));
            string departMentID = ((string)(inValues[2]));
            return ((IEMUserRoleManagerServer)(this)).BeginPostPopedomQuery(piToken, pistrPostID, departMentID, callback, asyncState);
        }
        
        private object[] OnEndPostPopedomQuery(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Popedom> retVal = ((IEMUserRoleManagerServer)(this)).EndPostPopedomQuery(result);
            return new object[] {
                    retVal};
        }
        
        private void OnPostPopedomQueryCompleted(object state) {
            if ((this.PostPopedomQueryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.PostPopedomQueryCompleted(this, new PostPopedomQueryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void PostPopedomQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrPostID, string departMentID) {
            this.PostPopedomQueryAsync(piToken, pistrPostID, departMentID, null);
        }
        
        public void PostPopedomQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrPostID, string departMentID, object userState) {
            if ((this.onBeginPostPopedomQueryDelegate == null)) {
                this.onBeginPostPopedomQueryDelegate = new BeginOperationDelegate(this.OnBeginPostPopedomQuery);
            }
            if ((this.onEndPostPopedomQueryDelegate == null)) {
                this.onEndPostPopedomQueryDelegate = new EndOperationDelegate(this.OnEndPostPopedomQuery);
            }
            if ((this.onPostPopedomQueryCompletedDelegate == null)) {
                this.onPostPopedomQueryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnPostPopedomQueryCompleted);
            }
            base.InvokeAsync(this.onBeginPostPopedomQueryDelegate, new object[] {
                        piToken,
                        pistrPostID,
                        departMentID}, this.onEndPostPopedomQueryDelegate, this.onPostPopedomQueryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginUserPermissionsQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrUserID, string piType, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUserPermissionsQuery(piToken, pistrUserID, piType, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.ObjectModel.ObservableCollection<Permissions> IEMUserRoleManagerServer.EndUserPermissionsQuery(System.IAsyncResult result) {
            return base.Channel.EndUserPermissionsQuery(result);
        }
        
        private System.IAsyncResult OnBeginUserPermissionsQuery(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string pistrUserID = ((string)(inValues[1]));
            string piType = ((string)(inValues[2]));
            return ((IEMUserRoleManagerServer)(this)).BeginUserPermissionsQuery(piToken, pistrUserID, piType, callback, asyncState);
        }
        
        private object[] OnEndUserPermissionsQuery(System.IAsyncResult result) {
            System.Collections.ObjectModel.ObservableCollection<Permissions> retVal = ((IEMUserRoleManagerServer)(this)).EndUserPermissionsQuery(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUserPermissionsQueryCompleted(object state) {
            if ((this.UserPermissionsQueryCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UserPermissionsQueryCompleted(this, new UserPermissionsQueryCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UserPermissionsQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrUserID, string piType) {
            this.UserPermissionsQueryAsync(piToken, pistrUserID, piType, null);
        }
        
        public void UserPermissionsQueryAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrUserID, string piType, object userState) {
            if ((this.onBeginUserPermissionsQueryDelegate == null)) {
                this.onBeginUserPermissionsQueryDelegate = new BeginOperationDelegate(this.OnBeginUserPermissionsQuery);
            }
            if ((this.onEndUserPermissionsQueryDelegate == null)) {
                this.onEndUserPermissionsQueryDelegate = new EndOperationDelegate(this.OnEndUserPermissionsQuery);
            }
            if ((this.onUserPermissionsQueryCompletedDelegate == null)) {
                this.onUserPermissionsQueryCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserPermissionsQueryCompleted);
            }
            base.InvokeAsync(this.onBeginUserPermissionsQueryDelegate, new object[] {
                        piToken,
                        pistrUserID,
                        piType}, this.onEndUserPermissionsQueryDelegate, this.onUserPermissionsQueryCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginInsertOrUpdateUserPopeDom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Popedom> PopedomList, string Type, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginInsertOrUpdateUserPopeDom(piToken, PopedomList, Type, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IEMUserRoleManagerServer.EndInsertOrUpdateUserPopeDom(System.IAsyncResult result) {
            return base.Channel.EndInsertOrUpdateUserPopeDom(result);
        }
        
        private System.IAsyncResult OnBeginInsertOrUpdateUserPopeDom(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Popedom> PopedomList = ((System.Collections.ObjectModel.ObservableCollection<Popedom>)(inValues[1]));
            string Type = ((string)(inValues[2]));
            return ((IEMUserRoleManagerServer)(this)).BeginInsertOrUpdateUserPopeDom(piToken, PopedomList, Type, callback, asyncState);
        }
        
        private object[] OnEndInsertOrUpdateUserPopeDom(System.IAsyncResult result) {
            string retVal = ((IEMUserRoleManagerServer)(this)).EndInsertOrUpdateUserPopeDom(result);
            return new object[] {
                    retVal};
        }
        
        private void OnInsertOrUpdateUserPopeDomCompleted(object state) {
            if ((this.InsertOrUpdateUserPopeDomCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.InsertOrUpdateUserPopeDomCompleted(this, new InsertOrUpdateUserPopeDomCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void InsertOrUpdateUserPopeDomAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Popedom> PopedomList, string Type) {
            this.InsertOrUpdateUserPopeDomAsync(piToken, PopedomList, Type, null);
        }
        
        public void InsertOrUpdateUserPopeDomAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Popedom> PopedomList, string Type, object userState) {
            if ((this.onBeginInsertOrUpdateUserPopeDomDelegate == null)) {
                this.onBeginInsertOrUpdateUserPopeDomDelegate = new BeginOperationDelegate(this.OnBeginInsertOrUpdateUserPopeDom);
            }
            if ((this.onEndInsertOrUpdateUserPopeDomDelegate == null)) {
                this.onEndInsertOrUpdateUserPopeDomDelegate = new EndOperationDelegate(this.OnEndInsertOrUpdateUserPopeDom);
            }
            if ((this.onInsertOrUpdateUserPopeDomCompletedDelegate == null)) {
                this.onInsertOrUpdateUserPopeDomCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnInsertOrUpdateUserPopeDomCompleted);
            }
            base.InvokeAsync(this.onBeginInsertOrUpdateUserPopeDomDelegate, new object[] {
                        piToken,
                        PopedomList,
                        Type}, this.onEndInsertOrUpdateUserPopeDomDelegate, this.onInsertOrUpdateUserPopeDomCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BegindeleteUserPopeDom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string UserID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegindeleteUserPopeDom(piToken, UserID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IEMUserRoleManagerServer.EnddeleteUserPopeDom(System.IAsyncResult result) {
            return base.Channel.EnddeleteUserPopeDom(result);
        }
        
        private System.IAsyncResult OnBegindeleteUserPopeDom(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string UserID = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BegindeleteUserPopeDom(piToken, UserID, callback, asyncState);
        }
        
        private object[] OnEnddeleteUserPopeDom(System.IAsyncResult result) {
            int retVal = ((IEMUserRoleManagerServer)(this)).EnddeleteUserPopeDom(result);
            return new object[] {
                    retVal};
        }
        
        private void OndeleteUserPopeDomCompleted(object state) {
            if ((this.deleteUserPopeDomCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.deleteUserPopeDomCompleted(this, new deleteUserPopeDomCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void deleteUserPopeDomAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string UserID) {
            this.deleteUserPopeDomAsync(piToken, UserID, null);
        }
        
        public void deleteUserPopeDomAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string UserID, object userState) {
            if ((this.onBegindeleteUserPopeDomDelegate == null)) {
                this.onBegindeleteUserPopeDomDelegate = new BeginOperationDelegate(this.OnBegindeleteUserPopeDom);
            }
            if ((this.onEnddeleteUserPopeDomDelegate == null)) {
                this.onEnddeleteUserPopeDomDelegate = new EndOperationDelegate(this.OnEnddeleteUserPopeDom);
            }
            if ((this.ondeleteUserPopeDomCompletedDelegate == null)) {
                this.ondeleteUserPopeDomCompletedDelegate = new System.Threading.SendOrPostCallback(this.OndeleteUserPopeDomCompleted);
            }
            base.InvokeAsync(this.onBegindeleteUserPopeDomDelegate, new object[] {
                        piToken,
                        UserID}, this.onEnddeleteUserPopeDomDelegate, this.ondeleteUserPopeDomCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginUserPermissionsSave(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Permissions> piper, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUserPermissionsSave(piToken, piper, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IEMUserRoleManagerServer.EndUserPermissionsSave(System.IAsyncResult result) {
            return base.Channel.EndUserPermissionsSave(result);
        }
        
        private System.IAsyncResult OnBeginUserPermissionsSave(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Permissions> piper = ((System.Collections.ObjectModel.ObservableCollection<Permissions>)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginUserPermissionsSave(piToken, piper, callback, asyncState);
        }
        
        private object[] OnEndUserPermissionsSave(System.IAsyncResult result) {
            int retVal = ((IEMUserRoleManagerServer)(this)).EndUserPermissionsSave(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUserPermissionsSaveCompleted(object state) {
            if ((this.UserPermissionsSaveCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UserPermissionsSaveCompleted(this, new UserPermissionsSaveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UserPermissionsSaveAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Permissions> piper) {
            this.UserPermissionsSaveAsync(piToken, piper, null);
        }
        
        public void UserPermissionsSaveAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Permissions> piper, object userState) {
            if ((this.onBeginUserPermissionsSaveDelegate == null)) {
                this.onBeginUserPermissionsSaveDelegate = new BeginOperationDelegate(this.OnBeginUserPermissionsSave);
            }
            if ((this.onEndUserPermissionsSaveDelegate == null)) {
                this.onEndUserPermissionsSaveDelegate = new EndOperationDelegate(this.OnEndUserPermissionsSave);
            }
            if ((this.onUserPermissionsSaveCompletedDelegate == null)) {
                this.onUserPermissionsSaveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserPermissionsSaveCompleted);
            }
            base.InvokeAsync(this.onBeginUserPermissionsSaveDelegate, new object[] {
                        piToken,
                        piper}, this.onEndUserPermissionsSaveDelegate, this.onUserPermissionsSaveCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginUpdatePopedom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUpdatePopedom(piToken, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IEMUserRoleManagerServer.EndUpdatePopedom(System.IAsyncResult result) {
            return base.Channel.EndUpdatePopedom(result);
        }
        
        private System.IAsyncResult OnBeginUpdatePopedom(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            return ((IEMUserRoleManagerServer)(this)).BeginUpdatePopedom(piToken, callback, asyncState);
        }
        
        private object[] OnEndUpdatePopedom(System.IAsyncResult result) {
            int retVal = ((IEMUserRoleManagerServer)(this)).EndUpdatePopedom(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUpdatePopedomCompleted(object state) {
            if ((this.UpdatePopedomCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UpdatePopedomCompleted(this, new UpdatePopedomCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UpdatePopedomAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken) {
            this.UpdatePopedomAsync(piToken, null);
        }
        
        public void UpdatePopedomAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, object userState) {
            if ((this.onBeginUpdatePopedomDelegate == null)) {
                this.onBeginUpdatePopedomDelegate = new BeginOperationDelegate(this.OnBeginUpdatePopedom);
            }
            if ((this.onEndUpdatePopedomDelegate == null)) {
                this.onEndUpdatePopedomDelegate = new EndOperationDelegate(this.OnEndUpdatePopedom);
            }
            if ((this.onUpdatePopedomCompletedDelegate == null)) {
                this.onUpdatePopedomCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdatePopedomCompleted);
            }
            base.InvokeAsync(this.onBeginUpdatePopedomDelegate, new object[] {
                        piToken}, this.onEndUpdatePopedomDelegate, this.onUpdatePopedomCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginGetDepartmentID(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string UserID, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetDepartmentID(piToken, UserID, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        string IEMUserRoleManagerServer.EndGetDepartmentID(System.IAsyncResult result) {
            return base.Channel.EndGetDepartmentID(result);
        }
        
        private System.IAsyncResult OnBeginGetDepartmentID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            string UserID = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginGetDepartmentID(piToken, UserID, callback, asyncState);
        }
        
        private object[] OnEndGetDepartmentID(System.IAsyncResult result) {
            string retVal = ((IEMUserRoleManagerServer)(this)).EndGetDepartmentID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetDepartmentIDCompleted(object state) {
            if ((this.GetDepartmentIDCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.GetDepartmentIDCompleted(this, new GetDepartmentIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetDepartmentIDAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string UserID) {
            this.GetDepartmentIDAsync(piToken, UserID, null);
        }
        
        public void GetDepartmentIDAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string UserID, object userState) {
            if ((this.onBeginGetDepartmentIDDelegate == null)) {
                this.onBeginGetDepartmentIDDelegate = new BeginOperationDelegate(this.OnBeginGetDepartmentID);
            }
            if ((this.onEndGetDepartmentIDDelegate == null)) {
                this.onEndGetDepartmentIDDelegate = new EndOperationDelegate(this.OnEndGetDepartmentID);
            }
            if ((this.onGetDepartmentIDCompletedDelegate == null)) {
                this.onGetDepartmentIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDepartmentIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetDepartmentIDDelegate, new object[] {
                        piToken,
                        UserID}, this.onEndGetDepartmentIDDelegate, this.onGetDepartmentIDCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginUserAddPL(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Popedom> Popedom, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUserAddPL(piToken, Popedom, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        int IEMUserRoleManagerServer.EndUserAddPL(System.IAsyncResult result) {
            return base.Channel.EndUserAddPL(result);
        }
        
        private System.IAsyncResult OnBeginUserAddPL(object[] inValues, System.AsyncCallback callback, object asyncState) {
            System.Collections.ObjectModel.ObservableCollection<Token> piToken = ((System.Collections.ObjectModel.ObservableCollection<Token>)(inValues[0]));
            System.Collections.ObjectModel.ObservableCollection<Popedom> PopedomList = ((System.Collections.ObjectModel.ObservableCollection<Popedom>)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginUserAddPL(piToken, PopedomList, callback, asyncState);
        }
        
        private object[] OnEndUserAddPL(System.IAsyncResult result) {
            int retVal = ((IEMUserRoleManagerServer)(this)).EndUserAddPL(result);
            return new object[] {
                    retVal};
        }
        
        private void OnUserAddPLCompleted(object state) {
            if ((this.UserAddPLCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.UserAddPLCompleted(this, new UserAddPLCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void UserAddPLAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Popedom> Popedom) {
            this.UserAddPLAsync(piToken, Popedom, null);
        }
        
        public void UserAddPLAsync(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Popedom> Popedom, object userState) {
            if ((this.onBeginUserAddPLDelegate == null)) {
                this.onBeginUserAddPLDelegate = new BeginOperationDelegate(this.OnBeginUserAddPL);
            }
            if ((this.onEndUserAddPLDelegate == null)) {
                this.onEndUserAddPLDelegate = new EndOperationDelegate(this.OnEndUserAddPL);
            }
            if ((this.onUserAddPLCompletedDelegate == null)) {
                this.onUserAddPLCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUserAddPLCompleted);
            }
            base.InvokeAsync(this.onBeginUserAddPLDelegate, new object[] {
                        piToken,
                        Popedom}, this.onEndUserAddPLDelegate, this.onUserAddPLCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult IEMUserRoleManagerServer.BeginIsContainLoginName(Popedom Popedom, string Type, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginIsContainLoginName(Popedom, Type, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool IEMUserRoleManagerServer.EndIsContainLoginName(System.IAsyncResult result) {
            return base.Channel.EndIsContainLoginName(result);
        }
        
        private System.IAsyncResult OnBeginIsContainLoginName(object[] inValues, System.AsyncCallback callback, object asyncState) {
            Popedom Popedom = ((Popedom)(inValues[0]));
            string Type = ((string)(inValues[1]));
            return ((IEMUserRoleManagerServer)(this)).BeginIsContainLoginName(Popedom, Type, callback, asyncState);
        }
        
        private object[] OnEndIsContainLoginName(System.IAsyncResult result) {
            bool retVal = ((IEMUserRoleManagerServer)(this)).EndIsContainLoginName(result);
            return new object[] {
                    retVal};
        }
        
        private void OnIsContainLoginNameCompleted(object state) {
            if ((this.IsContainLoginNameCompleted != null)) {
                InvokeAsyncCompletedEventArgs e = ((InvokeAsyncCompletedEventArgs)(state));
                this.IsContainLoginNameCompleted(this, new IsContainLoginNameCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void IsContainLoginNameAsync(Popedom Popedom, string Type) {
            this.IsContainLoginNameAsync(Popedom, Type, null);
        }
        
        public void IsContainLoginNameAsync(Popedom Popedom, string Type, object userState) {
            if ((this.onBeginIsContainLoginNameDelegate == null)) {
                this.onBeginIsContainLoginNameDelegate = new BeginOperationDelegate(this.OnBeginIsContainLoginName);
            }
            if ((this.onEndIsContainLoginNameDelegate == null)) {
                this.onEndIsContainLoginNameDelegate = new EndOperationDelegate(this.OnEndIsContainLoginName);
            }
            if ((this.onIsContainLoginNameCompletedDelegate == null)) {
                this.onIsContainLoginNameCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnIsContainLoginNameCompleted);
            }
            base.InvokeAsync(this.onBeginIsContainLoginNameDelegate, new object[] {
                        Popedom,
                        Type}, this.onEndIsContainLoginNameDelegate, this.onIsContainLoginNameCompletedDelegate, userState);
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
        
        protected override IEMUserRoleManagerServer CreateChannel() {
            return new EMUserRoleManagerServerClientChannel(this);
        }
        
        private class EMUserRoleManagerServerClientChannel : System.ServiceModel.ClientBase<IEMUserRoleManagerServer>.ChannelBase<IEMUserRoleManagerServer>, IEMUserRoleManagerServer {
            
            public EMUserRoleManagerServerClientChannel(System.ServiceModel.ClientBase<IEMUserRoleManagerServer> client) : 
                    base(client) {
            }
            
            public System.IAsyncResult BeginUserQueryByUserID(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string Userid, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = Userid;
                System.IAsyncResult _result = base.BeginInvoke("UserQueryByUserID", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Popedom> EndUserQueryByUserID(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Popedom> _result = ((System.Collections.ObjectModel.ObservableCollection<Popedom>)(base.EndInvoke("UserQueryByUserID", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginQueryAllRoleAndPermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = piToken;
                System.IAsyncResult _result = base.BeginInvoke("QueryAllRoleAndPermissions", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<RoleAndPermissions> EndQueryAllRoleAndPermissions(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<RoleAndPermissions> _result = ((System.Collections.ObjectModel.ObservableCollection<RoleAndPermissions>)(base.EndInvoke("QueryAllRoleAndPermissions", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInsertRole(System.Collections.ObjectModel.ObservableCollection<Role> piRole, System.Collections.ObjectModel.ObservableCollection<Token> piToken, int CallType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = piRole;
                _args[1] = piToken;
                _args[2] = CallType;
                System.IAsyncResult _result = base.BeginInvoke("InsertRole", _args, callback, asyncState);
                return _result;
            }
            
            public int EndInsertRole(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("InsertRole", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginQueryAllRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = RoleID;
                System.IAsyncResult _result = base.BeginInvoke("QueryAllRole", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Role> EndQueryAllRole(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Role> _result = ((System.Collections.ObjectModel.ObservableCollection<Role>)(base.EndInvoke("QueryAllRole", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDeleteRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = RoleID;
                System.IAsyncResult _result = base.BeginInvoke("DeleteRole", _args, callback, asyncState);
                return _result;
            }
            
            public string EndDeleteRole(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("DeleteRole", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginQueryRoleUser(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = RoleID;
                System.IAsyncResult _result = base.BeginInvoke("QueryRoleUser", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<RoleUser> EndQueryRoleUser(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<RoleUser> _result = ((System.Collections.ObjectModel.ObservableCollection<RoleUser>)(base.EndInvoke("QueryRoleUser", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginQueryRolePermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, string pitype, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = piToken;
                _args[1] = RoleID;
                _args[2] = pitype;
                System.IAsyncResult _result = base.BeginInvoke("QueryRolePermissions", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Permissions> EndQueryRolePermissions(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Permissions> _result = ((System.Collections.ObjectModel.ObservableCollection<Permissions>)(base.EndInvoke("QueryRolePermissions", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSaveRolePermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Permissions> piper, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = piper;
                System.IAsyncResult _result = base.BeginInvoke("SaveRolePermissions", _args, callback, asyncState);
                return _result;
            }
            
            public int EndSaveRolePermissions(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("SaveRolePermissions", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginCopyRolePermissions(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string OldRoleID, string NewRoleID, string NewRoleName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[4];
                _args[0] = piToken;
                _args[1] = OldRoleID;
                _args[2] = NewRoleID;
                _args[3] = NewRoleName;
                System.IAsyncResult _result = base.BeginInvoke("CopyRolePermissions", _args, callback, asyncState);
                return _result;
            }
            
            public int EndCopyRolePermissions(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("CopyRolePermissions", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginQueryDepartment(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = DepartmentID;
                System.IAsyncResult _result = base.BeginInvoke("QueryDepartment", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Department> EndQueryDepartment(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Department> _result = ((System.Collections.ObjectModel.ObservableCollection<Department>)(base.EndInvoke("QueryDepartment", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginQueryUserForDepartment(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = DepartmentID;
                System.IAsyncResult _result = base.BeginInvoke("QueryUserForDepartment", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<User> EndQueryUserForDepartment(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<User> _result = ((System.Collections.ObjectModel.ObservableCollection<User>)(base.EndInvoke("QueryUserForDepartment", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAddUserToRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<RoleUser> piRoleUser, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = piRoleUser;
                System.IAsyncResult _result = base.BeginInvoke("AddUserToRole", _args, callback, asyncState);
                return _result;
            }
            
            public int EndAddUserToRole(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("AddUserToRole", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginSynchronousUserFromRole(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string RoleID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = RoleID;
                System.IAsyncResult _result = base.BeginInvoke("SynchronousUserFromRole", _args, callback, asyncState);
                return _result;
            }
            
            public int EndSynchronousUserFromRole(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("SynchronousUserFromRole", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAllPostQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentAll, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = DepartmentAll;
                System.IAsyncResult _result = base.BeginInvoke("AllPostQuery", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<PostEntity> EndAllPostQuery(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<PostEntity> _result = ((System.Collections.ObjectModel.ObservableCollection<PostEntity>)(base.EndInvoke("AllPostQuery", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginQueryAllUserPopeDom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string DepartmentName, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = DepartmentName;
                System.IAsyncResult _result = base.BeginInvoke("QueryAllUserPopeDom", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Popedom> EndQueryAllUserPopeDom(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Popedom> _result = ((System.Collections.ObjectModel.ObservableCollection<Popedom>)(base.EndInvoke("QueryAllUserPopeDom", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginAllPopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = piToken;
                System.IAsyncResult _result = base.BeginInvoke("AllPopedomQuery", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Popedom> EndAllPopedomQuery(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Popedom> _result = ((System.Collections.ObjectModel.ObservableCollection<Popedom>)(base.EndInvoke("AllPopedomQuery", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginDepartmentPopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrDepartmentID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = pistrDepartmentID;
                System.IAsyncResult _result = base.BeginInvoke("DepartmentPopedomQuery", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Popedom> EndDepartmentPopedomQuery(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Popedom> _result = ((System.Collections.ObjectModel.ObservableCollection<Popedom>)(base.EndInvoke("DepartmentPopedomQuery", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginRolePopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrRoleID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = pistrRoleID;
                System.IAsyncResult _result = base.BeginInvoke("RolePopedomQuery", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Popedom> EndRolePopedomQuery(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Popedom> _result = ((System.Collections.ObjectModel.ObservableCollection<Popedom>)(base.EndInvoke("RolePopedomQuery", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginPostPopedomQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrPostID, string departMentID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = piToken;
                _args[1] = pistrPostID;
                _args[2] = departMentID;
                System.IAsyncResult _result = base.BeginInvoke("PostPopedomQuery", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Popedom> EndPostPopedomQuery(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Popedom> _result = ((System.Collections.ObjectModel.ObservableCollection<Popedom>)(base.EndInvoke("PostPopedomQuery", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUserPermissionsQuery(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string pistrUserID, string piType, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = piToken;
                _args[1] = pistrUserID;
                _args[2] = piType;
                System.IAsyncResult _result = base.BeginInvoke("UserPermissionsQuery", _args, callback, asyncState);
                return _result;
            }
            
            public System.Collections.ObjectModel.ObservableCollection<Permissions> EndUserPermissionsQuery(System.IAsyncResult result) {
                object[] _args = new object[0];
                System.Collections.ObjectModel.ObservableCollection<Permissions> _result = ((System.Collections.ObjectModel.ObservableCollection<Permissions>)(base.EndInvoke("UserPermissionsQuery", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginInsertOrUpdateUserPopeDom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Popedom> PopedomList, string Type, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[3];
                _args[0] = piToken;
                _args[1] = PopedomList;
                _args[2] = Type;
                System.IAsyncResult _result = base.BeginInvoke("InsertOrUpdateUserPopeDom", _args, callback, asyncState);
                return _result;
            }
            
            public string EndInsertOrUpdateUserPopeDom(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("InsertOrUpdateUserPopeDom", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BegindeleteUserPopeDom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string UserID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = UserID;
                System.IAsyncResult _result = base.BeginInvoke("deleteUserPopeDom", _args, callback, asyncState);
                return _result;
            }
            
            public int EnddeleteUserPopeDom(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("deleteUserPopeDom", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUserPermissionsSave(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Permissions> piper, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = piper;
                System.IAsyncResult _result = base.BeginInvoke("UserPermissionsSave", _args, callback, asyncState);
                return _result;
            }
            
            public int EndUserPermissionsSave(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("UserPermissionsSave", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUpdatePopedom(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[1];
                _args[0] = piToken;
                System.IAsyncResult _result = base.BeginInvoke("UpdatePopedom", _args, callback, asyncState);
                return _result;
            }
            
            public int EndUpdatePopedom(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("UpdatePopedom", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginGetDepartmentID(System.Collections.ObjectModel.ObservableCollection<Token> piToken, string UserID, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = UserID;
                System.IAsyncResult _result = base.BeginInvoke("GetDepartmentID", _args, callback, asyncState);
                return _result;
            }
            
            public string EndGetDepartmentID(System.IAsyncResult result) {
                object[] _args = new object[0];
                string _result = ((string)(base.EndInvoke("GetDepartmentID", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginUserAddPL(System.Collections.ObjectModel.ObservableCollection<Token> piToken, System.Collections.ObjectModel.ObservableCollection<Popedom> Popedom, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = piToken;
                _args[1] = Popedom;
                System.IAsyncResult _result = base.BeginInvoke("UserAddPL", _args, callback, asyncState);
                return _result;
            }
            
            public int EndUserAddPL(System.IAsyncResult result) {
                object[] _args = new object[0];
                int _result = ((int)(base.EndInvoke("UserAddPL", _args, result)));
                return _result;
            }
            
            public System.IAsyncResult BeginIsContainLoginName(Popedom Popedom, string Type, System.AsyncCallback callback, object asyncState) {
                object[] _args = new object[2];
                _args[0] = Popedom;
                _args[1] = Type;
                System.IAsyncResult _result = base.BeginInvoke("IsContainLoginName", _args, callback, asyncState);
                return _result;
            }
            
            public bool EndIsContainLoginName(System.IAsyncResult result) {
                object[] _args = new object[0];
                bool _result = ((bool)(base.EndInvoke("IsContainLoginName", _args, result)));
                return _result;
            }
        }
    }
}
