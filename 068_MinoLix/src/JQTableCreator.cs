/*
 * Builds the markup of an HTML table with a thead and a tbody from the first DataTable of a
 * DataSet. Each stage is produced by rendering an HtmlTable with HtmlStringCreator.GetHtmlString
 * and loading the result as XML. The pieces are then grafted into one XmlDocument in order: the
 * empty table shell, a header row of column names, then the data rows.
 */
using System.Data;
using System.Web.UI.HtmlControls;
using System.Xml;
/// <summary>
///JQTableCreator 的摘要说明
/// </summary>
public static class JQTableCreator
{
  

    public static string GetJQTableHtml(DataSet ds, string tableID)
    {
        HtmlTable tab = new HtmlTable();
        tab.ID = tableID;
        XmlDocument htmlDom = new XmlDocument();
       
        string htmlString = HtmlStringCreator.GetHtmlString(tab);
        // The rendered HTML must be well-formed XML or LoadXml throws, and the
        // SelectSingleNode("table") calls below need "table" to be the root element.
        htmlDom.LoadXml(htmlString);

        XmlNode head = htmlDom.CreateElement("thead");
        XmlNode body = htmlDom.CreateElement("tbody");
        htmlDom.SelectSingleNode("table").AppendChild(head);
        htmlDom.SelectSingleNode("table").AppendChild(body);

        HtmlTableRow row1 = new HtmlTableRow();
        foreach (DataColumn c in ds.Tables[0].Columns)
        {
            HtmlTableCell cell = new HtmlTableCell();
            cell.InnerText = c.ColumnName;
            row1.Cells.Add(cell);
        }
        tab.Rows.Add(row1);

        string headString = HtmlStringCreator.GetHtmlString(tab);
        XmlDocument headDocument = new XmlDocument();
        headDocument.LoadXml(headString);

        // Only the first tr of this rendering is copied, and at this point it is the header row
        // just added.
        htmlDom.SelectSingleNode("table").SelectSingleNode("thead").InnerXml = headDocument.SelectSingleNode("table").SelectSingleNode("tr").OuterXml;

        // Clearing the rows makes the next rendering hold only data rows.
        tab.Rows.Clear();

        foreach (DataRow r in ds.Tables[0].Rows)
        {
            HtmlTableRow rows = new HtmlTableRow();
            foreach (DataColumn c in ds.Tables[0].Columns)
            {
                HtmlTableCell cell = new HtmlTableCell();
                // Each cell holds its value's ToString, so a DBNull value becomes an empty cell.
                cell.InnerText = r[c.ColumnName].ToString();                
                rows.Cells.Add(cell);
            }
            tab.Rows.Add(rows);
        }

        string bodyString = HtmlStringCreator.GetHtmlString(tab);
        XmlDocument bodyDocument = new XmlDocument();
        bodyDocument.LoadXml(bodyString);
       
        // The whole inner content of the second rendering, which holds only the data rows, becomes
        // the tbody contents.
        htmlDom.SelectSingleNode("table").SelectSingleNode("tbody").InnerXml = bodyDocument.SelectSingleNode("table").InnerXml;
        return htmlDom.OuterXml;
    }
}
