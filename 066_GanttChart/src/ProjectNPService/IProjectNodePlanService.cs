namespace GanttChart.ProjectNPService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ProjectNPService.IProjectNodePlanService")]
    public interface IProjectNodePlanService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProjectNodePlanService/GetProjectNodeData", ReplyAction="http://tempuri.org/IProjectNodePlanService/GetProjectNodeDataResponse")]
        System.IAsyncResult BeginGetProjectNodeData(int gnid, string planNodeID, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<TaskSL> EndGetProjectNodeData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProjectNodePlanService/GetProjectNodePlan", ReplyAction="http://tempuri.org/IProjectNodePlanService/GetProjectNodePlanResponse")]
        System.IAsyncResult BeginGetProjectNodePlan(int gnid, string planNodeID, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<TaskInfo> EndGetProjectNodePlan(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProjectNodePlanService/IsConfiged", ReplyAction="http://tempuri.org/IProjectNodePlanService/IsConfigedResponse")]
        System.IAsyncResult BeginIsConfiged(int gnid, System.AsyncCallback callback, object asyncState);
        
        bool EndIsConfiged(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProjectNodePlanService/GetGeneralPlanTask", ReplyAction="http://tempuri.org/IProjectNodePlanService/GetGeneralPlanTaskResponse")]
        System.IAsyncResult BeginGetGeneralPlanTask(int gnid, string generalPlanID, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<TaskInfo> EndGetGeneralPlanTask(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProjectNodePlanService/SaveDirtyTasks", ReplyAction="http://tempuri.org/IProjectNodePlanService/SaveDirtyTasksResponse")]
        System.IAsyncResult BeginSaveDirtyTasks(System.Collections.ObjectModel.ObservableCollection<TaskInfo> tasks, int gnid, string currentUser, System.AsyncCallback callback, object asyncState);
        
        string EndSaveDirtyTasks(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IProjectNodePlanService/GetSubjectsByContractID", ReplyAction="http://tempuri.org/IProjectNodePlanService/GetSubjectsByContractIDResponse")]
        System.IAsyncResult BeginGetSubjectsByContractID(string contractID, System.AsyncCallback callback, object asyncState);
        
        System.Collections.ObjectModel.ObservableCollection<TaskInfo> EndGetSubjectsByContractID(System.IAsyncResult result);
    }
}
