using System;
using System.Data;
using System.Net;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.Drafts
{
    /// <summary>
    /// The contract-draft pages opened on the web site as the README starts it, and the caption rule the report grids
    /// share (TranslateDataSet).
    /// </summary>
    [Collection("web site")]
    public class DraftPageTests : SiteTest
    {
        public DraftPageTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void DraftPageWithoutItsOneTimeLinkGoesToTheErrorPage()
        {
            // EMFormatDraft: no DraftGUID is no valid user, so the item-part page of a layout cell sends the browser to ErrorMsg.aspx
            using (HttpWebResponse answer = site.Get("WebPage/FormatHTDraft/LayOutCellItemPart.aspx"))
                Assert.Equal("/WebPage/ErrorMsg.aspx", answer.ResponseUri.AbsolutePath);
        }

        [Fact]
        public void DraftPageWhoseOneTimeLinkCannotBeCheckedGoesToTheErrorPage()
        {
            // EMFormatDraft: the check of the link asks the application server, which is not running here; the failed
            // check rejects the request as a link found unknown does
            using (HttpWebResponse answer = site.Get("WebPage/FormatHTDraft/LayOutCellItemPart.aspx?DraftGUID=d1"))
                Assert.Equal("/WebPage/ErrorMsg.aspx", answer.ResponseUri.AbsolutePath);
        }

        [Fact]
        public void ReportCaptionsComeFromTheFirstMatchingFieldAndAnEmptySetChangesNothing()
        {
            DataSet report = new DataSet();
            DataTable t = report.Tables.Add("R");
            t.Columns.Add("Amount");
            t.Columns.Add("Note").Caption = "note";

            DataSet none = new DataSet();
            none.Tables.Add("L").Columns.Add("FieldName");
            none.Tables[0].Columns.Add("FieldCaption");
            TranslateDataSet.ModifyDataSetCaption_Language(report, none);
            Assert.Equal("Amount", t.Columns["Amount"].Caption);

            DataSet lang = none.Clone();
            lang.Tables[0].Rows.Add("Amount", "金额");
            lang.Tables[0].Rows.Add("Amount", "数额");
            TranslateDataSet.ModifyDataSetCaption_Language(report, lang);
            Assert.Equal("金额", t.Columns["Amount"].Caption);
            Assert.Equal("note", t.Columns["Note"].Caption);
        }

        [Fact]
        public void BrowsedDraftsFreeTableShowsTheTextOfItsStoredCells()
        {
            // made without its constructor, as the page's load needs the application server; a free table clause (5) of
            // two columns, whose body the draft's variable values hold
            var page = (WebPage_FormatHTDraft_DraftTemplatePreViewPage)System.Runtime.Serialization.FormatterServices
                .GetUninitializedObject(typeof(WebPage_FormatHTDraft_DraftTemplatePreViewPage));
            var values = new System.Xml.XmlDocument();
            values.LoadXml("<es><freeItem id=\"5\"><tbody><tr><td>螺栓</td><td><b>100</b></td></tr></tbody></freeItem></es>");
            DataSet style = new DataSet();
            style.Tables.Add().Columns.Add("条款编号", typeof(int));
            style.Tables[0].Columns.Add("TextAlign");
            style.Tables[0].Columns.Add("fontSize");
            style.Tables[0].Rows.Add(5, "1", "12");
            DataSet parts = new DataSet();
            parts.Tables.Add().Columns.Add("条款编号", typeof(int));
            parts.Tables[0].Columns.Add("变量编号", typeof(int));
            parts.Tables[0].Rows.Add(5, 1);
            parts.Tables[0].Rows.Add(5, 2);
            DataSet vars = new DataSet();
            vars.Tables.Add().Columns.Add("条款编号", typeof(int));
            foreach (string column in new[] { "变量编号", "长度" }) vars.Tables[0].Columns.Add(column, typeof(int));
            foreach (string column in new[] { "变量性质", "变量类型", "变量名称" }) vars.Tables[0].Columns.Add(column);
            vars.Tables[0].Rows.Add(5, 1, 10, "自由变量", "文本", "名称");
            vars.Tables[0].Rows.Add(5, 2, 5, "自由变量", "文本", "数量");
            foreach (var field in new[] { Tuple.Create("OpenType", (object)"Browse"), Tuple.Create("varValueXml", (object)values),
                Tuple.Create("UsingStyleTemplateDS", (object)style), Tuple.Create("ItemPartDS", (object)parts), Tuple.Create("ItemPartVarDS", (object)vars) })
                typeof(WebPage_FormatHTDraft_DraftTemplatePreViewPage).GetField(field.Item1, BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(page, field.Item2);
            var item = new HtmlGenericControl("div");
            typeof(WebPage_FormatHTDraft_DraftTemplatePreViewPage).GetMethod("CreatItemFreeTable", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(page, new object[] { item, 5, "过渡段", false });
            string table = ((LiteralControl)item.Controls[0]).Text;
            Assert.Contains(">名称</td>", table);
            Assert.Contains("<tbody><tr><td>螺栓</td><td>100</td></tr></tbody>", table);
        }
    }
}
