/// <summary>
/// Pairs an EMChartEntity with its data set held as an XML string; both start null and are exposed
/// as plain get/set properties.
/// </summary>
public class EMChartEntityAndDataSet
{
    private EMChartEntity chartEntity;

    public EMChartEntity ChartEntity
    {
        get { return chartEntity; }
        set { chartEntity = value; }
    }
    private string dataSetXml;

    public string DataSetXml
    {
        get { return dataSetXml; }
        set { dataSetXml = value; }
    }

    public EMChartEntityAndDataSet()
    {

    }
}
