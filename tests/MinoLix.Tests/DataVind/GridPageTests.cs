using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using DevExpress.Web;
using MinoLix.GridView;
using Xunit;

namespace MinoLix.Tests.DataVind
{
    /// <summary>
    /// Grids of the web pages given rows, their event handlers wired as the markup wires them, rendered by the
    /// DevExpress stand-in.
    /// </summary>
    public class GridPageTests
    {
        static string Render(Control control)
        {
            StringWriter html = new StringWriter();
            control.RenderControl(new HtmlTextWriter(html));
            return html.ToString();
        }

        [Fact]
        public void MainGridOfTheDataControllerStylesTheCellsItsRuleMatches()
        {
            // DControllersplitter.aspx.cs: MainGridData_HtmlDataCellPrepared hands each cell to its DCGridViewImpl
            ASPxGridView grid = new ASPxGridView { ID = "MainGridData" };
            DCGridViewImpl helper = new DCGridViewImpl();
            helper.Grid = grid;
            DataTable rule = new DataTable();
            foreach (string c in new[] { "FieldName", "FieldValMap", "Expression", "StyleConfig" }) rule.Columns.Add(c);
            rule.Rows.Add("Amount", "<FieldMap key=\"v\">Amount</FieldMap>", "v >= 1000 && v < 5000",
                "<Styles><Style key=\"color\">red</Style></Styles>");
            helper.CellStyleDs = new DataSet();
            helper.CellStyleDs.Tables.Add(rule);
            helper.StyleFieldList = new List<string> { "Amount" };
            grid.HtmlDataCellPrepared += (sender, e) => helper.GridHtmlDataCellPrepared(e);

            DataTable rows = new DataTable();
            rows.Columns.Add("Code");
            rows.Columns.Add("Amount", typeof(decimal));
            rows.Rows.Add("C-1", 500m);
            rows.Rows.Add("C-2", 2500m);
            rows.Rows.Add("C-3", 9000m);
            grid.DataSource = rows;
            grid.DataBind();
            MatchCollection cells = Regex.Matches(Render(grid), "<td([^>]*)>([^<]*)</td>");

            Assert.Equal(6, cells.Count);
            Assert.Equal("C-2", cells[2].Groups[2].Value);
            Assert.Contains("color:red", cells[3].Groups[1].Value);
            Assert.DoesNotContain("color", cells[1].Groups[1].Value + cells[2].Groups[1].Value + cells[5].Groups[1].Value);
        }
    }
}
