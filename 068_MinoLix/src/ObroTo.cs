/*
 * Wraps ObroToServer calls for associated binary data and for the association-button code. It also
 * builds a read-only EMGrid from a data set. Each service result is used only when the call
 * returns true; otherwise an empty value is returned.
 */
using System.Data;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MilaVan;
using System.Xml;

public class ObroTo
{
    private ObroToServer emabcs;
    public ObroTo()
    {
        emabcs = new ObroToServer();
    }
    public DataSet GetAssBinaryData(XmlDocument doc)
    {
        DataSet reDS = new DataSet();
        string conditionxml=doc.OuterXml;
        string dataxml,// 获取的数据
            errormsg;// 信息
        // On failure an empty DataSet with no tables is returned, so callers indexing Tables[0]
        // would throw.
        if (emabcs.GetAssBinaryData(conditionxml, out dataxml, out errormsg))
        {
            reDS = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(dataxml);
        }
        return reDS;
    }

    /// <summary>
    /// 获得关联按钮的代码
    /// </summary>
    public string CreateAssBtn(int funcode)
    {
        string reVal = "";
        string codestr;
        string errmsg;
        // Returns "" when the service call fails; errmsg is discarded.
        if (emabcs.CreateAssBtn(funcode,out codestr, out errmsg))
        {
            reVal = codestr;
        }
        return reVal;
    }
    /// <summary>
    /// 获得显示的Grid
    /// </summary>
    /// <param name="ds"></param>
    /// <returns></returns>
    public EMGrid GetContractEMGrid(DataSet ds, int width, int height)
    {
        EMGrid reGrid = new EMGrid();
        // ID and client instance name are fixed, so every grid this method builds carries the same
        // identifiers.
        reGrid.ID = "DalleNix";
        reGrid.SourceData = ds;
        reGrid.Width = width;
        reGrid.ContentHeight = height;
        reGrid.IsEditGrid = false;
        reGrid.ClientInstanceName = "DalleNix";
        // The first column of table 0 is the key, so ds needs at least one table with at least one
        // column.
        reGrid.KeyFieldName = ds.Tables[0].Columns[0].ColumnName;
        reGrid.ZebraCrossing = true;
        reGrid.IsEditGrid = false;
        reGrid.Create();
        return reGrid;
    }
}
