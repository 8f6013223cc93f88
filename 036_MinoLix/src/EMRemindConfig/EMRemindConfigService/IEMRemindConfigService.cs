#pragma warning disable 1591

namespace MinoLix.EMRemindConfig.EMRemindConfigService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EMRemindConfigService.IEMRemindConfigService")]
    public interface IEMRemindConfigService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetRemindConfigBySourceIdAndFuncId", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetRemindConfigBySourceIdAndFuncIdResponse")]
        System.IAsyncResult BeginGetRemindConfigBySourceIdAndFuncId(string SourceID, string FuncationID, System.AsyncCallback callback, object asyncState);
        
        string EndGetRemindConfigBySourceIdAndFuncId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetRemindConfigByID", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetRemindConfigByIDResponse")]
        System.IAsyncResult BeginGetRemindConfigByID(string Guid, System.AsyncCallback callback, object asyncState);
        
        string EndGetRemindConfigByID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/SetRemindConfig", ReplyAction="http://tempuri.org/IEMRemindConfigService/SetRemindConfigResponse")]
        System.IAsyncResult BeginSetRemindConfig(string strxml, System.AsyncCallback callback, object asyncState);
        
        int EndSetRemindConfig(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetRemindConfigByFuncIDAndPriID", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetRemindConfigByFuncIDAndPriIDResp" +
            "onse")]
        System.IAsyncResult BeginGetRemindConfigByFuncIDAndPriID(string pricid, int functioid, System.AsyncCallback callback, object asyncState);
        
        string EndGetRemindConfigByFuncIDAndPriID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/SetModuleData", ReplyAction="http://tempuri.org/IEMRemindConfigService/SetModuleDataResponse")]
        System.IAsyncResult BeginSetModuleData(string strxml, System.AsyncCallback callback, object asyncState);
        
        int EndSetModuleData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/TALRONEXGetData", ReplyAction="http://tempuri.org/IEMRemindConfigService/TALRONEXGetDataResponse")]
        System.IAsyncResult BeginTALRONEXGetData(string FuncationID, System.AsyncCallback callback, object asyncState);
        
        string EndTALRONEXGetData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/TALRONEXSetData", ReplyAction="http://tempuri.org/IEMRemindConfigService/TALRONEXSetDataResponse")]
        System.IAsyncResult BeginTALRONEXSetData(string strxml, System.AsyncCallback callback, object asyncState);
        
        int EndTALRONEXSetData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/TALRONEXDeleteData", ReplyAction="http://tempuri.org/IEMRemindConfigService/TALRONEXDeleteDataResponse")]
        System.IAsyncResult BeginTALRONEXDeleteData(string strxml, System.AsyncCallback callback, object asyncState);
        
        int EndTALRONEXDeleteData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/TALRONEXActivate", ReplyAction="http://tempuri.org/IEMRemindConfigService/TALRONEXActivateResponse")]
        System.IAsyncResult BeginTALRONEXActivate(string xml, System.AsyncCallback callback, object asyncState);
        
        int EndTALRONEXActivate(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetViewDateField", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetViewDateFieldResponse")]
        System.IAsyncResult BeginGetViewDateField(string viewname, System.AsyncCallback callback, object asyncState);
        
        string EndGetViewDateField(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetSysModuleListById", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetSysModuleListByIdResponse")]
        System.IAsyncResult BeginGetSysModuleListById(int funcid, System.AsyncCallback callback, object asyncState);
        
        string EndGetSysModuleListById(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetDateTimeFieldListByFuncId", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetDateTimeFieldListByFuncIdResponse")]
        System.IAsyncResult BeginGetDateTimeFieldListByFuncId(int funcId, System.AsyncCallback callback, object asyncState);
        
        string EndGetDateTimeFieldListByFuncId(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetSysModuleList", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetSysModuleListResponse")]
        System.IAsyncResult BeginGetSysModuleList(System.AsyncCallback callback, object asyncState);
        
        string EndGetSysModuleList(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetPost", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetPostResponse")]
        System.IAsyncResult BeginGetPost(string PostID, System.AsyncCallback callback, object asyncState);
        
        string EndGetPost(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetDepartment", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetDepartmentResponse")]
        System.IAsyncResult BeginGetDepartment(string DepartmentID, System.AsyncCallback callback, object asyncState);
        
        string EndGetDepartment(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetAllUserPopeDom", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetAllUserPopeDomResponse")]
        System.IAsyncResult BeginGetAllUserPopeDom(string strWhere, System.AsyncCallback callback, object asyncState);
        
        string EndGetAllUserPopeDom(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetDataTableFieldData", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetDataTableFieldDataResponse")]
        System.IAsyncResult BeginGetDataTableFieldData(string FunId, System.AsyncCallback callback, object asyncState);
        
        string EndGetDataTableFieldData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetBusinessDetialData", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetBusinessDetialDataResponse")]
        System.IAsyncResult BeginGetBusinessDetialData(string NodeID, System.AsyncCallback callback, object asyncState);
        
        string EndGetBusinessDetialData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetBusinessDetialDatabyFlowID", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetBusinessDetialDatabyFlowIDResponse")]
        System.IAsyncResult BeginGetBusinessDetialDatabyFlowID(string FlowID, System.AsyncCallback callback, object asyncState);
        
        string EndGetBusinessDetialDatabyFlowID(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetBusinessData", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetBusinessDataResponse")]
        System.IAsyncResult BeginGetBusinessData(string FlowImageName, System.AsyncCallback callback, object asyncState);
        
        string EndGetBusinessData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/GetBusinessDataById", ReplyAction="http://tempuri.org/IEMRemindConfigService/GetBusinessDataByIdResponse")]
        System.IAsyncResult BeginGetBusinessDataById(string id, System.AsyncCallback callback, object asyncState);
        
        string EndGetBusinessDataById(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/SetBusinessDetialData", ReplyAction="http://tempuri.org/IEMRemindConfigService/SetBusinessDetialDataResponse")]
        System.IAsyncResult BeginSetBusinessDetialData(string strxml, System.AsyncCallback callback, object asyncState);
        
        int EndSetBusinessDetialData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/SetBusinessData", ReplyAction="http://tempuri.org/IEMRemindConfigService/SetBusinessDataResponse")]
        System.IAsyncResult BeginSetBusinessData(string strxml, System.AsyncCallback callback, object asyncState);
        
        int EndSetBusinessData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/DeleteBusinessData", ReplyAction="http://tempuri.org/IEMRemindConfigService/DeleteBusinessDataResponse")]
        System.IAsyncResult BeginDeleteBusinessData(string strxml, System.AsyncCallback callback, object asyncState);
        
        int EndDeleteBusinessData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/DeleteBusinessDetialData", ReplyAction="http://tempuri.org/IEMRemindConfigService/DeleteBusinessDetialDataResponse")]
        System.IAsyncResult BeginDeleteBusinessDetialData(string NodeID, System.AsyncCallback callback, object asyncState);
        
        int EndDeleteBusinessDetialData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/SetBusinessDetialDataAfterSave", ReplyAction="http://tempuri.org/IEMRemindConfigService/SetBusinessDetialDataAfterSaveResponse")]
        System.IAsyncResult BeginSetBusinessDetialDataAfterSave(string dtNode, string xml, System.AsyncCallback callback, object asyncState);
        
        int EndSetBusinessDetialDataAfterSave(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMRemindConfigService/UpdateStatus", ReplyAction="http://tempuri.org/IEMRemindConfigService/UpdateStatusResponse")]
        System.IAsyncResult BeginUpdateStatus(string FlowID, bool bFlag, System.AsyncCallback callback, object asyncState);
        
        int EndUpdateStatus(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
