/*
 * Fills the datasets a ClientForm reads (field definitions, tabs, group boxes, stored control
 * positions and values), then calls CreateTabPages before ToXml. Each tab's HTML sits
 * Base64-encoded inside the XML, so TabHtml pulls it out and decodes it before the assertions. The
 * tests check layout and positions, mandatory marks, read-only locking of audit and principal
 * fields, and combo item texts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using MinoLix.ClientControlCreator;
using Xunit;

namespace MinoLix.Tests.DataVind
{
    public class ClientFormTests
    {
        /// <summary>
        /// Each spec is "Name" or "Name:Type". The type is resolved as System.&lt;Type&gt;, and a
        /// bare name gives a string column. All columns go into one table of a new DataSet.
        /// </summary>
        static DataSet Table(params string[] columns)
        {
            var ds = new DataSet();
            var t = ds.Tables.Add();
            foreach (var c in columns)
            {
                var parts = c.Split(':');
                t.Columns.Add(parts[0], parts.Length > 1 ? Type.GetType("System." + parts[1]) : typeof(string));
            }
            return ds;
        }

        /// <summary>
        /// AddField fills rows by position, so its values must keep this column order.
        /// </summary>
        static readonly string[] InputColumns =
        {
            "EMGNID:Int32", "EMFieldName", "EMImputType:Int32", "EMDisplayTabSheetID:Int32", "EMSort:Int32",
            "EMFieldVisible:Boolean", "EMCaptionVisible:Boolean", "EMReadOnlyMark:Boolean", "EMMustFillMark:Boolean",
            "EMHasExitEvent:Boolean", "EMLinkKeyField", "Chinese", "English", "FanTi", "IsJoinCalculate:Boolean",
            "ShowSummaryType:Int32", "CalculateFieldList", "CalculateResultField", "EMAttachLableCaption", "SponsorTableReferenceField"
        };

        static void AddField(DataSet input, string name, int type, int tab, int sort, bool visible, bool mandatory, bool readOnly)
        {
            // The row gets GNID 7, a visible caption, no exit event and no link key field. All
            // three language captions are the field name, and it is not joined in calculation.
            // Read-only is placed before mandatory to match the column order, even though the
            // parameters list them the other way round.
            input.Tables[0].Rows.Add(7, name, type, tab, sort, visible, true, readOnly, mandatory, false, "", name, name, name,
                false, DBNull.Value, "", "", "", "");
        }

        static ClientForm Form(DataSet input, DataSet values)
        {
            // Two tabs are defined, with a group box on tab 2 only. One stored position, for
            // lab_qdrq, is 55×22 at (333, 444) under GNID 7.
            var tabs = Table("TabSheetID:Int32", "TabSheetCaption");
            tabs.Tables[0].Rows.Add(1, "基本信息");
            tabs.Tables[0].Rows.Add(2, "附加信息");
            var groups = Table("TabPage:Int32", "Chinese", "English", "FanTi");
            groups.Tables[0].Rows.Add(2, "分组", "Group", "分組");
            var positions = Table("EMGNID:Int32", "ControlID", "ControlLeft:Int32", "ControlTop:Int32", "ControlWidth:Int32", "ControlHeight:Int32");
            positions.Tables[0].Rows.Add(7, "lab_qdrq", 333, 444, 55, 22);
            return new ClientForm
            {
                ControlType = ClientForm.CreateControlType.Main,
                InputUIControl = input,
                DispUIControl = Table("EMGNID:Int32", "EMCaptionVisible:Boolean", "EMSort:Int32", "EMDisplayTabSheetID:Int32",
                    "EMImputType:Int32", "EMLinkKeyField", "EMTableName", "EMSponsorFieldName", "EMFieldName", "Chinese", "English", "FanTi", "EMFieldVisible:Boolean"),
                TabSheetUIControl = tabs,
                GroupBoxcontrolDs = groups,
                ControlPositionDs = positions,
                DVindicatorData = values,
            };
        }

        static string TabHtml(string xml, int tab)
        {
            // A tab's content sits on its own line between CRLFs inside a TabPage element. If the
            // tab is missing, the whole XML becomes the failure message.
            var m = Regex.Match(xml, "<TabPage TabSheetID='" + tab + "'>\\r\\n(.*?)\\r\\n</TabPage>", RegexOptions.Singleline);
            Assert.True(m.Success, xml);
            return Encoding.Default.GetString(Convert.FromBase64String(m.Groups[1].Value));
        }

        [Fact]
        public void RendersEachTabsFieldsFromTheLayout()
        {
            var input = Table(InputColumns);
            // The fields are a mandatory type-1 field, a type-5 date and a hidden remark, placed
            // on tab 1 in sort order 1 to 3.
            AddField(input, "合同名称", 1, 1, 1, true, true, false);
            AddField(input, "签订日期", 5, 1, 2, true, false, false);
            AddField(input, "备注", 1, 1, 3, false, false, false);
            var values = Table("合同名称", "签订日期", "备注");
            values.Tables[0].Rows.Add("采购合同", "2026-12-13", "");

            var form = Form(input, values);
            // GNID 7 matches the layout rows, and "Chinese" picks the caption column.
            form.CreateTabPages(7, "Chinese", "8.0");
            string xml = form.ToXml();

            // Tab 2 holds no field but is still rendered, because the tabs table lists it.
            Assert.Equal(2, form.TabPages.Count);
            Assert.StartsWith("<Form>", xml);
            string first = TabHtml(xml, 1);
            // ids are the spelling of the field names; the mandatory caption is marked; values come from the data
            Assert.Contains("<input name=\"SaveVal\" id=\"htmc\"", first);
            Assert.Contains(">合同名称<font color='red'>*</font></DIV>", first);
            Assert.Contains("value=\"采购合同\" IsMustField=\"True\"", first);
            // the date box takes the right column; its caption sits where the stored position puts it
            Assert.Contains("LEFT:480px;TOP:20px;\" ondrag=\"return false\" CaptionName=\"签订日期\"", first);
            Assert.Contains("Height:22px;Width:55px;POSITION:absolute;LEFT:333px;TOP:444px;\">签订日期</DIV>", first);
            // the hidden field is still rendered, on the next row, not displayed
            Assert.Contains("style=\"z-index:355;display:none;Height:20px;Width:160px;POSITION:absolute;LEFT:120px;TOP:55px;\"", first);
            // the bottom padding sits one row spacing below the lowest control (444 + 22 + 15)
            Assert.Contains("LEFT:20px;TOP:481px;\"></DIV>", first);
            // the group box of tab 2 lands on tab 2 only
            Assert.Contains("分组", TabHtml(xml, 2));
            Assert.DoesNotContain("分组", first);
        }

        [Theory]
        [InlineData("审核标志", false, false, true)]
        [InlineData("审核标志", true, false, false)]
        [InlineData("责任人", false, false, true)]
        [InlineData("责任人", false, true, false)]
        [InlineData("合同名称", false, false, false)]
        public void AuditFlagAndPrincipalStayLockedUnlessAllowed(string field, bool allowChecked, bool allowModifyPrincipal, bool locked)
        {
            // An audit-flag field stays locked unless AllowChecked is set, and a principal field
            // unless AllowModifyPrincipal is set. An ordinary field is never locked. Locking shows
            // as a readonly attribute together with the gray #D4D0C8.
            var input = Table(InputColumns);
            AddField(input, field, 1, 1, 1, true, false, false);
            var form = Form(input, Table(field));
            form.AllowChecked = allowChecked;
            form.AllowModifyPrincipal = allowModifyPrincipal;
            form.CreateTabPages(7, "Chinese", "8.0");
            string html = TabHtml(form.ToXml(), 1);
            Assert.Equal(locked, html.Contains("readonly=\" true\""));
            Assert.Equal(locked, html.Contains("#D4D0C8"));
        }

        [Fact]
        public void FixedLanguageComboFallsBackToTheStoredTexts()
        {
            var input = Table(InputColumns);
            // These columns are added after the fixed ones, so AddField's positional values still
            // fit. They stay empty until set below.
            input.Tables[0].Columns.Add("EMComboItemsText");
            input.Tables[0].Columns.Add("EMDictID");
            AddField(input, "币种", 18, 1, 1, true, false, false);
            input.Tables[0].Rows[0]["EMComboItemsText"] = "人民币,美元";
            var values = Table("币种");
            values.Tables[0].Rows.Add("美元");
            var form = Form(input, values);
            // the language list of the field is shorter than its items
            var languages = Table("EMFieldName", "Chinese");
            languages.Tables[0].Rows.Add("币种", "RMB");
            // The language lists are keyed by GNID as a string. The first item takes RMB from the
            // list, and the second falls back to its stored text.
            form.ComboBox = new ComboBoxDataImpl { IsFixComboLanguage = true, FixComboValueLanguage = new Dictionary<string, DataSet> { { "7", languages } } };
            form.CreateTabPages(7, "Chinese", "8.0");
            string html = TabHtml(form.ToXml(), 1);
            // the data of the select goes out escaped in its attribute
            Assert.Contains("&lt;selT>人民币&lt;/selT>&lt;selV>RMB&lt;/selV>", html);
            Assert.Contains("&lt;selT>美元&lt;/selT>&lt;selV>美元&lt;/selV>", html);
        }
    }
}
