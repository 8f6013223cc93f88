/*
 * Data carrier for paged grid results: a page count, the grid data as an XML string, and an error
 * message, each exposed through a get/set property.
 */
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using System.Xml.Serialization;

public class GridDataEntity
{
    private int pageCount;
    private string girdDataXml;
    private string errorMsg;

    public int PageCount
    {
        get { return pageCount; }
        set { pageCount = value; }
    }
    public string gridDataXml
    {
        get { return girdDataXml; }
        set { girdDataXml = value; }
    }
    public string errMsg
    {
        get { return errorMsg; }
        set { errorMsg = value; }
    }
}
