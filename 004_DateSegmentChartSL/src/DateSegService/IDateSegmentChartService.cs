#pragma warning disable 1591

namespace DateSegmentChartSL.DateSegService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DateSegService.IDateSegmentChartService")]
    public interface IDateSegmentChartService {
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDateSegmentChartService/GetChartData", ReplyAction="http://tempuri.org/IDateSegmentChartService/GetChartDataResponse")]
        System.IAsyncResult BeginGetChartData(int schemaID, string guid, string viewType, bool isContrast, string beginDate, string endDate, System.AsyncCallback callback, object asyncState);
        
        EMChartEntityAndDataSet EndGetChartData(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IDateSegmentChartService/GetSegChartSchemas", ReplyAction="http://tempuri.org/IDateSegmentChartService/GetSegChartSchemasResponse")]
        System.IAsyncResult BeginGetSegChartSchemas(int gnid, System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.Dictionary<int, string> EndGetSegChartSchemas(System.IAsyncResult result);
    }
}

#pragma warning restore 1591
