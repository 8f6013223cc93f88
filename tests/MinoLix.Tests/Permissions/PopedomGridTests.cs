/*
 * Builds a rights grid from a single row with SetPopdom.CreatPopdomGrid and checks its
 * management-grade cell. That cell must be a select offering an empty choice plus grades A to E,
 * with the row's grade already selected.
 */
using System.Data;
using System.Linq;
using System.Web.UI.HtmlControls;
using MilaVan;
using Xunit;

namespace MinoLix.Tests.Permissions
{
    /// <summary>The grid of a role's rights on the set-rights page (SetPopdom).</summary>
    public class PopedomGridTests
    {
        [Fact]
        public void ManageGradeIsChosenFromAToE()
        {
            DataSet rights = new DataSet();
            DataTable t = rights.Tables.Add();
            t.Columns.Add("功能编号", typeof(int));
            t.Columns.Add("功能名称", typeof(string));
            t.Columns.Add("管理", typeof(string));
            t.Rows.Add(104, "合同", "C");

            EMGrid grid = new SetPopdom().CreatPopdomGrid(rights, "PopdomGridRight", 800, 600);

            // Single fails unless the cell holds exactly one select control.
            HtmlSelect grade = grid.ContentTab.Rows[0].Cells[2].Controls.OfType<HtmlSelect>().Single();
            Assert.Equal(new[] { "", "A", "B", "C", "D", "E" }, grade.Items.Cast<System.Web.UI.WebControls.ListItem>().Select(i => i.Value));
            Assert.Equal("C", grade.Value);
        }
    }
}
