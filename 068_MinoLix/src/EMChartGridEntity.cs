/*
 * Holds a chart entity, a grid data set and a configuration XML string as one object; it only
 * stores and returns them and does no checking.
 */
using System;
using DevExpress.XtraCharts;
using MinoLix.DynamicEntity.EMDataSetBase;
public class EMChartGridEntity
{
    private EMChartEntity chartEntity;
    private EMDataSet gridEntity;
    private String configDataXML;

    public EMChartGridEntity() { }

    public EMChartEntity ChartEntity
    {
        get { return chartEntity; }
        set { chartEntity = value; }
    }


    public EMDataSet GridEntity
    {
        get { return gridEntity; }
        set { gridEntity = value; }
    }


    public String ConfigDataXML
    {
        get { return configDataXML; }
        set { configDataXML = value; }
    }
}
