/// <summary>
/// EMYearSegmentChartEntity 的摘要说明
/// </summary>
public class EMYearSegmentChartEntity
{    
    /// <summary>
    /// Leaves both int fields at 0 and every string field null until a caller assigns them.
    /// </summary>
    public EMYearSegmentChartEntity()
	{
	}

    /// <summary>
    /// Properties in this class store and return values as given, with no validation, so 0,
    /// negative ids, null or empty names pass through unchanged.
    /// </summary>
    private int _schemaID;

    public int SchemaID
    {
        get
        {
            return _schemaID;
        }
        set
        {
            _schemaID = value;
        }
    }

    private string _schemaCaption;

    public string SchemaCaption
    {
        get
        {
            return _schemaCaption;
        }
        set
        {
            _schemaCaption = value;
        }
    }

    private int _EMGNID;

    public int EMGNID
    {
        get
        {
            return _EMGNID;
        }
        set
        {
            _EMGNID = value;
        }
    }

    private string _searchFieldName;

    public string SearchFieldName
    {
        get
        {
            return _searchFieldName;
        }
        set
        {
            _searchFieldName = value;
        }
    }

    /// <summary>
    /// Held separately from SearchFieldName; nothing here ties the two fields together or checks
    /// that they name real columns.
    /// </summary>
    private string _statFieldName;

    public string StatFieldName
    {
        get
        {
            return _statFieldName;
        }
        set
        {
            _statFieldName = value;
        }
    }

    private string _xAxisName;

    public string XAxisName
    {
        get
        {
            return _xAxisName;
        }
        set
        {
            _xAxisName = value;
        }
    }

    private string _yAxisName;

    public string YAxisName
    {
        get
        {
            return _yAxisName;
        }
        set
        {
            _yAxisName = value;
        }
    }

    /// <summary>
    /// Only a stored name; no query against it is run in this class.
    /// </summary>
    private string _searchViewName;

    public string SearchViewName
    {
        get
        {
            return _searchViewName;
        }
        set
        {
            _searchViewName = value;
        }
    }

    /// <summary>
    /// Kept as a plain string; nothing here parses it or checks that it is well-formed XML.
    /// </summary>
    private string _appendSearchXml;

    public string AppendSearchXml
    {
        get
        {
            return _appendSearchXml;
        }
        set
        {
            _appendSearchXml = value;
        }
    }
}
