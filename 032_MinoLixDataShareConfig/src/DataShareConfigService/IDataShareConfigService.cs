using System;
using System.ServiceModel;

namespace MinoLix.DataShareConfig.DataShareConfigService
{
    [ServiceContract( ConfigurationName = "DataShareConfigService.IDataShareConfigService")]     
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IDataShareConfigService
    {
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IDataShareConfigService/GetPost", ReplyAction = "http://tempuri.org/IDataShareConfigService/GetPostResponse")]
        System.IAsyncResult BeginGetPost(string postId, System.AsyncCallback callback, object asyncState);

        string EndGetPost(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IDataShareConfigService/GetModelInfo", ReplyAction = "http://tempuri.org/IDataShareConfigService/GetModelInfoResponse")]
        System.IAsyncResult BeginGetModelInfo(string Id, System.AsyncCallback callback, object asyncState);

        string EndGetModelInfo(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IDataShareConfigService/GetDataSharing", ReplyAction = "http://tempuri.org/IDataShareConfigService/GetDataSharingResponse")]
        System.IAsyncResult BeginGetDataSharing(System.AsyncCallback callback, object asyncState);

        string EndGetDataSharing(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IDataShareConfigService/SaveDataSharing", ReplyAction = "http://tempuri.org/IDataShareConfigService/SaveDataSharingResponse")]
        System.IAsyncResult BeginSaveDataSharing(string xml, System.AsyncCallback callback, object asyncState);

        int EndSaveDataSharing(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IDataShareConfigService/DeleteDataSharing", ReplyAction = "http://tempuri.org/IDataShareConfigService/DeleteDataSharingResponse")]
        System.IAsyncResult BeginDeleteDataSharing(string id, System.AsyncCallback callback, object asyncState);

        int EndDeleteDataSharing(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDataShareConfigService/GetDataSharingById", ReplyAction="http://tempuri.org/IDataShareConfigService/GetDataSharingByIdResponse")]
        System.IAsyncResult BeginGetDataSharingById(string id, System.AsyncCallback callback, object asyncState);
        
        string EndGetDataSharingById(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDataShareConfigService/GetPostUserInfo", ReplyAction="http://tempuri.org/IDataShareConfigService/GetPostUserInfoResponse")]
        System.IAsyncResult BeginGetPostUserInfo(string id, System.AsyncCallback callback, object asyncState);
        
        string EndGetPostUserInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDataShareConfigService/GetDepInfo", ReplyAction="http://tempuri.org/IDataShareConfigService/GetDepInfoResponse")]
        System.IAsyncResult BeginGetDepInfo(string id, System.AsyncCallback callback, object asyncState);
        
        string EndGetDepInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDataShareConfigService/GetUserByDep", ReplyAction="http://tempuri.org/IDataShareConfigService/GetUserByDepResponse")]
        System.IAsyncResult BeginGetUserByDep(string id, System.AsyncCallback callback, object asyncState);
        
        string EndGetUserByDep(System.IAsyncResult result);

    }
}
