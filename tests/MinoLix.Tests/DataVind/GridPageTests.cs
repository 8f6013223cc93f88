using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using System.Web.UI;
using DevExpress.Web;
using MinoLix.GridView;
using Xunit;

namespace MinoLix.Tests.DataVind
{
    /// <summary>
    /// The data controller page (WebPage/DController/DControllersplitter.aspx) with its main grid given rows, the
    /// grid's HtmlRowPrepared/HtmlDataCellPrepared wired to the page's handlers as its markup wires them, rendered
    /// by the DevExpress stand-in.
    /// </summary>
    public class GridPageTests
    {
        class Splitter : WebPage_DController_DControllersplitter
        {
            public void Wire(ASPxGridView grid)
            {
                MainGridData = grid;
                grid.HtmlRowPrepared += MainGridData_HtmlRowPrepared;
                grid.HtmlDataCellPrepared += MainGridData_HtmlDataCellPrepared;
            }
        }

        [Fact]
        public void MainGridStylesTheCellsTheRuleOfItsGridHelperMatches()
        {
            ASPxGridView grid = new ASPxGridView { ID = "MainGridData" };
            // made without its constructor: EMBasePage's opens the application server's channel from the web settings
            Splitter page = (Splitter)FormatterServices.GetUninitializedObject(typeof(Splitter));
            page.Wire(grid);
            // the grid helper as the page's BindGridData sets it up, with a cell rule of the style configuration
            DCGridViewImpl helper = new DCGridViewImpl();
            helper.Grid = grid;
            helper.RowStyleDs = new DataSet();
            DataTable rule = new DataTable();
            foreach (string c in new[] { "FieldName", "FieldValMap", "Expression", "StyleConfig" }) rule.Columns.Add(c);
            rule.Rows.Add("Amount", "<FieldMap key=\"v\">Amount</FieldMap>", "v >= 1000 && v < 5000",
                "<Styles><Style key=\"color\">red</Style></Styles>");
            helper.CellStyleDs = new DataSet();
            helper.CellStyleDs.Tables.Add(rule);
            helper.StyleFieldList = new List<string> { "Amount" };
            typeof(WebPage_DController_DControllersplitter).GetField("DCgrid", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(page, helper);

            DataTable rows = new DataTable();
            rows.Columns.Add("Code");
            rows.Columns.Add("Amount", typeof(decimal));
            rows.Rows.Add("C-1", 500m);
            rows.Rows.Add("C-2", 2500m);
            rows.Rows.Add("C-3", 9000m);
            grid.DataSource = rows;
            grid.DataBind();
            StringWriter html = new StringWriter();
            grid.RenderControl(new HtmlTextWriter(html));
            MatchCollection cells = Regex.Matches(html.ToString(), "<td([^>]*)>([^<]*)</td>");

            Assert.Equal(6, cells.Count);
            Assert.Equal("C-2", cells[2].Groups[2].Value);
            Assert.Contains("color:red", cells[3].Groups[1].Value);
            Assert.DoesNotContain("color", cells[1].Groups[1].Value + cells[2].Groups[1].Value + cells[5].Groups[1].Value);
        }
    }
}
