/*
 * Exercises EMGrid, which renders a DataSet as HTML table controls. Assigning SourceData builds
 * one style entry and one event entry per source column, and styles, rules and events added
 * afterwards change how Create renders the header and content cells. WidthInfo XML applies saved
 * widths and visibility to those entries. Read-only grids render text cells, while edit grids
 * render inputs, selects and checkboxes. The last test saves a named DEV layout through
 * EMGridLoayoutOperator, with its data access replaced by the in-memory double.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Web.UI.HtmlControls;
using MelsaNia.DrataFen.Rule;
using MilaVan;
using Xunit;

namespace MinoLix.Tests.Entity
{
    public class GridTests
    {
        /// <summary>
        /// The three columns are string, decimal and bool; withRows false gives the schema with no
        /// rows.
        /// </summary>
        static DataSet Source(bool withRows)
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add();
            t.Columns.Add("名称", typeof(string));
            t.Columns.Add("金额", typeof(decimal));
            t.Columns.Add("启用", typeof(bool));
            if (withRows)
            {
                t.Rows.Add("甲", 1234.5m, true);
                t.Rows.Add("乙", 0m, false);
            }
            return ds;
        }

        [Fact]
        public void ReadOnlyGridRendersOneRowPerDataRowWithTypedCells()
        {
            // The culture is pinned to invariant so that the expected "1,234.5000" does not depend
            // on the machine's settings; the original is restored in finally.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                EMGrid grid = new EMGrid();
                grid.ID = "g";
                grid.IsEditGrid = false;
                grid.SourceData = Source(true);
                ControlStyle money = new ControlStyle();
                money.NumFormat = true;
                grid.AddControlStyleSet("金额", money);
                grid.Create();

                HtmlTable content = grid.ContentTab;
                Assert.Equal("g_ContentTab", content.ID);
                Assert.Equal(2, content.Rows.Count);
                // With NumFormat, 1234.5 is shown with a group separator and four decimals and
                // aligned right, while zero is shown as "0".
                Assert.Equal("1,234.5000", content.Rows[0].Cells[1].InnerText);
                Assert.Equal("right", content.Rows[0].Cells[1].Align);
                Assert.Equal("0", content.Rows[1].Cells[1].InnerText);
                // Bool cells are shown by the CSS class checked or unchecked instead of by text.
                Assert.Equal("checked", content.Rows[0].Cells[2].Attributes["class"]);
                Assert.Equal("unchecked", content.Rows[1].Cells[2].Attributes["class"]);
                Assert.Equal("EMGridContentRowCellCss", content.Rows[0].Cells[0].Attributes["class"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EmptySourceGetsAHiddenPlaceholderTable()
        {
            EMGrid grid = new EMGrid();
            grid.ID = "g";
            grid.IsEditGrid = false;
            grid.SourceData = Source(false);
            grid.Create();

            // With no rows, the content table stays empty and the last child of FatherDiv is a
            // hidden div, id grid ID plus "verDiv", holding a one-row table.
            Assert.Empty(grid.ContentTab.Rows);
            HtmlGenericControl hidden = (HtmlGenericControl)grid.FatherDiv.Controls[grid.FatherDiv.Controls.Count - 1];
            Assert.Equal("gverDiv", hidden.ID);
            Assert.Equal("none", hidden.Style["display"]);
            Assert.Single(((HtmlTable)hidden.Controls[0]).Rows);
        }

        [Fact]
        public void AssigningTheSourceResetsEveryColumnStyle()
        {
            EMGrid grid = new EMGrid();
            ControlStyle narrow = new ControlStyle();
            narrow.Width = 50;
            grid.AddControlStyleSet("金额", narrow);

            // Assigning the source replaces the style set, so the width of 50 set above is lost:
            // every column gets width -1, there is one entry per source column (3), and every
            // column gets a sortable event entry.
            grid.SourceData = Source(true);

            Assert.Equal(-1, grid.ControlHeadStyleSet["金额"].Width);
            Assert.Equal(3, grid.ControlHeadStyleSet.Count);
            Assert.True(grid.ColumnEventSet["名称"].Sortable);
        }

        [Fact]
        public void StylesSetAfterTheSourceHideAndSizeHeaderAndContentCells()
        {
            EMGrid grid = new EMGrid();
            grid.ID = "g";
            grid.IsEditGrid = false;
            grid.SourceData = Source(true);
            // These changes are made after SourceData and so survive; a hidden column gets width
            // 0px and display none in both the header and the content cells.
            grid.ControlHeadStyleSet["名称"].Visible = false;
            grid.ControlHeadStyleSet["金额"].Width = 50;
            grid.Create();

            HtmlTableCellCollection head = HeadTable(grid).Rows[0].Cells;
            Assert.Equal("none", head[0].Style["display"]);
            Assert.Equal("50px", head[1].Width);
            HtmlTableRow first = grid.ContentTab.Rows[0];
            Assert.Equal("0px", first.Cells[0].Width);
            Assert.Equal("none", first.Cells[0].Style["display"]);
            Assert.Equal("50px", first.Cells[1].Width);
        }

        /// <summary>
        /// Finds the header div by the id grid ID plus "_HeadDiv" and returns its first child as
        /// the table, or null if FatherDiv has no such div.
        /// </summary>
        static HtmlTable HeadTable(EMGrid grid)
        {
            foreach (System.Web.UI.Control c in grid.FatherDiv.Controls)
                if (c.ID == grid.ID + "_HeadDiv")
                    return (HtmlTable)c.Controls[0];
            return null;
        }

        [Fact]
        public void SavedWidthInfoSetsWidthAndVisibilityPerColumn()
        {
            EMGrid grid = new EMGrid();
            grid.SourceData = Source(true);
            // A width of 0px hides a column, as does isVisible false. A column with a nonzero
            // width and no isVisible stays visible. The entry for 旧列, which is not a source
            // column, is ignored and adds no key.
            grid.WidthInfo = "<cols>"
                + "<col名称><FieldName>名称</FieldName><width>0px</width></col名称>"
                + "<col金额><FieldName>金额</FieldName><width>120px</width><isVisible>false</isVisible></col金额>"
                + "<col启用><FieldName>启用</FieldName><width>80px</width></col启用>"
                + "<col旧><FieldName>旧列</FieldName><width>30px</width></col旧>"
                + "</cols>";

            Assert.False(grid.ControlHeadStyleSet["名称"].Visible);
            Assert.Equal(120, grid.ControlHeadStyleSet["金额"].Width);
            Assert.False(grid.ControlHeadStyleSet["金额"].Visible);
            Assert.Equal(80, grid.ControlHeadStyleSet["启用"].Width);
            Assert.True(grid.ControlHeadStyleSet["启用"].Visible);
            Assert.False(grid.ControlHeadStyleSet.ContainsKey("旧列"));
        }

        [Fact]
        public void EditGridBuildsTheControlsItsRulesAndEventsAskFor()
        {
            EMGrid grid = new EMGrid();
            grid.ID = "g";
            grid.SourceData = Source(true);
            ControlCreateRule choice = new ControlCreateRule();
            // The second row holds 乙, so the second of the two items is the one selected.
            choice.AddChoseControlInfo("名称", ControlType.Select);
            choice.AddChoseControlItemInfo("名称", "甲方", "甲");
            choice.AddChoseControlItemInfo("名称", "乙方", "乙");
            grid.AddControlRuleSet("名称", choice);
            ControlCreateRule locked = new ControlCreateRule();
            locked.IsReadOnly = true;
            // IsReadOnly is rendered as readonly="True", and the onchange handler comes from
            // AddCellControlEvent on the same column.
            grid.AddControlRuleSet("金额", locked);
            grid.AddCellControlEvent("金额", DrataFenEventType.onchange, "amountChanged");
            grid.Create();

            HtmlTableRow second = grid.ContentTab.Rows[1];
            HtmlSelect select = (HtmlSelect)second.Cells[0].Controls[0];
            Assert.Equal(2, select.Items.Count);
            Assert.True(select.Items[1].Selected);
            Assert.False(select.Items[0].Selected);
            HtmlInputText amount = (HtmlInputText)second.Cells[1].Controls[0];
            Assert.Equal("0", amount.Value);
            Assert.Equal("True", amount.Attributes["readonly"]);
            Assert.Equal("amountChanged", amount.Attributes["onchange"]);
            HtmlInputCheckBox flag = (HtmlInputCheckBox)second.Cells[2].Controls[0];
            Assert.False(flag.Checked);
            // A checkbox's onclick calls the grid ID plus "CellClick", passing the zero-based row
            // (1), the column (2) and the element.
            Assert.Equal("gCellClick(1,2,this)", flag.Attributes["onclick"]);
        }

        [Fact]
        public void DevLayoutSavedByNameIsStoredUnderThatName()
        {
            // WebGridLayoutConfig.ashx saves a DEV grid's layout under the name the user gives it and loads it by that name
            MinoLix.Tests.Fakes.InMemoryDataAccess.UseLocalConnectionString();
            // The double holds the table the DAO queries; GNID is typed Int32 through the
            // "name:type" form, and the other columns are strings.
            var data = new MinoLix.Tests.Fakes.InMemoryDataAccess();
            data.Add("EMWebGridLayoutConfig", "GNID:Int32", "UserID", "GridLayoutName", "DEVGridLayout");
            var layouts = new MinoLix.BL.GridLoayout.EMGridLoayoutOperator();
            // The operator's private dbser field holds its DAO, which is pointed at the double so
            // that the save is recorded instead of sent to a server.
            MinoLix.Tests.Fakes.InMemoryDataAccess.Attach((MinoLix.DA.GridLoayoutDAL.EMGridLoayoutServer)typeof(MinoLix.BL.GridLoayout.EMGridLoayoutOperator)
                .GetField("dbser", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(layouts), data);

            string errMsg;
            Assert.True(layouts.SaveDevGridLayout("合同列表", "u1", "<layout/>", out errMsg), errMsg);
            // Assert.Single requires exactly one executed command, and the saved name and layout
            // are read back from its parameters by name.
            var insert = Assert.Single(data.Executed);
            Assert.Equal("合同列表", MinoLix.Tests.Fakes.InMemoryDataAccess.Param(insert.Value, "@GridLayoutName"));
            Assert.Equal("<layout/>", MinoLix.Tests.Fakes.InMemoryDataAccess.Param(insert.Value, "@DEVGridLayout"));
        }
    }
}
