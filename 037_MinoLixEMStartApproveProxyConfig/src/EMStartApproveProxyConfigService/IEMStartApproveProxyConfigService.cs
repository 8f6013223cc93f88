namespace MinoLix.EMStartApproveProxyConfig.EMStartApproveProxyConfigService
{
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "EMStartApproveProxyConfigService.IEMStartApproveProxyConfigService")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IEMStartApproveProxyConfigService
    {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetBeginApproveConfigData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetBeginApproveConfigDataResponse")]
        System.IAsyncResult BeginGetBeginApproveConfigData(string StrWhere, System.AsyncCallback callback, object asyncState);

        string EndGetBeginApproveConfigData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/DeleteBeginApproveConfigData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/DeleteBeginApproveConfigDataResponse")]
        System.IAsyncResult BeginDeleteBeginApproveConfigData(string strxml, System.AsyncCallback callback, object asyncState);

        int EndDeleteBeginApproveConfigData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetRemindConfigBySourceIdAndFuncId", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetRemindConfigBySourceIdAndFuncIdResponse")]
        System.IAsyncResult BeginGetRemindConfigBySourceIdAndFuncId(string SourceID, string FuncationID, System.AsyncCallback callback, object asyncState);

        string EndGetRemindConfigBySourceIdAndFuncId(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetRemindConfigByID", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetRemindConfigByIDResponse")]
        System.IAsyncResult BeginGetRemindConfigByID(string Guid, System.AsyncCallback callback, object asyncState);

        string EndGetRemindConfigByID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/SetRemindConfig", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/SetRemindConfigResponse")]
        System.IAsyncResult BeginSetRemindConfig(string strxml, System.AsyncCallback callback, object asyncState);

        int EndSetRemindConfig(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetRemindConfigByFuncIDAndPriID", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetRemindConfigByFuncIDAndPriIDResponse")]
        System.IAsyncResult BeginGetRemindConfigByFuncIDAndPriID(string pricid, int functioid, System.AsyncCallback callback, object asyncState);

        string EndGetRemindConfigByFuncIDAndPriID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/SetModuleData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/SetModuleDataResponse")]
        System.IAsyncResult BeginSetModuleData(string strxml, System.AsyncCallback callback, object asyncState);

        int EndSetModuleData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/TALRONEXGetData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/TALRONEXGetDataResponse")]
        System.IAsyncResult BeginTALRONEXGetData(string FuncationID, System.AsyncCallback callback, object asyncState);

        string EndTALRONEXGetData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/TALRONEXSetData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/TALRONEXSetDataResponse")]
        System.IAsyncResult BeginTALRONEXSetData(string strxml, System.AsyncCallback callback, object asyncState);

        int EndTALRONEXSetData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/TALRONEXDeleteData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/TALRONEXDeleteDataResponse")]
        System.IAsyncResult BeginTALRONEXDeleteData(string strxml, System.AsyncCallback callback, object asyncState);

        int EndTALRONEXDeleteData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/TALRONEXActivate", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/TALRONEXActivateResponse")]
        System.IAsyncResult BeginTALRONEXActivate(string xml, System.AsyncCallback callback, object asyncState);

        int EndTALRONEXActivate(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetViewDateField", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetViewDateFieldResponse")]
        System.IAsyncResult BeginGetViewDateField(string viewname, System.AsyncCallback callback, object asyncState);

        string EndGetViewDateField(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetSysModuleListById", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetSysModuleListByIdResponse")]
        System.IAsyncResult BeginGetSysModuleListById(int funcid, System.AsyncCallback callback, object asyncState);

        string EndGetSysModuleListById(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetDateTimeFieldListByFuncId", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetDateTimeFieldListByFuncIdResponse")]
        System.IAsyncResult BeginGetDateTimeFieldListByFuncId(int funcId, System.AsyncCallback callback, object asyncState);

        string EndGetDateTimeFieldListByFuncId(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetSysModuleList", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetSysModuleListResponse")]
        System.IAsyncResult BeginGetSysModuleList(System.AsyncCallback callback, object asyncState);

        string EndGetSysModuleList(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetPost", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetPostResponse")]
        System.IAsyncResult BeginGetPost(string PostID, System.AsyncCallback callback, object asyncState);

        string EndGetPost(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetDepartment", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetDepartmentResponse")]
        System.IAsyncResult BeginGetDepartment(string DepartmentID, System.AsyncCallback callback, object asyncState);

        string EndGetDepartment(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetAllUserPopeDom", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetAllUserPopeDomResponse")]
        System.IAsyncResult BeginGetAllUserPopeDom(string strWhere, System.AsyncCallback callback, object asyncState);

        string EndGetAllUserPopeDom(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetDataTableFieldData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetDataTableFieldDataResponse")]
        System.IAsyncResult BeginGetDataTableFieldData(string FunId, System.AsyncCallback callback, object asyncState);

        string EndGetDataTableFieldData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetBusinessDetialData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetBusinessDetialDataResponse")]
        System.IAsyncResult BeginGetBusinessDetialData(string NodeID, System.AsyncCallback callback, object asyncState);

        string EndGetBusinessDetialData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetBusinessDetialDatabyFlowID", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetBusinessDetialDatabyFlowIDResponse")]
        System.IAsyncResult BeginGetBusinessDetialDatabyFlowID(string FlowID, System.AsyncCallback callback, object asyncState);

        string EndGetBusinessDetialDatabyFlowID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetBusinessData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetBusinessDataResponse")]
        System.IAsyncResult BeginGetBusinessData(string FlowImageName, System.AsyncCallback callback, object asyncState);

        string EndGetBusinessData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/GetBusinessDataById", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/GetBusinessDataByIdResponse")]
        System.IAsyncResult BeginGetBusinessDataById(string id, System.AsyncCallback callback, object asyncState);

        string EndGetBusinessDataById(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/SetBusinessDetialData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/SetBusinessDetialDataResponse")]
        System.IAsyncResult BeginSetBusinessDetialData(string strxml, System.AsyncCallback callback, object asyncState);

        int EndSetBusinessDetialData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/SetBusinessData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/SetBusinessDataResponse")]
        System.IAsyncResult BeginSetBusinessData(string strxml, System.AsyncCallback callback, object asyncState);

        int EndSetBusinessData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/DeleteBusinessData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/DeleteBusinessDataResponse")]
        System.IAsyncResult BeginDeleteBusinessData(string strxml, System.AsyncCallback callback, object asyncState);

        int EndDeleteBusinessData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/DeleteBusinessDetialData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/DeleteBusinessDetialDataResponse")]
        System.IAsyncResult BeginDeleteBusinessDetialData(string NodeID, System.AsyncCallback callback, object asyncState);

        int EndDeleteBusinessDetialData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/SetBusinessDetialDataAfterSave", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/SetBusinessDetialDataAfterSaveResponse")]
        System.IAsyncResult BeginSetBusinessDetialDataAfterSave(string dtNode, string xml, System.AsyncCallback callback, object asyncState);

        int EndSetBusinessDetialDataAfterSave(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/UpdateStatus", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/UpdateStatusResponse")]
        System.IAsyncResult BeginUpdateStatus(string FlowID, bool bFlag, System.AsyncCallback callback, object asyncState);

        int EndUpdateStatus(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IEMStartApproveProxyConfigService/SetApproveProxyData", ReplyAction = "http://tempuri.org/IEMStartApproveProxyConfigService/SetApproveProxyDataResponse")]
        System.IAsyncResult BeginSetApproveProxyData(string strxml, System.AsyncCallback callback, object asyncState);

        int EndSetApproveProxyData(System.IAsyncResult result);
    }
}
