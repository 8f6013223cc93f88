namespace MinoLix.PostAgency.PostAgencyService {
    /// <summary>
    /// <para xml:lang="en-US">The interface IPostAgency.<see cref="IPostAgency"/></para>
    /// <para xml:lang="zh-CN">接口IPostAgency.<see cref="IPostAgency"/></para>
    /// <para xml:lang="zh-TW">接口IPostAgency.<see cref="IPostAgency"/></para>
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="PostAgencyService.IPostAgency")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IPostAgency {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPostAgency/DoWork", ReplyAction="http://tempuri.org/IPostAgency/DoWorkResponse")]
        System.IAsyncResult BeginDoWork(System.AsyncCallback callback, object asyncState);
        
        PostAgencyModel EndDoWork(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPostAgency/GetPostAgencyInfo", ReplyAction="http://tempuri.org/IPostAgency/GetPostAgencyInfoResponse")]
        System.IAsyncResult BeginGetPostAgencyInfo(string AddPostAgencyUserID, System.AsyncCallback callback, object asyncState);

        string EndGetPostAgencyInfo(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPostAgency/GetHisPostAgencyInfo", ReplyAction="http://tempuri.org/IPostAgency/GetHisPostAgencyInfoResponse")]
        System.IAsyncResult BeginGetHisPostAgencyInfo(string AddPostAgencyUserID, System.AsyncCallback callback, object asyncState);

        string EndGetHisPostAgencyInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPostAgency/GetUserStation", ReplyAction="http://tempuri.org/IPostAgency/GetUserStationResponse")]
        System.IAsyncResult BeginGetUserStation(string userID, System.AsyncCallback callback, object asyncState);

        string EndGetUserStation(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IPostAgency/AddPostAgencyInfo", ReplyAction = "http://tempuri.org/IPostAgency/AddPostAgencyInfoResponse")]
        System.IAsyncResult BeginAddPostAgencyInfo(PostAgencyModel sm, System.AsyncCallback callback, object asyncState);

        int EndAddPostAgencyInfo(System.IAsyncResult result);

         [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IPostAgency/UpDateStation", ReplyAction = "http://tempuri.org/IPostAgency/UpDateStationResponse")]
        System.IAsyncResult BeginUpDateStation(PostAgencyModel sm, System.AsyncCallback callback, object asyncState);

        int EndUpDateStation(System.IAsyncResult result);

         [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IPostAgency/ModifyStatituteUserStation", ReplyAction = "http://tempuri.org/IPostAgency/ModifyStatituteUserStationResponse")]
         System.IAsyncResult BeginModifyStatituteUserStation(string userID, string stationCode, string stationName, System.AsyncCallback callback, object asyncState);

        int EndModifyStatituteUserStation(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IPostAgency/GetNoStationInfo", ReplyAction="http://tempuri.org/IPostAgency/GetNoStationInfoResponse")]
        System.IAsyncResult BeginGetNoStationInfo(string userID, System.AsyncCallback callback, object asyncState);
        
        string EndGetNoStationInfo(System.IAsyncResult result);
       
    }
}
