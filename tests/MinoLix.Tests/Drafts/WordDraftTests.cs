/*
 * Builds a contract draft with AsposeWordDraftCreator, writes it to a Word file and reads it back
 * with Aspose.Words to check text, run formatting, the goods table and the page setup. Creator
 * sets the template, numbering rule, clauses, clause parts, variables, free-variable values and
 * style model into the creator's non-public fields by reflection, then sets the master and detail
 * data through its public members. WriteAndReadBack runs the creator with a fresh temporary folder
 * as the current directory, so whatever it writes there is removed with that folder.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Aspose.Words;
using Aspose.Words.Tables;
using MinoLix.Biz.FormatDraft;
using Xunit;

namespace MinoLix.Tests.Drafts
{
    public class WordDraftTests
    {
        /// <summary>
        /// Returns one unnamed table whose columns are all strings; each row array must match the
        /// columns in count and order.
        /// </summary>
        static DataSet Set(string[] columns, params object[][] rows)
        {
            var ds = new DataSet();
            var t = ds.Tables.Add();
            foreach (var c in columns) t.Columns.Add(c);
            foreach (var r in rows) t.Rows.Add(r);
            return ds;
        }

        /// <summary>A template with a title, a numbered body clause holding a free and a system variable, and a goods table,
        /// for a contract record (合同表) with its goods (合同物表).</summary>
        static AsposeWordDraftCreator Creator(string partyB)
        {
            var creator = new AsposeWordDraftCreator();
            var given = new[]
            {
                Tuple.Create("TemplateDS", Set(new[] { "纸张类型", "Orientation", "TopMargin", "BottomMargin", "LeftMargin", "RightMargin", "HeaderDistance", "FooterDistance" },
                    new object[] { "1", "1", "25.4", "25.4", "31.75", "31.75", "12.7", "12.7" })),
                Tuple.Create("ContractDraftNumberRuleDS", Set(new[] { "排序规则", "编号前缀", "编号后缀", "是否自增" }, new object[] { "一", "第", "条", "True" })),
                Tuple.Create("ItemDS", Set(new[] { "条款职责", "条款编号", "条款类型", "与上一表格相连" },
                    new object[] { "标题", "1", "文本条款", null }, new object[] { "正文", "2", "文本条款", null }, new object[] { "过渡段", "3", "草案商品表格条款", "False" })),
                Tuple.Create("ItemPartDS", Set(new[] { "条款编号", "排序编号", "条款段类型", "条款段内容", "是否新建段落", "变量编号" },
                    new object[] { "1", "1", "文本", "采购合同", "False", null },
                    new object[] { "2", "1", "文本", "甲方：", "False", null },
                    new object[] { "2", "2", "变量", "", "False", "1" },
                    new object[] { "2", "3", "文本", "，乙方：", "False", null },
                    new object[] { "2", "4", "变量", "", "False", "2" },
                    new object[] { "3", "1", "变量", "名称", "False", "3" },
                    new object[] { "3", "2", "变量", "数量", "False", "4" })),
                Tuple.Create("VariableDS", Set(new[] { "变量编号", "变量性质", "变量名称", "长度", "引用表格名称", "引用表格列名称" },
                    new object[] { "1", "自由变量", "甲方", "10", null, null }, new object[] { "2", "系统变量", "乙方名称", "10", "合同表", "乙方名称" },
                    new object[] { "3", "系统变量", "名称", "10", "合同物表", "名称" }, new object[] { "4", "系统变量", "数量", "10", "合同物表", "数量" })),
                Tuple.Create("EMFromatTemplateVariablePacketDS", Set(new[] { "FormatTemplateID", "FormatVarValList" },
                    new object[] { "T1", "<es><freevar id=\"1\">北京公司</freevar></es>" })),
                Tuple.Create("ModelStyleDs", Set(new[] { "条款编号", "itemDuty", "fontName", "fontSize", "fontUnderLine", "fontBold", "TextAlign", "SpecialIndent", "SpecialStyle", "LeftIndent", "RightIndent" },
                    new object[] { null, "标题", "黑体", "16", "False", "True", "0", "0", "0", "0", "0" },
                    new object[] { null, "正文", "宋体", "12", "False", "False", "1", "0", "0", "0", "0" },
                    new object[] { null, "过渡段", "宋体", "10", "False", "False", "1", "0", "0", "0", "0" })),
            };
            // The names must match the creator's non-public instance fields exactly; if one is
            // renamed, GetField returns null and SetValue throws a NullReferenceException.
            foreach (var g in given)
                typeof(AsposeWordDraftCreator).GetField(g.Item1, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(creator, g.Item2);
            // System variables read their values by table and column name: variable 2 reads 乙方名称
            // from the master row of 合同表, and variables 3 and 4 read the goods columns from 合同物表.
            creator.MasterTableName = "合同表";
            creator.MasterTableInfoDS = Set(new[] { "乙方名称" }, new object[] { partyB });
            // detailTableName and DetailTableInfoDS are parallel arrays, so the name at index 0
            // belongs to the data set at index 0.
            creator.detailTableName = new[] { "合同物表" };
            creator.DetailTableInfoDS = new[] { Set(new[] { "名称", "数量" }, new object[] { "螺栓", "100" }, new object[] { "螺母", "200" }) };
            return creator;
        }

        static Document WriteAndReadBack(AsposeWordDraftCreator creator)
        {
            string dir = Path.Combine(Path.GetTempPath(), "g1draft-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string old = Directory.GetCurrentDirectory();
            // The previous directory is restored in finally before the folder is deleted, so later
            // code never runs in a removed directory.
            Directory.SetCurrentDirectory(dir);
            try
            {
                string file = creator.CreatDraftWord();
                Assert.True(File.Exists(file));
                // The document is loaded into memory first, so the file can be deleted before the
                // document is returned.
                var doc = new Document(file);
                File.Delete(file);
                return doc;
            }
            finally
            {
                Directory.SetCurrentDirectory(old);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DraftIsWrittenFromTheTemplateAndReadsBack()
        {
            Document doc = WriteAndReadBack(Creator("上海公司"));
            Body body = doc.FirstSection.Body;
            // Empty paragraphs are dropped, so the indexes below count only paragraphs that have
            // text.
            var paragraphs = body.ChildNodes.OfType<Paragraph>().Select(p => p.GetText().TrimEnd('\r')).Where(t => t.Length > 0).ToList();

            // The title clause carries no number. The body clause gets 第一条, built from the prefix
            // 第, the sequence 一 and the suffix 条 of the numbering rule.
            Assert.Equal("采购合同", paragraphs[0]);
            // the system variable is filled up to its length (10) with wide spaces
            Assert.Equal("第一条    甲方：北京公司，乙方：上海公司　　　　　　", paragraphs[1]);

            // First needs a run whose text is exactly the clause number, so the number must be
            // written as a run of its own.
            Run number = body.ChildNodes.OfType<Paragraph>().SelectMany(p => p.Runs).First(r => r.Text == "第一条");
            Assert.True(number.Font.Bold);
            Run freeVar = body.ChildNodes.OfType<Paragraph>().SelectMany(p => p.Runs).First(r => r.Text == "北京公司");
            // The free variable's value comes from the packet (freevar id 1), is underlined, and
            // takes the font of the 正文 style.
            Assert.Equal(Underline.Single, freeVar.Font.Underline);
            Assert.Equal("宋体", freeVar.Font.Name);

            // Single demands exactly one table in the body; the title and body clauses must not
            // produce tables.
            Table goods = body.ChildNodes.OfType<Table>().Single();
            var cells = goods.Rows.Select(r => string.Join("|", r.Cells.Select(c => c.GetText().TrimEnd('\r')))).ToList();
            Assert.Equal(new[] { "名称|数量", "螺栓|100", "螺母|200" }, cells);
            // The header row has an exact height and its cells have a single bottom border.
            Assert.Equal(HeightRule.Exactly, goods.FirstRow.RowFormat.HeightRule);
            Assert.Equal(LineStyle.Single, goods.FirstRow.Cells.First().CellFormat.Borders.Bottom.LineStyle);

            PageSetup page = doc.FirstSection.PageSetup;
            // 纸张类型 "1" gives A4, and the margins are given in millimetres and read back in points:
            // 25.4 mm is 72 pt and 31.75 mm is 90 pt, at 72 pt per 25.4 mm.
            Assert.Equal(PaperSize.A4, page.PaperSize);
            Assert.Equal(72.0, page.TopMargin, 1);
            Assert.Equal(90.0, page.LeftMargin, 1);
        }

        [Fact]
        public void EmptySystemVariableBecomesAFillInLine()
        {
            // With an empty master value, the system variable becomes a blank fill-in line; it is
            // the last part of its clause, so the paragraph mark follows it directly.
            Document doc = WriteAndReadBack(Creator(""));
            string text = doc.FirstSection.Body.GetText();
            // a length of 10 gives 10 wide spaces
            Assert.Contains("乙方：" + new string('　', 10) + "\r", text);
        }
    }
}
