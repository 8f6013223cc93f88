namespace MinoLix.EMStartApproveProxyConfig.EMStartApproveProxyConfigService {
using System.ServiceModel;

public class GetBeginApproveConfigDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetBeginApproveConfigDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class DeleteBeginApproveConfigDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public DeleteBeginApproveConfigDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class GetRemindConfigBySourceIdAndFuncIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetRemindConfigBySourceIdAndFuncIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetRemindConfigByIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetRemindConfigByIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class SetRemindConfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public SetRemindConfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class GetRemindConfigByFuncIDAndPriIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetRemindConfigByFuncIDAndPriIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class SetModuleDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public SetModuleDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class TALRONEXGetDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public TALRONEXGetDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class TALRONEXSetDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public TALRONEXSetDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class TALRONEXDeleteDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public TALRONEXDeleteDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class TALRONEXActivateCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public TALRONEXActivateCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class GetViewDateFieldCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetViewDateFieldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetSysModuleListByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetSysModuleListByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetDateTimeFieldListByFuncIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetDateTimeFieldListByFuncIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetSysModuleListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetSysModuleListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetPostCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetPostCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetDepartmentCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetDepartmentCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetAllUserPopeDomCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetAllUserPopeDomCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetDataTableFieldDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetDataTableFieldDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetBusinessDetialDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetBusinessDetialDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetBusinessDetialDatabyFlowIDCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetBusinessDetialDatabyFlowIDCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetBusinessDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetBusinessDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class GetBusinessDataByIdCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public GetBusinessDataByIdCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public string Result {
        get {
            return ((string)(this.results[0]));
        }
    }
}

public class SetBusinessDetialDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public SetBusinessDetialDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class SetBusinessDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public SetBusinessDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class DeleteBusinessDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public DeleteBusinessDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class DeleteBusinessDetialDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public DeleteBusinessDetialDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class SetBusinessDetialDataAfterSaveCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public SetBusinessDetialDataAfterSaveCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class UpdateStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public UpdateStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

public class SetApproveProxyDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
    private object[] results;
    public SetApproveProxyDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
            base(exception, cancelled, userState) {
        this.results = results;
    }
    public int Result {
        get {
            return ((int)(this.results[0]));
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class EMStartApproveProxyConfigServiceClient : System.ServiceModel.ClientBase<IEMStartApproveProxyConfigService>, IEMStartApproveProxyConfigService {

    private BeginOperationDelegate onBeginGetBeginApproveConfigDataDelegate;

    private EndOperationDelegate onEndGetBeginApproveConfigDataDelegate;

    private System.Threading.SendOrPostCallback onGetBeginApproveConfigDataCompletedDelegate;

    private BeginOperationDelegate onBeginDeleteBeginApproveConfigDataDelegate;

    private EndOperationDelegate onEndDeleteBeginApproveConfigDataDelegate;

    private System.Threading.SendOrPostCallback onDeleteBeginApproveConfigDataCompletedDelegate;

    private BeginOperationDelegate onBeginGetRemindConfigBySourceIdAndFuncIdDelegate;
    private EndOperationDelegate onEndGetRemindConfigBySourceIdAndFuncIdDelegate;
    private System.Threading.SendOrPostCallback onGetRemindConfigBySourceIdAndFuncIdCompletedDelegate;

    private BeginOperationDelegate onBeginGetRemindConfigByIDDelegate;
    private EndOperationDelegate onEndGetRemindConfigByIDDelegate;
    private System.Threading.SendOrPostCallback onGetRemindConfigByIDCompletedDelegate;

    private BeginOperationDelegate onBeginSetRemindConfigDelegate;
    private EndOperationDelegate onEndSetRemindConfigDelegate;
    private System.Threading.SendOrPostCallback onSetRemindConfigCompletedDelegate;

    private BeginOperationDelegate onBeginGetRemindConfigByFuncIDAndPriIDDelegate;
    private EndOperationDelegate onEndGetRemindConfigByFuncIDAndPriIDDelegate;
    private System.Threading.SendOrPostCallback onGetRemindConfigByFuncIDAndPriIDCompletedDelegate;

    private BeginOperationDelegate onBeginSetModuleDataDelegate;
    private EndOperationDelegate onEndSetModuleDataDelegate;
    private System.Threading.SendOrPostCallback onSetModuleDataCompletedDelegate;

    private BeginOperationDelegate onBeginTALRONEXGetDataDelegate;

    private EndOperationDelegate onEndTALRONEXGetDataDelegate;

    private System.Threading.SendOrPostCallback onTALRONEXGetDataCompletedDelegate;

    private BeginOperationDelegate onBeginTALRONEXSetDataDelegate;

    private EndOperationDelegate onEndTALRONEXSetDataDelegate;

    private System.Threading.SendOrPostCallback onTALRONEXSetDataCompletedDelegate;

    private BeginOperationDelegate onBeginTALRONEXDeleteDataDelegate;

    private EndOperationDelegate onEndTALRONEXDeleteDataDelegate;

    private System.Threading.SendOrPostCallback onTALRONEXDeleteDataCompletedDelegate;

    private BeginOperationDelegate onBeginTALRONEXActivateDelegate;

    private EndOperationDelegate onEndTALRONEXActivateDelegate;

    private System.Threading.SendOrPostCallback onTALRONEXActivateCompletedDelegate;

    private BeginOperationDelegate onBeginGetViewDateFieldDelegate;

    private EndOperationDelegate onEndGetViewDateFieldDelegate;

    private System.Threading.SendOrPostCallback onGetViewDateFieldCompletedDelegate;

    private BeginOperationDelegate onBeginGetSysModuleListByIdDelegate;

    private EndOperationDelegate onEndGetSysModuleListByIdDelegate;

    private System.Threading.SendOrPostCallback onGetSysModuleListByIdCompletedDelegate;

    private BeginOperationDelegate onBeginGetDateTimeFieldListByFuncIdDelegate;

    private EndOperationDelegate onEndGetDateTimeFieldListByFuncIdDelegate;

    private System.Threading.SendOrPostCallback onGetDateTimeFieldListByFuncIdCompletedDelegate;

    private BeginOperationDelegate onBeginGetSysModuleListDelegate;

    private EndOperationDelegate onEndGetSysModuleListDelegate;

    private System.Threading.SendOrPostCallback onGetSysModuleListCompletedDelegate;

    private BeginOperationDelegate onBeginGetPostDelegate;

    private EndOperationDelegate onEndGetPostDelegate;

    private System.Threading.SendOrPostCallback onGetPostCompletedDelegate;

    private BeginOperationDelegate onBeginGetDepartmentDelegate;

    private EndOperationDelegate onEndGetDepartmentDelegate;

    private System.Threading.SendOrPostCallback onGetDepartmentCompletedDelegate;

    private BeginOperationDelegate onBeginGetAllUserPopeDomDelegate;

    private EndOperationDelegate onEndGetAllUserPopeDomDelegate;

    private System.Threading.SendOrPostCallback onGetAllUserPopeDomCompletedDelegate;

    private BeginOperationDelegate onBeginGetDataTableFieldDataDelegate;

    private EndOperationDelegate onEndGetDataTableFieldDataDelegate;

    private System.Threading.SendOrPostCallback onGetDataTableFieldDataCompletedDelegate;

    private BeginOperationDelegate onBeginGetBusinessDetialDataDelegate;

    private EndOperationDelegate onEndGetBusinessDetialDataDelegate;

    private System.Threading.SendOrPostCallback onGetBusinessDetialDataCompletedDelegate;

    private BeginOperationDelegate onBeginGetBusinessDetialDatabyFlowIDDelegate;

    private EndOperationDelegate onEndGetBusinessDetialDatabyFlowIDDelegate;

    private System.Threading.SendOrPostCallback onGetBusinessDetialDatabyFlowIDCompletedDelegate;

    private BeginOperationDelegate onBeginGetBusinessDataDelegate;

    private EndOperationDelegate onEndGetBusinessDataDelegate;

    private System.Threading.SendOrPostCallback onGetBusinessDataCompletedDelegate;

    private BeginOperationDelegate onBeginGetBusinessDataByIdDelegate;

    private EndOperationDelegate onEndGetBusinessDataByIdDelegate;

    private System.Threading.SendOrPostCallback onGetBusinessDataByIdCompletedDelegate;

    private BeginOperationDelegate onBeginSetBusinessDetialDataDelegate;

    private EndOperationDelegate onEndSetBusinessDetialDataDelegate;

    private System.Threading.SendOrPostCallback onSetBusinessDetialDataCompletedDelegate;

    private BeginOperationDelegate onBeginSetBusinessDataDelegate;

    private EndOperationDelegate onEndSetBusinessDataDelegate;

    private System.Threading.SendOrPostCallback onSetBusinessDataCompletedDelegate;

    private BeginOperationDelegate onBeginDeleteBusinessDataDelegate;

    private EndOperationDelegate onEndDeleteBusinessDataDelegate;

    private System.Threading.SendOrPostCallback onDeleteBusinessDataCompletedDelegate;

    private BeginOperationDelegate onBeginDeleteBusinessDetialDataDelegate;

    private EndOperationDelegate onEndDeleteBusinessDetialDataDelegate;

    private System.Threading.SendOrPostCallback onDeleteBusinessDetialDataCompletedDelegate;

    private BeginOperationDelegate onBeginSetBusinessDetialDataAfterSaveDelegate;

    private EndOperationDelegate onEndSetBusinessDetialDataAfterSaveDelegate;

    private System.Threading.SendOrPostCallback onSetBusinessDetialDataAfterSaveCompletedDelegate;

    private BeginOperationDelegate onBeginUpdateStatusDelegate;

    private EndOperationDelegate onEndUpdateStatusDelegate;

    private System.Threading.SendOrPostCallback onUpdateStatusCompletedDelegate;

    private BeginOperationDelegate onBeginSetApproveProxyDataDelegate;

    private EndOperationDelegate onEndSetApproveProxyDataDelegate;

    private System.Threading.SendOrPostCallback onSetApproveProxyDataCompletedDelegate;

    private BeginOperationDelegate onBeginOpenDelegate;

    private EndOperationDelegate onEndOpenDelegate;

    private System.Threading.SendOrPostCallback onOpenCompletedDelegate;

    private BeginOperationDelegate onBeginCloseDelegate;

    private EndOperationDelegate onEndCloseDelegate;

    private System.Threading.SendOrPostCallback onCloseCompletedDelegate;
    
    public EMStartApproveProxyConfigServiceClient() {
    }
    
    public EMStartApproveProxyConfigServiceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public EMStartApproveProxyConfigServiceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public EMStartApproveProxyConfigServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public EMStartApproveProxyConfigServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
    
    public event System.EventHandler<GetBeginApproveConfigDataCompletedEventArgs> GetBeginApproveConfigDataCompleted;
    
    public event System.EventHandler<DeleteBeginApproveConfigDataCompletedEventArgs> DeleteBeginApproveConfigDataCompleted;
    
    public event System.EventHandler<GetRemindConfigBySourceIdAndFuncIdCompletedEventArgs> GetRemindConfigBySourceIdAndFuncIdCompleted;
    
    public event System.EventHandler<GetRemindConfigByIDCompletedEventArgs> GetRemindConfigByIDCompleted;
    
    public event System.EventHandler<SetRemindConfigCompletedEventArgs> SetRemindConfigCompleted;
    
    public event System.EventHandler<GetRemindConfigByFuncIDAndPriIDCompletedEventArgs> GetRemindConfigByFuncIDAndPriIDCompleted;
    
    public event System.EventHandler<SetModuleDataCompletedEventArgs> SetModuleDataCompleted;
    
    public event System.EventHandler<TALRONEXGetDataCompletedEventArgs> TALRONEXGetDataCompleted;

    public event System.EventHandler<TALRONEXSetDataCompletedEventArgs> TALRONEXSetDataCompleted;
    
    public event System.EventHandler<TALRONEXDeleteDataCompletedEventArgs> TALRONEXDeleteDataCompleted;
    
    public event System.EventHandler<TALRONEXActivateCompletedEventArgs> TALRONEXActivateCompleted;
    
    public event System.EventHandler<GetViewDateFieldCompletedEventArgs> GetViewDateFieldCompleted;
    
    public event System.EventHandler<GetSysModuleListByIdCompletedEventArgs> GetSysModuleListByIdCompleted;
    
    public event System.EventHandler<GetDateTimeFieldListByFuncIdCompletedEventArgs> GetDateTimeFieldListByFuncIdCompleted;
    
    public event System.EventHandler<GetSysModuleListCompletedEventArgs> GetSysModuleListCompleted;
    
    public event System.EventHandler<GetPostCompletedEventArgs> GetPostCompleted;
    
    public event System.EventHandler<GetDepartmentCompletedEventArgs> GetDepartmentCompleted;
    
    public event System.EventHandler<GetAllUserPopeDomCompletedEventArgs> GetAllUserPopeDomCompleted;
    
    public event System.EventHandler<GetDataTableFieldDataCompletedEventArgs> GetDataTableFieldDataCompleted;
    
    public event System.EventHandler<GetBusinessDetialDataCompletedEventArgs> GetBusinessDetialDataCompleted;
    
    public event System.EventHandler<GetBusinessDetialDatabyFlowIDCompletedEventArgs> GetBusinessDetialDatabyFlowIDCompleted;
    
    public event System.EventHandler<GetBusinessDataCompletedEventArgs> GetBusinessDataCompleted;
    
    public event System.EventHandler<GetBusinessDataByIdCompletedEventArgs> GetBusinessDataByIdCompleted;
    
    public event System.EventHandler<SetBusinessDetialDataCompletedEventArgs> SetBusinessDetialDataCompleted;
    
    public event System.EventHandler<SetBusinessDataCompletedEventArgs> SetBusinessDataCompleted;
    
    public event System.EventHandler<DeleteBusinessDataCompletedEventArgs> DeleteBusinessDataCompleted;
    
    public event System.EventHandler<DeleteBusinessDetialDataCompletedEventArgs> DeleteBusinessDetialDataCompleted;
    
    public event System.EventHandler<SetBusinessDetialDataAfterSaveCompletedEventArgs> SetBusinessDetialDataAfterSaveCompleted;
    
    public event System.EventHandler<UpdateStatusCompletedEventArgs> UpdateStatusCompleted;
    
    public event System.EventHandler<SetApproveProxyDataCompletedEventArgs> SetApproveProxyDataCompleted;

    public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> OpenCompleted;
    
    public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> CloseCompleted;
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetBeginApproveConfigData(string StrWhere, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetBeginApproveConfigData(StrWhere, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetBeginApproveConfigData(System.IAsyncResult result) {
        return base.Channel.EndGetBeginApproveConfigData(result);
    }
    
    private System.IAsyncResult OnBeginGetBeginApproveConfigData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string StrWhere = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetBeginApproveConfigData(StrWhere, callback, asyncState);
    }
    
    private object[] OnEndGetBeginApproveConfigData(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetBeginApproveConfigData(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetBeginApproveConfigDataCompleted(object state) {
        if ((this.GetBeginApproveConfigDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetBeginApproveConfigDataCompleted(this, new GetBeginApproveConfigDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetBeginApproveConfigDataAsync(string StrWhere) {
        this.GetBeginApproveConfigDataAsync(StrWhere, null);
    }
    
    public void GetBeginApproveConfigDataAsync(string StrWhere, object userState) {
        if ((this.onBeginGetBeginApproveConfigDataDelegate == null)) {
            this.onBeginGetBeginApproveConfigDataDelegate = new BeginOperationDelegate(this.OnBeginGetBeginApproveConfigData);
        }
        if ((this.onEndGetBeginApproveConfigDataDelegate == null)) {
            this.onEndGetBeginApproveConfigDataDelegate = new EndOperationDelegate(this.OnEndGetBeginApproveConfigData);
        }
        if ((this.onGetBeginApproveConfigDataCompletedDelegate == null)) {
            this.onGetBeginApproveConfigDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBeginApproveConfigDataCompleted);
        }
        base.InvokeAsync(this.onBeginGetBeginApproveConfigDataDelegate, new object[] {
                    StrWhere}, this.onEndGetBeginApproveConfigDataDelegate, this.onGetBeginApproveConfigDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginDeleteBeginApproveConfigData(string strxml, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginDeleteBeginApproveConfigData(strxml, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndDeleteBeginApproveConfigData(System.IAsyncResult result) {
        return base.Channel.EndDeleteBeginApproveConfigData(result);
    }
    
    private System.IAsyncResult OnBeginDeleteBeginApproveConfigData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string strxml = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginDeleteBeginApproveConfigData(strxml, callback, asyncState);
    }
    
    private object[] OnEndDeleteBeginApproveConfigData(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndDeleteBeginApproveConfigData(result);
        return new object[] {
                retVal};
    }
    
    private void OnDeleteBeginApproveConfigDataCompleted(object state) {
        if ((this.DeleteBeginApproveConfigDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.DeleteBeginApproveConfigDataCompleted(this, new DeleteBeginApproveConfigDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void DeleteBeginApproveConfigDataAsync(string strxml) {
        this.DeleteBeginApproveConfigDataAsync(strxml, null);
    }
    
    public void DeleteBeginApproveConfigDataAsync(string strxml, object userState) {
        if ((this.onBeginDeleteBeginApproveConfigDataDelegate == null)) {
            this.onBeginDeleteBeginApproveConfigDataDelegate = new BeginOperationDelegate(this.OnBeginDeleteBeginApproveConfigData);
        }
        if ((this.onEndDeleteBeginApproveConfigDataDelegate == null)) {
            this.onEndDeleteBeginApproveConfigDataDelegate = new EndOperationDelegate(this.OnEndDeleteBeginApproveConfigData);
        }
        if ((this.onDeleteBeginApproveConfigDataCompletedDelegate == null)) {
            this.onDeleteBeginApproveConfigDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteBeginApproveConfigDataCompleted);
        }
        base.InvokeAsync(this.onBeginDeleteBeginApproveConfigDataDelegate, new object[] {
                    strxml}, this.onEndDeleteBeginApproveConfigDataDelegate, this.onDeleteBeginApproveConfigDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetRemindConfigBySourceIdAndFuncId(string SourceID, string FuncationID, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetRemindConfigBySourceIdAndFuncId(SourceID, FuncationID, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetRemindConfigBySourceIdAndFuncId(System.IAsyncResult result) {
        return base.Channel.EndGetRemindConfigBySourceIdAndFuncId(result);
    }

    private System.IAsyncResult OnBeginGetRemindConfigBySourceIdAndFuncId(object[] inValues, System.AsyncCallback callback, object asyncState)
    {
        string SourceID = ((string)(inValues[0]));
        string FuncationID = ((string)(inValues[1]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetRemindConfigBySourceIdAndFuncId(SourceID, FuncationID, callback, asyncState);
    }

    private object[] OnEndGetRemindConfigBySourceIdAndFuncId(System.IAsyncResult result)
    {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetRemindConfigBySourceIdAndFuncId(result);
        return new object[] {
                retVal};
    }

    private void OnGetRemindConfigBySourceIdAndFuncIdCompleted(object state)
    {
        if ((this.GetRemindConfigBySourceIdAndFuncIdCompleted != null))
        {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetRemindConfigBySourceIdAndFuncIdCompleted(this, new GetRemindConfigBySourceIdAndFuncIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    public void GetRemindConfigBySourceIdAndFuncIdAsync(string SourceID, string FuncationID)
    {
        this.GetRemindConfigBySourceIdAndFuncIdAsync(SourceID, FuncationID, null);
    }

    public void GetRemindConfigBySourceIdAndFuncIdAsync(string SourceID, string FuncationID, object userState)
    {
        if ((this.onBeginGetRemindConfigBySourceIdAndFuncIdDelegate == null))
        {
            this.onBeginGetRemindConfigBySourceIdAndFuncIdDelegate = new BeginOperationDelegate(this.OnBeginGetRemindConfigBySourceIdAndFuncId);
        }
        if ((this.onEndGetRemindConfigBySourceIdAndFuncIdDelegate == null))
        {
            this.onEndGetRemindConfigBySourceIdAndFuncIdDelegate = new EndOperationDelegate(this.OnEndGetRemindConfigBySourceIdAndFuncId);
        }
        if ((this.onGetRemindConfigBySourceIdAndFuncIdCompletedDelegate == null))
        {
            this.onGetRemindConfigBySourceIdAndFuncIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemindConfigBySourceIdAndFuncIdCompleted);
        }
        base.InvokeAsync(this.onBeginGetRemindConfigBySourceIdAndFuncIdDelegate, new object[] {
                    SourceID,
                    FuncationID}, this.onEndGetRemindConfigBySourceIdAndFuncIdDelegate, this.onGetRemindConfigBySourceIdAndFuncIdCompletedDelegate, userState);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetRemindConfigByID(string Guid, System.AsyncCallback callback, object asyncState)
    {
        return base.Channel.BeginGetRemindConfigByID(Guid, callback, asyncState);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetRemindConfigByID(System.IAsyncResult result)
    {
        return base.Channel.EndGetRemindConfigByID(result);
    }

    private System.IAsyncResult OnBeginGetRemindConfigByID(object[] inValues, System.AsyncCallback callback, object asyncState)
    {
        string Guid = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetRemindConfigByID(Guid, callback, asyncState);
    }

    private object[] OnEndGetRemindConfigByID(System.IAsyncResult result)
    {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetRemindConfigByID(result);
        return new object[] {
                retVal};
    }

    private void OnGetRemindConfigByIDCompleted(object state)
    {
        if ((this.GetRemindConfigByIDCompleted != null))
        {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetRemindConfigByIDCompleted(this, new GetRemindConfigByIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    public void GetRemindConfigByIDAsync(string Guid)
    {
        this.GetRemindConfigByIDAsync(Guid, null);
    }

    public void GetRemindConfigByIDAsync(string Guid, object userState)
    {
        if ((this.onBeginGetRemindConfigByIDDelegate == null))
        {
            this.onBeginGetRemindConfigByIDDelegate = new BeginOperationDelegate(this.OnBeginGetRemindConfigByID);
        }
        if ((this.onEndGetRemindConfigByIDDelegate == null))
        {
            this.onEndGetRemindConfigByIDDelegate = new EndOperationDelegate(this.OnEndGetRemindConfigByID);
        }
        if ((this.onGetRemindConfigByIDCompletedDelegate == null))
        {
            this.onGetRemindConfigByIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemindConfigByIDCompleted);
        }
        base.InvokeAsync(this.onBeginGetRemindConfigByIDDelegate, new object[] {
                    Guid}, this.onEndGetRemindConfigByIDDelegate, this.onGetRemindConfigByIDCompletedDelegate, userState);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginSetRemindConfig(string strxml, System.AsyncCallback callback, object asyncState)
    {
        return base.Channel.BeginSetRemindConfig(strxml, callback, asyncState);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndSetRemindConfig(System.IAsyncResult result)
    {
        return base.Channel.EndSetRemindConfig(result);
    }

    private System.IAsyncResult OnBeginSetRemindConfig(object[] inValues, System.AsyncCallback callback, object asyncState)
    {
        string strxml = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginSetRemindConfig(strxml, callback, asyncState);
    }

    private object[] OnEndSetRemindConfig(System.IAsyncResult result)
    {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndSetRemindConfig(result);
        return new object[] {
                retVal};
    }

    private void OnSetRemindConfigCompleted(object state)
    {
        if ((this.SetRemindConfigCompleted != null))
        {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.SetRemindConfigCompleted(this, new SetRemindConfigCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    public void SetRemindConfigAsync(string strxml)
    {
        this.SetRemindConfigAsync(strxml, null);
    }

    public void SetRemindConfigAsync(string strxml, object userState)
    {
        if ((this.onBeginSetRemindConfigDelegate == null))
        {
            this.onBeginSetRemindConfigDelegate = new BeginOperationDelegate(this.OnBeginSetRemindConfig);
        }
        if ((this.onEndSetRemindConfigDelegate == null))
        {
            this.onEndSetRemindConfigDelegate = new EndOperationDelegate(this.OnEndSetRemindConfig);
        }
        if ((this.onSetRemindConfigCompletedDelegate == null))
        {
            this.onSetRemindConfigCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetRemindConfigCompleted);
        }
        base.InvokeAsync(this.onBeginSetRemindConfigDelegate, new object[] {
                    strxml}, this.onEndSetRemindConfigDelegate, this.onSetRemindConfigCompletedDelegate, userState);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetRemindConfigByFuncIDAndPriID(string pricid, int functioid, System.AsyncCallback callback, object asyncState)
    {
        return base.Channel.BeginGetRemindConfigByFuncIDAndPriID(pricid, functioid, callback, asyncState);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetRemindConfigByFuncIDAndPriID(System.IAsyncResult result)
    {
        return base.Channel.EndGetRemindConfigByFuncIDAndPriID(result);
    }

    private System.IAsyncResult OnBeginGetRemindConfigByFuncIDAndPriID(object[] inValues, System.AsyncCallback callback, object asyncState)
    {
        string pricid = ((string)(inValues[0]));
        int functioid = ((int)(inValues[1]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetRemindConfigByFuncIDAndPriID(pricid, functioid, callback, asyncState);
    }

    private object[] OnEndGetRemindConfigByFuncIDAndPriID(System.IAsyncResult result)
    {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetRemindConfigByFuncIDAndPriID(result);
        return new object[] {
                retVal};
    }

    private void OnGetRemindConfigByFuncIDAndPriIDCompleted(object state)
    {
        if ((this.GetRemindConfigByFuncIDAndPriIDCompleted != null))
        {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetRemindConfigByFuncIDAndPriIDCompleted(this, new GetRemindConfigByFuncIDAndPriIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    public void GetRemindConfigByFuncIDAndPriIDAsync(string pricid, int functioid)
    {
        this.GetRemindConfigByFuncIDAndPriIDAsync(pricid, functioid, null);
    }

    public void GetRemindConfigByFuncIDAndPriIDAsync(string pricid, int functioid, object userState)
    {
        if ((this.onBeginGetRemindConfigByFuncIDAndPriIDDelegate == null))
        {
            this.onBeginGetRemindConfigByFuncIDAndPriIDDelegate = new BeginOperationDelegate(this.OnBeginGetRemindConfigByFuncIDAndPriID);
        }
        if ((this.onEndGetRemindConfigByFuncIDAndPriIDDelegate == null))
        {
            this.onEndGetRemindConfigByFuncIDAndPriIDDelegate = new EndOperationDelegate(this.OnEndGetRemindConfigByFuncIDAndPriID);
        }
        if ((this.onGetRemindConfigByFuncIDAndPriIDCompletedDelegate == null))
        {
            this.onGetRemindConfigByFuncIDAndPriIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetRemindConfigByFuncIDAndPriIDCompleted);
        }
        base.InvokeAsync(this.onBeginGetRemindConfigByFuncIDAndPriIDDelegate, new object[] {
                    pricid,
                    functioid}, this.onEndGetRemindConfigByFuncIDAndPriIDDelegate, this.onGetRemindConfigByFuncIDAndPriIDCompletedDelegate, userState);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginSetModuleData(string strxml, System.AsyncCallback callback, object asyncState)
    {
        return base.Channel.BeginSetModuleData(strxml, callback, asyncState);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndSetModuleData(System.IAsyncResult result)
    {
        return base.Channel.EndSetModuleData(result);
    }

    private System.IAsyncResult OnBeginSetModuleData(object[] inValues, System.AsyncCallback callback, object asyncState)
    {
        string strxml = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginSetModuleData(strxml, callback, asyncState);
    }

    private object[] OnEndSetModuleData(System.IAsyncResult result)
    {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndSetModuleData(result);
        return new object[] {
                retVal};
    }

    private void OnSetModuleDataCompleted(object state)
    {
        if ((this.SetModuleDataCompleted != null))
        {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.SetModuleDataCompleted(this, new SetModuleDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }

    public void SetModuleDataAsync(string strxml)
    {
        this.SetModuleDataAsync(strxml, null);
    }

    public void SetModuleDataAsync(string strxml, object userState)
    {
        if ((this.onBeginSetModuleDataDelegate == null))
        {
            this.onBeginSetModuleDataDelegate = new BeginOperationDelegate(this.OnBeginSetModuleData);
        }
        if ((this.onEndSetModuleDataDelegate == null))
        {
            this.onEndSetModuleDataDelegate = new EndOperationDelegate(this.OnEndSetModuleData);
        }
        if ((this.onSetModuleDataCompletedDelegate == null))
        {
            this.onSetModuleDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetModuleDataCompleted);
        }
        base.InvokeAsync(this.onBeginSetModuleDataDelegate, new object[] {
                    strxml}, this.onEndSetModuleDataDelegate, this.onSetModuleDataCompletedDelegate, userState);
    }

    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginTALRONEXGetData(string FuncationID, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginTALRONEXGetData(FuncationID, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndTALRONEXGetData(System.IAsyncResult result) {
        return base.Channel.EndTALRONEXGetData(result);
    }
    
    private System.IAsyncResult OnBeginTALRONEXGetData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string FuncationID = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginTALRONEXGetData(FuncationID, callback, asyncState);
    }
    
    private object[] OnEndTALRONEXGetData(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndTALRONEXGetData(result);
        return new object[] {
                retVal};
    }
    
    private void OnTALRONEXGetDataCompleted(object state) {
        if ((this.TALRONEXGetDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.TALRONEXGetDataCompleted(this, new TALRONEXGetDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void TALRONEXGetDataAsync(string FuncationID) {
        this.TALRONEXGetDataAsync(FuncationID, null);
    }
    
    public void TALRONEXGetDataAsync(string FuncationID, object userState) {
        if ((this.onBeginTALRONEXGetDataDelegate == null)) {
            this.onBeginTALRONEXGetDataDelegate = new BeginOperationDelegate(this.OnBeginTALRONEXGetData);
        }
        if ((this.onEndTALRONEXGetDataDelegate == null)) {
            this.onEndTALRONEXGetDataDelegate = new EndOperationDelegate(this.OnEndTALRONEXGetData);
        }
        if ((this.onTALRONEXGetDataCompletedDelegate == null)) {
            this.onTALRONEXGetDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTALRONEXGetDataCompleted);
        }
        base.InvokeAsync(this.onBeginTALRONEXGetDataDelegate, new object[] {
                    FuncationID}, this.onEndTALRONEXGetDataDelegate, this.onTALRONEXGetDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginTALRONEXSetData(string strxml, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginTALRONEXSetData(strxml, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndTALRONEXSetData(System.IAsyncResult result) {
        return base.Channel.EndTALRONEXSetData(result);
    }
    
    private System.IAsyncResult OnBeginTALRONEXSetData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string strxml = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginTALRONEXSetData(strxml, callback, asyncState);
    }
    
    private object[] OnEndTALRONEXSetData(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndTALRONEXSetData(result);
        return new object[] {
                retVal};
    }
    
    private void OnTALRONEXSetDataCompleted(object state) {
        if ((this.TALRONEXSetDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.TALRONEXSetDataCompleted(this, new TALRONEXSetDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void TALRONEXSetDataAsync(string strxml) {
        this.TALRONEXSetDataAsync(strxml, null);
    }
    
    public void TALRONEXSetDataAsync(string strxml, object userState) {
        if ((this.onBeginTALRONEXSetDataDelegate == null)) {
            this.onBeginTALRONEXSetDataDelegate = new BeginOperationDelegate(this.OnBeginTALRONEXSetData);
        }
        if ((this.onEndTALRONEXSetDataDelegate == null)) {
            this.onEndTALRONEXSetDataDelegate = new EndOperationDelegate(this.OnEndTALRONEXSetData);
        }
        if ((this.onTALRONEXSetDataCompletedDelegate == null)) {
            this.onTALRONEXSetDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTALRONEXSetDataCompleted);
        }
        base.InvokeAsync(this.onBeginTALRONEXSetDataDelegate, new object[] {
                    strxml}, this.onEndTALRONEXSetDataDelegate, this.onTALRONEXSetDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginTALRONEXDeleteData(string strxml, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginTALRONEXDeleteData(strxml, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndTALRONEXDeleteData(System.IAsyncResult result) {
        return base.Channel.EndTALRONEXDeleteData(result);
    }
    
    private System.IAsyncResult OnBeginTALRONEXDeleteData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string strxml = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginTALRONEXDeleteData(strxml, callback, asyncState);
    }
    
    private object[] OnEndTALRONEXDeleteData(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndTALRONEXDeleteData(result);
        return new object[] {
                retVal};
    }
    
    private void OnTALRONEXDeleteDataCompleted(object state) {
        if ((this.TALRONEXDeleteDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.TALRONEXDeleteDataCompleted(this, new TALRONEXDeleteDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void TALRONEXDeleteDataAsync(string strxml) {
        this.TALRONEXDeleteDataAsync(strxml, null);
    }
    
    public void TALRONEXDeleteDataAsync(string strxml, object userState) {
        if ((this.onBeginTALRONEXDeleteDataDelegate == null)) {
            this.onBeginTALRONEXDeleteDataDelegate = new BeginOperationDelegate(this.OnBeginTALRONEXDeleteData);
        }
        if ((this.onEndTALRONEXDeleteDataDelegate == null)) {
            this.onEndTALRONEXDeleteDataDelegate = new EndOperationDelegate(this.OnEndTALRONEXDeleteData);
        }
        if ((this.onTALRONEXDeleteDataCompletedDelegate == null)) {
            this.onTALRONEXDeleteDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTALRONEXDeleteDataCompleted);
        }
        base.InvokeAsync(this.onBeginTALRONEXDeleteDataDelegate, new object[] {
                    strxml}, this.onEndTALRONEXDeleteDataDelegate, this.onTALRONEXDeleteDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginTALRONEXActivate(string xml, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginTALRONEXActivate(xml, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndTALRONEXActivate(System.IAsyncResult result) {
        return base.Channel.EndTALRONEXActivate(result);
    }
    
    private System.IAsyncResult OnBeginTALRONEXActivate(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string xml = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginTALRONEXActivate(xml, callback, asyncState);
    }
    
    private object[] OnEndTALRONEXActivate(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndTALRONEXActivate(result);
        return new object[] {
                retVal};
    }
    
    private void OnTALRONEXActivateCompleted(object state) {
        if ((this.TALRONEXActivateCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.TALRONEXActivateCompleted(this, new TALRONEXActivateCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void TALRONEXActivateAsync(string xml) {
        this.TALRONEXActivateAsync(xml, null);
    }
    
    public void TALRONEXActivateAsync(string xml, object userState) {
        if ((this.onBeginTALRONEXActivateDelegate == null)) {
            this.onBeginTALRONEXActivateDelegate = new BeginOperationDelegate(this.OnBeginTALRONEXActivate);
        }
        if ((this.onEndTALRONEXActivateDelegate == null)) {
            this.onEndTALRONEXActivateDelegate = new EndOperationDelegate(this.OnEndTALRONEXActivate);
        }
        if ((this.onTALRONEXActivateCompletedDelegate == null)) {
            this.onTALRONEXActivateCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnTALRONEXActivateCompleted);
        }
        base.InvokeAsync(this.onBeginTALRONEXActivateDelegate, new object[] {
                    xml}, this.onEndTALRONEXActivateDelegate, this.onTALRONEXActivateCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetViewDateField(string viewname, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetViewDateField(viewname, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetViewDateField(System.IAsyncResult result) {
        return base.Channel.EndGetViewDateField(result);
    }
    
    private System.IAsyncResult OnBeginGetViewDateField(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string viewname = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetViewDateField(viewname, callback, asyncState);
    }
    
    private object[] OnEndGetViewDateField(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetViewDateField(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetViewDateFieldCompleted(object state) {
        if ((this.GetViewDateFieldCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetViewDateFieldCompleted(this, new GetViewDateFieldCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetViewDateFieldAsync(string viewname) {
        this.GetViewDateFieldAsync(viewname, null);
    }
    
    public void GetViewDateFieldAsync(string viewname, object userState) {
        if ((this.onBeginGetViewDateFieldDelegate == null)) {
            this.onBeginGetViewDateFieldDelegate = new BeginOperationDelegate(this.OnBeginGetViewDateField);
        }
        if ((this.onEndGetViewDateFieldDelegate == null)) {
            this.onEndGetViewDateFieldDelegate = new EndOperationDelegate(this.OnEndGetViewDateField);
        }
        if ((this.onGetViewDateFieldCompletedDelegate == null)) {
            this.onGetViewDateFieldCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetViewDateFieldCompleted);
        }
        base.InvokeAsync(this.onBeginGetViewDateFieldDelegate, new object[] {
                    viewname}, this.onEndGetViewDateFieldDelegate, this.onGetViewDateFieldCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetSysModuleListById(int funcid, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetSysModuleListById(funcid, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetSysModuleListById(System.IAsyncResult result) {
        return base.Channel.EndGetSysModuleListById(result);
    }
    
    private System.IAsyncResult OnBeginGetSysModuleListById(object[] inValues, System.AsyncCallback callback, object asyncState) {
        int funcid = ((int)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetSysModuleListById(funcid, callback, asyncState);
    }
    
    private object[] OnEndGetSysModuleListById(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetSysModuleListById(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetSysModuleListByIdCompleted(object state) {
        if ((this.GetSysModuleListByIdCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetSysModuleListByIdCompleted(this, new GetSysModuleListByIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetSysModuleListByIdAsync(int funcid) {
        this.GetSysModuleListByIdAsync(funcid, null);
    }
    
    public void GetSysModuleListByIdAsync(int funcid, object userState) {
        if ((this.onBeginGetSysModuleListByIdDelegate == null)) {
            this.onBeginGetSysModuleListByIdDelegate = new BeginOperationDelegate(this.OnBeginGetSysModuleListById);
        }
        if ((this.onEndGetSysModuleListByIdDelegate == null)) {
            this.onEndGetSysModuleListByIdDelegate = new EndOperationDelegate(this.OnEndGetSysModuleListById);
        }
        if ((this.onGetSysModuleListByIdCompletedDelegate == null)) {
            this.onGetSysModuleListByIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSysModuleListByIdCompleted);
        }
        base.InvokeAsync(this.onBeginGetSysModuleListByIdDelegate, new object[] {
                    funcid}, this.onEndGetSysModuleListByIdDelegate, this.onGetSysModuleListByIdCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetDateTimeFieldListByFuncId(int funcId, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetDateTimeFieldListByFuncId(funcId, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetDateTimeFieldListByFuncId(System.IAsyncResult result) {
        return base.Channel.EndGetDateTimeFieldListByFuncId(result);
    }
    
    private System.IAsyncResult OnBeginGetDateTimeFieldListByFuncId(object[] inValues, System.AsyncCallback callback, object asyncState) {
        int funcId = ((int)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetDateTimeFieldListByFuncId(funcId, callback, asyncState);
    }
    
    private object[] OnEndGetDateTimeFieldListByFuncId(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetDateTimeFieldListByFuncId(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetDateTimeFieldListByFuncIdCompleted(object state) {
        if ((this.GetDateTimeFieldListByFuncIdCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetDateTimeFieldListByFuncIdCompleted(this, new GetDateTimeFieldListByFuncIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetDateTimeFieldListByFuncIdAsync(int funcId) {
        this.GetDateTimeFieldListByFuncIdAsync(funcId, null);
    }
    
    public void GetDateTimeFieldListByFuncIdAsync(int funcId, object userState) {
        if ((this.onBeginGetDateTimeFieldListByFuncIdDelegate == null)) {
            this.onBeginGetDateTimeFieldListByFuncIdDelegate = new BeginOperationDelegate(this.OnBeginGetDateTimeFieldListByFuncId);
        }
        if ((this.onEndGetDateTimeFieldListByFuncIdDelegate == null)) {
            this.onEndGetDateTimeFieldListByFuncIdDelegate = new EndOperationDelegate(this.OnEndGetDateTimeFieldListByFuncId);
        }
        if ((this.onGetDateTimeFieldListByFuncIdCompletedDelegate == null)) {
            this.onGetDateTimeFieldListByFuncIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDateTimeFieldListByFuncIdCompleted);
        }
        base.InvokeAsync(this.onBeginGetDateTimeFieldListByFuncIdDelegate, new object[] {
                    funcId}, this.onEndGetDateTimeFieldListByFuncIdDelegate, this.onGetDateTimeFieldListByFuncIdCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetSysModuleList(System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetSysModuleList(callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetSysModuleList(System.IAsyncResult result) {
        return base.Channel.EndGetSysModuleList(result);
    }
    
    private System.IAsyncResult OnBeginGetSysModuleList(object[] inValues, System.AsyncCallback callback, object asyncState) {
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetSysModuleList(callback, asyncState);
    }
    
    private object[] OnEndGetSysModuleList(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetSysModuleList(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetSysModuleListCompleted(object state) {
        if ((this.GetSysModuleListCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetSysModuleListCompleted(this, new GetSysModuleListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetSysModuleListAsync() {
        this.GetSysModuleListAsync(null);
    }
    
    public void GetSysModuleListAsync(object userState) {
        if ((this.onBeginGetSysModuleListDelegate == null)) {
            this.onBeginGetSysModuleListDelegate = new BeginOperationDelegate(this.OnBeginGetSysModuleList);
        }
        if ((this.onEndGetSysModuleListDelegate == null)) {
            this.onEndGetSysModuleListDelegate = new EndOperationDelegate(this.OnEndGetSysModuleList);
        }
        if ((this.onGetSysModuleListCompletedDelegate == null)) {
            this.onGetSysModuleListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetSysModuleListCompleted);
        }
        base.InvokeAsync(this.onBeginGetSysModuleListDelegate, null, this.onEndGetSysModuleListDelegate, this.onGetSysModuleListCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetPost(string PostID, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetPost(PostID, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetPost(System.IAsyncResult result) {
        return base.Channel.EndGetPost(result);
    }
    
    private System.IAsyncResult OnBeginGetPost(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string PostID = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetPost(PostID, callback, asyncState);
    }
    
    private object[] OnEndGetPost(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetPost(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetPostCompleted(object state) {
        if ((this.GetPostCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetPostCompleted(this, new GetPostCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetPostAsync(string PostID) {
        this.GetPostAsync(PostID, null);
    }
    
    public void GetPostAsync(string PostID, object userState) {
        if ((this.onBeginGetPostDelegate == null)) {
            this.onBeginGetPostDelegate = new BeginOperationDelegate(this.OnBeginGetPost);
        }
        if ((this.onEndGetPostDelegate == null)) {
            this.onEndGetPostDelegate = new EndOperationDelegate(this.OnEndGetPost);
        }
        if ((this.onGetPostCompletedDelegate == null)) {
            this.onGetPostCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPostCompleted);
        }
        base.InvokeAsync(this.onBeginGetPostDelegate, new object[] {
                    PostID}, this.onEndGetPostDelegate, this.onGetPostCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetDepartment(string DepartmentID, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetDepartment(DepartmentID, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetDepartment(System.IAsyncResult result) {
        return base.Channel.EndGetDepartment(result);
    }
    
    private System.IAsyncResult OnBeginGetDepartment(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string DepartmentID = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetDepartment(DepartmentID, callback, asyncState);
    }
    
    private object[] OnEndGetDepartment(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetDepartment(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetDepartmentCompleted(object state) {
        if ((this.GetDepartmentCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetDepartmentCompleted(this, new GetDepartmentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetDepartmentAsync(string DepartmentID) {
        this.GetDepartmentAsync(DepartmentID, null);
    }
    
    public void GetDepartmentAsync(string DepartmentID, object userState) {
        if ((this.onBeginGetDepartmentDelegate == null)) {
            this.onBeginGetDepartmentDelegate = new BeginOperationDelegate(this.OnBeginGetDepartment);
        }
        if ((this.onEndGetDepartmentDelegate == null)) {
            this.onEndGetDepartmentDelegate = new EndOperationDelegate(this.OnEndGetDepartment);
        }
        if ((this.onGetDepartmentCompletedDelegate == null)) {
            this.onGetDepartmentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDepartmentCompleted);
        }
        base.InvokeAsync(this.onBeginGetDepartmentDelegate, new object[] {
                    DepartmentID}, this.onEndGetDepartmentDelegate, this.onGetDepartmentCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetAllUserPopeDom(string strWhere, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetAllUserPopeDom(strWhere, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetAllUserPopeDom(System.IAsyncResult result) {
        return base.Channel.EndGetAllUserPopeDom(result);
    }
    
    private System.IAsyncResult OnBeginGetAllUserPopeDom(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string strWhere = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetAllUserPopeDom(strWhere, callback, asyncState);
    }
    
    private object[] OnEndGetAllUserPopeDom(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetAllUserPopeDom(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetAllUserPopeDomCompleted(object state) {
        if ((this.GetAllUserPopeDomCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetAllUserPopeDomCompleted(this, new GetAllUserPopeDomCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetAllUserPopeDomAsync(string strWhere) {
        this.GetAllUserPopeDomAsync(strWhere, null);
    }
    
    public void GetAllUserPopeDomAsync(string strWhere, object userState) {
        if ((this.onBeginGetAllUserPopeDomDelegate == null)) {
            this.onBeginGetAllUserPopeDomDelegate = new BeginOperationDelegate(this.OnBeginGetAllUserPopeDom);
        }
        if ((this.onEndGetAllUserPopeDomDelegate == null)) {
            this.onEndGetAllUserPopeDomDelegate = new EndOperationDelegate(this.OnEndGetAllUserPopeDom);
        }
        if ((this.onGetAllUserPopeDomCompletedDelegate == null)) {
            this.onGetAllUserPopeDomCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAllUserPopeDomCompleted);
        }
        base.InvokeAsync(this.onBeginGetAllUserPopeDomDelegate, new object[] {
                    strWhere}, this.onEndGetAllUserPopeDomDelegate, this.onGetAllUserPopeDomCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetDataTableFieldData(string FunId, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetDataTableFieldData(FunId, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetDataTableFieldData(System.IAsyncResult result) {
        return base.Channel.EndGetDataTableFieldData(result);
    }
    
    private System.IAsyncResult OnBeginGetDataTableFieldData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string FunId = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetDataTableFieldData(FunId, callback, asyncState);
    }
    
    private object[] OnEndGetDataTableFieldData(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetDataTableFieldData(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetDataTableFieldDataCompleted(object state) {
        if ((this.GetDataTableFieldDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetDataTableFieldDataCompleted(this, new GetDataTableFieldDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetDataTableFieldDataAsync(string FunId) {
        this.GetDataTableFieldDataAsync(FunId, null);
    }
    
    public void GetDataTableFieldDataAsync(string FunId, object userState) {
        if ((this.onBeginGetDataTableFieldDataDelegate == null)) {
            this.onBeginGetDataTableFieldDataDelegate = new BeginOperationDelegate(this.OnBeginGetDataTableFieldData);
        }
        if ((this.onEndGetDataTableFieldDataDelegate == null)) {
            this.onEndGetDataTableFieldDataDelegate = new EndOperationDelegate(this.OnEndGetDataTableFieldData);
        }
        if ((this.onGetDataTableFieldDataCompletedDelegate == null)) {
            this.onGetDataTableFieldDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetDataTableFieldDataCompleted);
        }
        base.InvokeAsync(this.onBeginGetDataTableFieldDataDelegate, new object[] {
                    FunId}, this.onEndGetDataTableFieldDataDelegate, this.onGetDataTableFieldDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetBusinessDetialData(string NodeID, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetBusinessDetialData(NodeID, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetBusinessDetialData(System.IAsyncResult result) {
        return base.Channel.EndGetBusinessDetialData(result);
    }
    
    private System.IAsyncResult OnBeginGetBusinessDetialData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string NodeID = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetBusinessDetialData(NodeID, callback, asyncState);
    }
    
    private object[] OnEndGetBusinessDetialData(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetBusinessDetialData(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetBusinessDetialDataCompleted(object state) {
        if ((this.GetBusinessDetialDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetBusinessDetialDataCompleted(this, new GetBusinessDetialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetBusinessDetialDataAsync(string NodeID) {
        this.GetBusinessDetialDataAsync(NodeID, null);
    }
    
    public void GetBusinessDetialDataAsync(string NodeID, object userState) {
        if ((this.onBeginGetBusinessDetialDataDelegate == null)) {
            this.onBeginGetBusinessDetialDataDelegate = new BeginOperationDelegate(this.OnBeginGetBusinessDetialData);
        }
        if ((this.onEndGetBusinessDetialDataDelegate == null)) {
            this.onEndGetBusinessDetialDataDelegate = new EndOperationDelegate(this.OnEndGetBusinessDetialData);
        }
        if ((this.onGetBusinessDetialDataCompletedDelegate == null)) {
            this.onGetBusinessDetialDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBusinessDetialDataCompleted);
        }
        base.InvokeAsync(this.onBeginGetBusinessDetialDataDelegate, new object[] {
                    NodeID}, this.onEndGetBusinessDetialDataDelegate, this.onGetBusinessDetialDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetBusinessDetialDatabyFlowID(string FlowID, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetBusinessDetialDatabyFlowID(FlowID, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetBusinessDetialDatabyFlowID(System.IAsyncResult result) {
        return base.Channel.EndGetBusinessDetialDatabyFlowID(result);
    }
    
    private System.IAsyncResult OnBeginGetBusinessDetialDatabyFlowID(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string FlowID = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetBusinessDetialDatabyFlowID(FlowID, callback, asyncState);
    }
    
    private object[] OnEndGetBusinessDetialDatabyFlowID(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetBusinessDetialDatabyFlowID(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetBusinessDetialDatabyFlowIDCompleted(object state) {
        if ((this.GetBusinessDetialDatabyFlowIDCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetBusinessDetialDatabyFlowIDCompleted(this, new GetBusinessDetialDatabyFlowIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetBusinessDetialDatabyFlowIDAsync(string FlowID) {
        this.GetBusinessDetialDatabyFlowIDAsync(FlowID, null);
    }
    
    public void GetBusinessDetialDatabyFlowIDAsync(string FlowID, object userState) {
        if ((this.onBeginGetBusinessDetialDatabyFlowIDDelegate == null)) {
            this.onBeginGetBusinessDetialDatabyFlowIDDelegate = new BeginOperationDelegate(this.OnBeginGetBusinessDetialDatabyFlowID);
        }
        if ((this.onEndGetBusinessDetialDatabyFlowIDDelegate == null)) {
            this.onEndGetBusinessDetialDatabyFlowIDDelegate = new EndOperationDelegate(this.OnEndGetBusinessDetialDatabyFlowID);
        }
        if ((this.onGetBusinessDetialDatabyFlowIDCompletedDelegate == null)) {
            this.onGetBusinessDetialDatabyFlowIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBusinessDetialDatabyFlowIDCompleted);
        }
        base.InvokeAsync(this.onBeginGetBusinessDetialDatabyFlowIDDelegate, new object[] {
                    FlowID}, this.onEndGetBusinessDetialDatabyFlowIDDelegate, this.onGetBusinessDetialDatabyFlowIDCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetBusinessData(string FlowImageName, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetBusinessData(FlowImageName, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetBusinessData(System.IAsyncResult result) {
        return base.Channel.EndGetBusinessData(result);
    }
    
    private System.IAsyncResult OnBeginGetBusinessData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string FlowImageName = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetBusinessData(FlowImageName, callback, asyncState);
    }
    
    private object[] OnEndGetBusinessData(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetBusinessData(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetBusinessDataCompleted(object state) {
        if ((this.GetBusinessDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetBusinessDataCompleted(this, new GetBusinessDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetBusinessDataAsync(string FlowImageName) {
        this.GetBusinessDataAsync(FlowImageName, null);
    }
    
    public void GetBusinessDataAsync(string FlowImageName, object userState) {
        if ((this.onBeginGetBusinessDataDelegate == null)) {
            this.onBeginGetBusinessDataDelegate = new BeginOperationDelegate(this.OnBeginGetBusinessData);
        }
        if ((this.onEndGetBusinessDataDelegate == null)) {
            this.onEndGetBusinessDataDelegate = new EndOperationDelegate(this.OnEndGetBusinessData);
        }
        if ((this.onGetBusinessDataCompletedDelegate == null)) {
            this.onGetBusinessDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBusinessDataCompleted);
        }
        base.InvokeAsync(this.onBeginGetBusinessDataDelegate, new object[] {
                    FlowImageName}, this.onEndGetBusinessDataDelegate, this.onGetBusinessDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginGetBusinessDataById(string id, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginGetBusinessDataById(id, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    string IEMStartApproveProxyConfigService.EndGetBusinessDataById(System.IAsyncResult result) {
        return base.Channel.EndGetBusinessDataById(result);
    }
    
    private System.IAsyncResult OnBeginGetBusinessDataById(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string id = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginGetBusinessDataById(id, callback, asyncState);
    }
    
    private object[] OnEndGetBusinessDataById(System.IAsyncResult result) {
        string retVal = ((IEMStartApproveProxyConfigService)(this)).EndGetBusinessDataById(result);
        return new object[] {
                retVal};
    }
    
    private void OnGetBusinessDataByIdCompleted(object state) {
        if ((this.GetBusinessDataByIdCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.GetBusinessDataByIdCompleted(this, new GetBusinessDataByIdCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void GetBusinessDataByIdAsync(string id) {
        this.GetBusinessDataByIdAsync(id, null);
    }
    
    public void GetBusinessDataByIdAsync(string id, object userState) {
        if ((this.onBeginGetBusinessDataByIdDelegate == null)) {
            this.onBeginGetBusinessDataByIdDelegate = new BeginOperationDelegate(this.OnBeginGetBusinessDataById);
        }
        if ((this.onEndGetBusinessDataByIdDelegate == null)) {
            this.onEndGetBusinessDataByIdDelegate = new EndOperationDelegate(this.OnEndGetBusinessDataById);
        }
        if ((this.onGetBusinessDataByIdCompletedDelegate == null)) {
            this.onGetBusinessDataByIdCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBusinessDataByIdCompleted);
        }
        base.InvokeAsync(this.onBeginGetBusinessDataByIdDelegate, new object[] {
                    id}, this.onEndGetBusinessDataByIdDelegate, this.onGetBusinessDataByIdCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginSetBusinessDetialData(string strxml, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSetBusinessDetialData(strxml, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndSetBusinessDetialData(System.IAsyncResult result) {
        return base.Channel.EndSetBusinessDetialData(result);
    }
    
    private System.IAsyncResult OnBeginSetBusinessDetialData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string strxml = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginSetBusinessDetialData(strxml, callback, asyncState);
    }
    
    private object[] OnEndSetBusinessDetialData(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndSetBusinessDetialData(result);
        return new object[] {
                retVal};
    }
    
    private void OnSetBusinessDetialDataCompleted(object state) {
        if ((this.SetBusinessDetialDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.SetBusinessDetialDataCompleted(this, new SetBusinessDetialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void SetBusinessDetialDataAsync(string strxml) {
        this.SetBusinessDetialDataAsync(strxml, null);
    }
    
    public void SetBusinessDetialDataAsync(string strxml, object userState) {
        if ((this.onBeginSetBusinessDetialDataDelegate == null)) {
            this.onBeginSetBusinessDetialDataDelegate = new BeginOperationDelegate(this.OnBeginSetBusinessDetialData);
        }
        if ((this.onEndSetBusinessDetialDataDelegate == null)) {
            this.onEndSetBusinessDetialDataDelegate = new EndOperationDelegate(this.OnEndSetBusinessDetialData);
        }
        if ((this.onSetBusinessDetialDataCompletedDelegate == null)) {
            this.onSetBusinessDetialDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetBusinessDetialDataCompleted);
        }
        base.InvokeAsync(this.onBeginSetBusinessDetialDataDelegate, new object[] {
                    strxml}, this.onEndSetBusinessDetialDataDelegate, this.onSetBusinessDetialDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginSetBusinessData(string strxml, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSetBusinessData(strxml, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndSetBusinessData(System.IAsyncResult result) {
        return base.Channel.EndSetBusinessData(result);
    }
    
    private System.IAsyncResult OnBeginSetBusinessData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string strxml = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginSetBusinessData(strxml, callback, asyncState);
    }
    
    private object[] OnEndSetBusinessData(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndSetBusinessData(result);
        return new object[] {
                retVal};
    }
    
    private void OnSetBusinessDataCompleted(object state) {
        if ((this.SetBusinessDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.SetBusinessDataCompleted(this, new SetBusinessDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void SetBusinessDataAsync(string strxml) {
        this.SetBusinessDataAsync(strxml, null);
    }
    
    public void SetBusinessDataAsync(string strxml, object userState) {
        if ((this.onBeginSetBusinessDataDelegate == null)) {
            this.onBeginSetBusinessDataDelegate = new BeginOperationDelegate(this.OnBeginSetBusinessData);
        }
        if ((this.onEndSetBusinessDataDelegate == null)) {
            this.onEndSetBusinessDataDelegate = new EndOperationDelegate(this.OnEndSetBusinessData);
        }
        if ((this.onSetBusinessDataCompletedDelegate == null)) {
            this.onSetBusinessDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetBusinessDataCompleted);
        }
        base.InvokeAsync(this.onBeginSetBusinessDataDelegate, new object[] {
                    strxml}, this.onEndSetBusinessDataDelegate, this.onSetBusinessDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginDeleteBusinessData(string strxml, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginDeleteBusinessData(strxml, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndDeleteBusinessData(System.IAsyncResult result) {
        return base.Channel.EndDeleteBusinessData(result);
    }
    
    private System.IAsyncResult OnBeginDeleteBusinessData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string strxml = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginDeleteBusinessData(strxml, callback, asyncState);
    }
    
    private object[] OnEndDeleteBusinessData(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndDeleteBusinessData(result);
        return new object[] {
                retVal};
    }
    
    private void OnDeleteBusinessDataCompleted(object state) {
        if ((this.DeleteBusinessDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.DeleteBusinessDataCompleted(this, new DeleteBusinessDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void DeleteBusinessDataAsync(string strxml) {
        this.DeleteBusinessDataAsync(strxml, null);
    }
    
    public void DeleteBusinessDataAsync(string strxml, object userState) {
        if ((this.onBeginDeleteBusinessDataDelegate == null)) {
            this.onBeginDeleteBusinessDataDelegate = new BeginOperationDelegate(this.OnBeginDeleteBusinessData);
        }
        if ((this.onEndDeleteBusinessDataDelegate == null)) {
            this.onEndDeleteBusinessDataDelegate = new EndOperationDelegate(this.OnEndDeleteBusinessData);
        }
        if ((this.onDeleteBusinessDataCompletedDelegate == null)) {
            this.onDeleteBusinessDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteBusinessDataCompleted);
        }
        base.InvokeAsync(this.onBeginDeleteBusinessDataDelegate, new object[] {
                    strxml}, this.onEndDeleteBusinessDataDelegate, this.onDeleteBusinessDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginDeleteBusinessDetialData(string NodeID, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginDeleteBusinessDetialData(NodeID, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndDeleteBusinessDetialData(System.IAsyncResult result) {
        return base.Channel.EndDeleteBusinessDetialData(result);
    }
    
    private System.IAsyncResult OnBeginDeleteBusinessDetialData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string NodeID = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginDeleteBusinessDetialData(NodeID, callback, asyncState);
    }
    
    private object[] OnEndDeleteBusinessDetialData(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndDeleteBusinessDetialData(result);
        return new object[] {
                retVal};
    }
    
    private void OnDeleteBusinessDetialDataCompleted(object state) {
        if ((this.DeleteBusinessDetialDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.DeleteBusinessDetialDataCompleted(this, new DeleteBusinessDetialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void DeleteBusinessDetialDataAsync(string NodeID) {
        this.DeleteBusinessDetialDataAsync(NodeID, null);
    }
    
    public void DeleteBusinessDetialDataAsync(string NodeID, object userState) {
        if ((this.onBeginDeleteBusinessDetialDataDelegate == null)) {
            this.onBeginDeleteBusinessDetialDataDelegate = new BeginOperationDelegate(this.OnBeginDeleteBusinessDetialData);
        }
        if ((this.onEndDeleteBusinessDetialDataDelegate == null)) {
            this.onEndDeleteBusinessDetialDataDelegate = new EndOperationDelegate(this.OnEndDeleteBusinessDetialData);
        }
        if ((this.onDeleteBusinessDetialDataCompletedDelegate == null)) {
            this.onDeleteBusinessDetialDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnDeleteBusinessDetialDataCompleted);
        }
        base.InvokeAsync(this.onBeginDeleteBusinessDetialDataDelegate, new object[] {
                    NodeID}, this.onEndDeleteBusinessDetialDataDelegate, this.onDeleteBusinessDetialDataCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginSetBusinessDetialDataAfterSave(string dtNode, string xml, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSetBusinessDetialDataAfterSave(dtNode, xml, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndSetBusinessDetialDataAfterSave(System.IAsyncResult result) {
        return base.Channel.EndSetBusinessDetialDataAfterSave(result);
    }
    
    private System.IAsyncResult OnBeginSetBusinessDetialDataAfterSave(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string dtNode = ((string)(inValues[0]));
        string xml = ((string)(inValues[1]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginSetBusinessDetialDataAfterSave(dtNode, xml, callback, asyncState);
    }
    
    private object[] OnEndSetBusinessDetialDataAfterSave(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndSetBusinessDetialDataAfterSave(result);
        return new object[] {
                retVal};
    }
    
    private void OnSetBusinessDetialDataAfterSaveCompleted(object state) {
        if ((this.SetBusinessDetialDataAfterSaveCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.SetBusinessDetialDataAfterSaveCompleted(this, new SetBusinessDetialDataAfterSaveCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void SetBusinessDetialDataAfterSaveAsync(string dtNode, string xml) {
        this.SetBusinessDetialDataAfterSaveAsync(dtNode, xml, null);
    }
    
    public void SetBusinessDetialDataAfterSaveAsync(string dtNode, string xml, object userState) {
        if ((this.onBeginSetBusinessDetialDataAfterSaveDelegate == null)) {
            this.onBeginSetBusinessDetialDataAfterSaveDelegate = new BeginOperationDelegate(this.OnBeginSetBusinessDetialDataAfterSave);
        }
        if ((this.onEndSetBusinessDetialDataAfterSaveDelegate == null)) {
            this.onEndSetBusinessDetialDataAfterSaveDelegate = new EndOperationDelegate(this.OnEndSetBusinessDetialDataAfterSave);
        }
        if ((this.onSetBusinessDetialDataAfterSaveCompletedDelegate == null)) {
            this.onSetBusinessDetialDataAfterSaveCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetBusinessDetialDataAfterSaveCompleted);
        }
        base.InvokeAsync(this.onBeginSetBusinessDetialDataAfterSaveDelegate, new object[] {
                    dtNode,
                    xml}, this.onEndSetBusinessDetialDataAfterSaveDelegate, this.onSetBusinessDetialDataAfterSaveCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginUpdateStatus(string FlowID, bool bFlag, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginUpdateStatus(FlowID, bFlag, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndUpdateStatus(System.IAsyncResult result) {
        return base.Channel.EndUpdateStatus(result);
    }
    
    private System.IAsyncResult OnBeginUpdateStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string FlowID = ((string)(inValues[0]));
        bool bFlag = ((bool)(inValues[1]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginUpdateStatus(FlowID, bFlag, callback, asyncState);
    }
    
    private object[] OnEndUpdateStatus(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndUpdateStatus(result);
        return new object[] {
                retVal};
    }
    
    private void OnUpdateStatusCompleted(object state) {
        if ((this.UpdateStatusCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.UpdateStatusCompleted(this, new UpdateStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void UpdateStatusAsync(string FlowID, bool bFlag) {
        this.UpdateStatusAsync(FlowID, bFlag, null);
    }
    
    public void UpdateStatusAsync(string FlowID, bool bFlag, object userState) {
        if ((this.onBeginUpdateStatusDelegate == null)) {
            this.onBeginUpdateStatusDelegate = new BeginOperationDelegate(this.OnBeginUpdateStatus);
        }
        if ((this.onEndUpdateStatusDelegate == null)) {
            this.onEndUpdateStatusDelegate = new EndOperationDelegate(this.OnEndUpdateStatus);
        }
        if ((this.onUpdateStatusCompletedDelegate == null)) {
            this.onUpdateStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnUpdateStatusCompleted);
        }
        base.InvokeAsync(this.onBeginUpdateStatusDelegate, new object[] {
                    FlowID,
                    bFlag}, this.onEndUpdateStatusDelegate, this.onUpdateStatusCompletedDelegate, userState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    System.IAsyncResult IEMStartApproveProxyConfigService.BeginSetApproveProxyData(string strxml, System.AsyncCallback callback, object asyncState) {
        return base.Channel.BeginSetApproveProxyData(strxml, callback, asyncState);
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    int IEMStartApproveProxyConfigService.EndSetApproveProxyData(System.IAsyncResult result) {
        return base.Channel.EndSetApproveProxyData(result);
    }
    
    private System.IAsyncResult OnBeginSetApproveProxyData(object[] inValues, System.AsyncCallback callback, object asyncState) {
        string strxml = ((string)(inValues[0]));
        return ((IEMStartApproveProxyConfigService)(this)).BeginSetApproveProxyData(strxml, callback, asyncState);
    }
    
    private object[] OnEndSetApproveProxyData(System.IAsyncResult result) {
        int retVal = ((IEMStartApproveProxyConfigService)(this)).EndSetApproveProxyData(result);
        return new object[] {
                retVal};
    }
    
    private void OnSetApproveProxyDataCompleted(object state) {
        if ((this.SetApproveProxyDataCompleted != null)) {
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
            this.SetApproveProxyDataCompleted(this, new SetApproveProxyDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
        }
    }
    
    public void SetApproveProxyDataAsync(string strxml) {
        this.SetApproveProxyDataAsync(strxml, null);
    }
    
    public void SetApproveProxyDataAsync(string strxml, object userState) {
        if ((this.onBeginSetApproveProxyDataDelegate == null)) {
            this.onBeginSetApproveProxyDataDelegate = new BeginOperationDelegate(this.OnBeginSetApproveProxyData);
        }
        if ((this.onEndSetApproveProxyDataDelegate == null)) {
            this.onEndSetApproveProxyDataDelegate = new EndOperationDelegate(this.OnEndSetApproveProxyData);
        }
        if ((this.onSetApproveProxyDataCompletedDelegate == null)) {
            this.onSetApproveProxyDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSetApproveProxyDataCompleted);
        }
        base.InvokeAsync(this.onBeginSetApproveProxyDataDelegate, new object[] {
                    strxml}, this.onEndSetApproveProxyDataDelegate, this.onSetApproveProxyDataCompletedDelegate, userState);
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
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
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
            ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs e = ((ClientBase<IEMStartApproveProxyConfigService>.InvokeAsyncCompletedEventArgs)(state));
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
    
    protected override IEMStartApproveProxyConfigService CreateChannel() {
        return new EMStartApproveProxyConfigServiceClientChannel(this);
    }

    private class EMStartApproveProxyConfigServiceClientChannel : ChannelBase<IEMStartApproveProxyConfigService>, IEMStartApproveProxyConfigService
    {

        public EMStartApproveProxyConfigServiceClientChannel(System.ServiceModel.ClientBase<IEMStartApproveProxyConfigService> client) :
                base(client)
        {
        }

        public System.IAsyncResult BeginGetBeginApproveConfigData(string StrWhere, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = StrWhere;
            System.IAsyncResult _result = base.BeginInvoke("GetBeginApproveConfigData", _args, callback, asyncState);
            return _result;
        }

        public string EndGetBeginApproveConfigData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetBeginApproveConfigData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginDeleteBeginApproveConfigData(string strxml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = strxml;
            System.IAsyncResult _result = base.BeginInvoke("DeleteBeginApproveConfigData", _args, callback, asyncState);
            return _result;
        }

        public int EndDeleteBeginApproveConfigData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("DeleteBeginApproveConfigData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetRemindConfigBySourceIdAndFuncId(string SourceID, string FuncationID, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[2];
            _args[0] = SourceID;
            _args[1] = FuncationID;
            System.IAsyncResult _result = base.BeginInvoke("GetRemindConfigBySourceIdAndFuncId", _args, callback, asyncState);
            return _result;
        }

        public string EndGetRemindConfigBySourceIdAndFuncId(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetRemindConfigBySourceIdAndFuncId", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetRemindConfigByID(string Guid, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = Guid;
            System.IAsyncResult _result = base.BeginInvoke("GetRemindConfigByID", _args, callback, asyncState);
            return _result;
        }

        public string EndGetRemindConfigByID(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetRemindConfigByID", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginSetRemindConfig(string strxml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = strxml;
            System.IAsyncResult _result = base.BeginInvoke("SetRemindConfig", _args, callback, asyncState);
            return _result;
        }

        public int EndSetRemindConfig(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("SetRemindConfig", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetRemindConfigByFuncIDAndPriID(string pricid, int functioid, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[2];
            _args[0] = pricid;
            _args[1] = functioid;
            System.IAsyncResult _result = base.BeginInvoke("GetRemindConfigByFuncIDAndPriID", _args, callback, asyncState);
            return _result;
        }

        public string EndGetRemindConfigByFuncIDAndPriID(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetRemindConfigByFuncIDAndPriID", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginSetModuleData(string strxml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = strxml;
            System.IAsyncResult _result = base.BeginInvoke("SetModuleData", _args, callback, asyncState);
            return _result;
        }

        public int EndSetModuleData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("SetModuleData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginTALRONEXGetData(string FuncationID, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = FuncationID;
            System.IAsyncResult _result = base.BeginInvoke("TALRONEXGetData", _args, callback, asyncState);
            return _result;
        }

        public string EndTALRONEXGetData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("TALRONEXGetData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginTALRONEXSetData(string strxml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = strxml;
            System.IAsyncResult _result = base.BeginInvoke("TALRONEXSetData", _args, callback, asyncState);
            return _result;
        }

        public int EndTALRONEXSetData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("TALRONEXSetData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginTALRONEXDeleteData(string strxml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = strxml;
            System.IAsyncResult _result = base.BeginInvoke("TALRONEXDeleteData", _args, callback, asyncState);
            return _result;
        }

        public int EndTALRONEXDeleteData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("TALRONEXDeleteData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginTALRONEXActivate(string xml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = xml;
            System.IAsyncResult _result = base.BeginInvoke("TALRONEXActivate", _args, callback, asyncState);
            return _result;
        }

        public int EndTALRONEXActivate(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("TALRONEXActivate", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetViewDateField(string viewname, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = viewname;
            System.IAsyncResult _result = base.BeginInvoke("GetViewDateField", _args, callback, asyncState);
            return _result;
        }

        public string EndGetViewDateField(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetViewDateField", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetSysModuleListById(int funcid, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = funcid;
            System.IAsyncResult _result = base.BeginInvoke("GetSysModuleListById", _args, callback, asyncState);
            return _result;
        }

        public string EndGetSysModuleListById(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetSysModuleListById", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetDateTimeFieldListByFuncId(int funcId, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = funcId;
            System.IAsyncResult _result = base.BeginInvoke("GetDateTimeFieldListByFuncId", _args, callback, asyncState);
            return _result;
        }

        public string EndGetDateTimeFieldListByFuncId(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetDateTimeFieldListByFuncId", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetSysModuleList(System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[0];
            System.IAsyncResult _result = base.BeginInvoke("GetSysModuleList", _args, callback, asyncState);
            return _result;
        }

        public string EndGetSysModuleList(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetSysModuleList", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetPost(string PostID, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = PostID;
            System.IAsyncResult _result = base.BeginInvoke("GetPost", _args, callback, asyncState);
            return _result;
        }

        public string EndGetPost(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetPost", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetDepartment(string DepartmentID, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = DepartmentID;
            System.IAsyncResult _result = base.BeginInvoke("GetDepartment", _args, callback, asyncState);
            return _result;
        }

        public string EndGetDepartment(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetDepartment", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetAllUserPopeDom(string strWhere, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = strWhere;
            System.IAsyncResult _result = base.BeginInvoke("GetAllUserPopeDom", _args, callback, asyncState);
            return _result;
        }

        public string EndGetAllUserPopeDom(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetAllUserPopeDom", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetDataTableFieldData(string FunId, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = FunId;
            System.IAsyncResult _result = base.BeginInvoke("GetDataTableFieldData", _args, callback, asyncState);
            return _result;
        }

        public string EndGetDataTableFieldData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetDataTableFieldData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetBusinessDetialData(string NodeID, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = NodeID;
            System.IAsyncResult _result = base.BeginInvoke("GetBusinessDetialData", _args, callback, asyncState);
            return _result;
        }

        public string EndGetBusinessDetialData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetBusinessDetialData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetBusinessDetialDatabyFlowID(string FlowID, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = FlowID;
            System.IAsyncResult _result = base.BeginInvoke("GetBusinessDetialDatabyFlowID", _args, callback, asyncState);
            return _result;
        }

        public string EndGetBusinessDetialDatabyFlowID(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetBusinessDetialDatabyFlowID", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetBusinessData(string FlowImageName, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = FlowImageName;
            System.IAsyncResult _result = base.BeginInvoke("GetBusinessData", _args, callback, asyncState);
            return _result;
        }

        public string EndGetBusinessData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetBusinessData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginGetBusinessDataById(string id, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = id;
            System.IAsyncResult _result = base.BeginInvoke("GetBusinessDataById", _args, callback, asyncState);
            return _result;
        }

        public string EndGetBusinessDataById(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            string _result = ((string)(base.EndInvoke("GetBusinessDataById", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginSetBusinessDetialData(string strxml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = strxml;
            System.IAsyncResult _result = base.BeginInvoke("SetBusinessDetialData", _args, callback, asyncState);
            return _result;
        }

        public int EndSetBusinessDetialData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("SetBusinessDetialData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginSetBusinessData(string strxml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = strxml;
            System.IAsyncResult _result = base.BeginInvoke("SetBusinessData", _args, callback, asyncState);
            return _result;
        }

        public int EndSetBusinessData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("SetBusinessData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginDeleteBusinessData(string strxml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = strxml;
            System.IAsyncResult _result = base.BeginInvoke("DeleteBusinessData", _args, callback, asyncState);
            return _result;
        }

        public int EndDeleteBusinessData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("DeleteBusinessData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginDeleteBusinessDetialData(string NodeID, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = NodeID;
            System.IAsyncResult _result = base.BeginInvoke("DeleteBusinessDetialData", _args, callback, asyncState);
            return _result;
        }

        public int EndDeleteBusinessDetialData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("DeleteBusinessDetialData", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginSetBusinessDetialDataAfterSave(string dtNode, string xml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[2];
            _args[0] = dtNode;
            _args[1] = xml;
            System.IAsyncResult _result = base.BeginInvoke("SetBusinessDetialDataAfterSave", _args, callback, asyncState);
            return _result;
        }

        public int EndSetBusinessDetialDataAfterSave(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("SetBusinessDetialDataAfterSave", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginUpdateStatus(string FlowID, bool bFlag, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[2];
            _args[0] = FlowID;
            _args[1] = bFlag;
            System.IAsyncResult _result = base.BeginInvoke("UpdateStatus", _args, callback, asyncState);
            return _result;
        }

        public int EndUpdateStatus(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("UpdateStatus", _args, result)));
            return _result;
        }

        public System.IAsyncResult BeginSetApproveProxyData(string strxml, System.AsyncCallback callback, object asyncState)
        {
            object[] _args = new object[1];
            _args[0] = strxml;
            System.IAsyncResult _result = base.BeginInvoke("SetApproveProxyData", _args, callback, asyncState);
            return _result;
        }

        public int EndSetApproveProxyData(System.IAsyncResult result)
        {
            object[] _args = new object[0];
            int _result = ((int)(base.EndInvoke("SetApproveProxyData", _args, result)));
            return _result;
        }
    }
}
}
