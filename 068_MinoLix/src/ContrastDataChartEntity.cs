/*
 * Plain data holder for a comparison chart page: a schema id and caption, an EMGNID value and the
 * two axis titles. Each is exposed through a get/set property over its own private field, with no
 * checks.
 */
using System;

public class ContrastDataChartEntity
{
    #region 页面显示相关属性

    private Int32 _SchemaID;
    private String _SchemaCaption;
    private Int32 _EMGNID;
    private String _XAxisTitle;
    private String _YAxisTitle;
    
    public Int32 SchemaID
    {
        get { return _SchemaID; }
        set { _SchemaID = value; }
    }
    public String SchemaCaption
    {
        get { return _SchemaCaption; }
        set { _SchemaCaption = value; }
    }
    public Int32 EMGNID
    {
        get { return _EMGNID; }
        set { _EMGNID = value; }
    }
    public String XAxisTitle
    {
        get { return _XAxisTitle; }
        set { _XAxisTitle = value; }
    }
    public String YAxisTitle
    {
        get { return _YAxisTitle; }
        set { _YAxisTitle = value; }
    }

    #endregion    
}
