/*
 * Declares the service contract that the chart client calls, with each operation split into an
 * asynchronous Begin/End pair. The Begin method takes the operation's arguments plus a callback
 * and a state object and returns an IAsyncResult. The End method is called with that IAsyncResult
 * to get the reply.
 */
namespace EMYearSegmentChartLib.YearSegmentChartService {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="YearSegmentChartService.IEMYearSegmentChartService")]
    public interface IEMYearSegmentChartService {
        
        /// <summary>
        /// Takes the function id and answers with the schema entities that fill the navigation
        /// list.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMYearSegmentChartService/GetShemaDataList", ReplyAction="http://tempuri.org/IEMYearSegmentChartService/GetShemaDataListResponse")]
        System.IAsyncResult BeginGetShemaDataList(int funid, System.AsyncCallback callback, object asyncState);
        
        /// <summary>
        /// Must be given the IAsyncResult returned by the matching BeginGetShemaDataList call.
        /// </summary>
        System.Collections.ObjectModel.ObservableCollection<EMYearSegmentChartLib.YearSegmentChartService.EMYearSegmentChartEntity> EndGetShemaDataList(System.IAsyncResult result);
        
        /// <summary>
        /// Takes a schema id, the start and end years, the statistic type as text and a GNID, and
        /// returns one chart entity with axis titles and points.
        /// </summary>
        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/IEMYearSegmentChartService/GetYearSegmentChart", ReplyAction="http://tempuri.org/IEMYearSegmentChartService/GetYearSegmentChartResponse")]
        System.IAsyncResult BeginGetYearSegmentChart(int schemaID, int startYear, int endYear, string StasticType, int GNID, System.AsyncCallback callback, object asyncState);
        
        EMYearSegmentChartLib.YearSegmentChartService.EMChartEntity EndGetYearSegmentChart(System.IAsyncResult result);
    }
}
