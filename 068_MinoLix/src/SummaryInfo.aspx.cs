/*
 * Renders a summary of one record as an HTML table of title and value cells. Page_Load finds the
 * function's first "summary" schema and has the service transform data through it. CreateTable
 * then takes the row whose key field equals the requested key value and lays out its columns,
 * colCount pairs per row. A missing schema gives an alert, and a failed transform writes the error
 * text to the response.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using MinoLix.EMReport;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

public partial class WebPage_OutPutReport_SummaryInfo : EMSessionPage
{
    /// <summary>
    /// Assigned in Page_Load before GetSchemaID is called, which reads it.
    /// </summary>
    private AccessROServer roser;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        roser = new AccessROServer();
        int funCode = int.Parse(this.XmlParam.GetParamValue("FunCode"));
        //转换方案。
        int schemaID = this.GetSchemaID(funCode);
        // A value of 0 means no summary schema was found; a failed schema call throws in
        // GetSchemaID instead.
        if (schemaID == 0)
        {
            this.Response.Write(string.Format("<script>alert('功能模块{0}没有配置摘要方案！');</script>", funCode));
            return;
        }
        string keyField = this.XmlParam.GetParamValue("KeyField");
        string keyValue = this.XmlParam.GetParamValue("KeyValue");
        // colCount must be positive, because zero makes the modulus in CreateTable throw.
        int colCount = int.Parse(this.XmlParam.GetParamValue("ColCount"));
        string outDSXml = "";
        string outDetailDSXml = "";
        string outErr = "";
        DataSet dsMaster = new DataSet();
        DataSet dsDetail = new DataSet();
        int transformCount = 0;
        // The transform is keyed by EMModuleInfo.FunCode together with the schema found for the
        // parsed funCode.
        if (roser.GetBrasaVelService().DSTransformByAuthority(EMModuleInfo.FunCode, schemaID, GUID, -100, out outDSXml, out outDetailDSXml, out transformCount, out outErr))
        {
            dsMaster = DSXmlConvertor.GetDSFromXml(outDSXml);
            dsDetail = DSXmlConvertor.GetDSFromXml(outDetailDSXml);
            this.CreateTable(keyField, keyValue, dsMaster, dsDetail, colCount);
        }
        else
        {
            this.Response.Write(outErr);
        }
    }
    /// <summary>
    /// 获取方案ID
    /// </summary>
    /// <param name="funCode"></param>
    private int GetSchemaID(int funCode)
    {
        string xmlSchemas = "";
        string outErr = "";
        if (this.roser.GetBrasaVelService().GetSchemas(funCode, "summary", out xmlSchemas, out outErr))
        {
            DataSet dsSchemas = DSXmlConvertor.GetDSFromXml(xmlSchemas);
            if (!dsSchemas.IsEmptyRows())
            {
                // When several summary schemas exist, only the first row's SchemaID is used.
                int schemaID = dsSchemas.Tables[0].Rows[0].EMGet<int>("SchemaID");
                return schemaID;
            }
            else
            {
                return 0;
            }
        }
        else
        {
            throw new Exception(outErr);
        }
    }
    private void CreateTable(string keyField, string keyValue, DataSet ds, DataSet detailds, int colCount)
    {
        if (!ds.IsEmptyRows())
        {
            HtmlTable table = new HtmlTable();
            table.CellPadding = 0;
            table.CellSpacing = 0;
            HtmlTableRow firstRow = new HtmlTableRow();
            table.Rows.Add(firstRow);
            table.Style.Add("width", "100%");
            // Single quotes are doubled inside the quoted value, and null becomes empty; for
            // example, keyField Code with value O'Neil filters on Code='O''Neil'.
            DataRow[] drs = ds.Tables[0].Select(keyField + "='" + (keyValue ?? "").Replace("'", "''") + "'");
            if (drs.Count() != 1)
            {
                this.Response.Write("获取" + HttpUtility.HtmlEncode(keyField) + ":" + HttpUtility.HtmlEncode(keyValue) + "出错！");
            }
            DataRow dr = drs.FirstOrDefault();
            if (dr == null)
            {
                return;
            }
            int count = ds.Tables[0].Columns.Count;

            for (int i = 0; i < count; i++)
            {
                DataColumn dc = ds.Tables[0].Columns[i];
                // Starts a new table row every colCount columns; with colCount 3 and 7 columns,
                // the rows hold columns 0–2, 3–5 and 6.
                if (i != 0 && i % colCount == 0)
                {
                    firstRow = new HtmlTableRow();
                    table.Rows.Add(firstRow);
                }
                HtmlTableCell titleCell = new HtmlTableCell();
                titleCell.Attributes.Add("class", "td-title");
                // The title cell shows the column name, not its caption.
                titleCell.InnerText = dc.ColumnName;
                firstRow.Cells.Add(titleCell);
                HtmlTableCell valueCell = new HtmlTableCell();
                valueCell.Attributes.Add("class", "td-value");
                // Empty values, DBNull included, become a non-breaking space so the cell keeps its
                // height; other values are HTML-encoded.
                valueCell.InnerHtml = string.IsNullOrEmpty(dr[dc.ColumnName].ToString()) ? "&nbsp;" : HttpUtility.HtmlEncode(dr[dc.ColumnName].ToString());
                firstRow.Cells.Add(valueCell);
            }
            // Pads the last row; in the 7-column, colCount 3 example, 7 % 3 = 1, so 2 empty pairs
            // are added.
            if (count % colCount != 0)
            {
                for (int i = 0; i < colCount - (count % colCount); i++)
                {
                    HtmlTableCell titleCell = new HtmlTableCell();
                    titleCell.Attributes.Add("class", "td-title");
                    titleCell.InnerHtml="&nbsp;";
                    firstRow.Cells.Add(titleCell);
                    HtmlTableCell valueCell = new HtmlTableCell();
                    valueCell.Attributes.Add("class", "td-value");
                    valueCell.InnerHtml = "&nbsp;";
                    firstRow.Cells.Add(valueCell);
                }
            }
            this.tableDiv.Controls.Add(table);
        }
    }
}
