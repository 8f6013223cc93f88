/*
 * Tests what the session pages read. UrlParamTransition decodes a Base64 XmlParam whose elements
 * hold Base64 values, restoring '+' from spaces; EMSessionBaseInfo maps session XML elements to
 * properties; EMLanguageManage picks caption and title texts by ID from an EMUILanguage table in
 * the session language, falling back to Chinese for null or unknown languages and to empty texts,
 * or the caller's defaults, for an unknown ID.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;
using MinoLix.EMData;
using MinoLix.EMSession;
using MinoLix.UrlUtil;
using Mirono.DEO.Typed;
using Xunit;

namespace MinoLix.Tests.Web
{
    /// <summary>
    /// What the session pages (EMBasePage, EMSessionPage) read: the XmlParam of the URL, the session XML, and the
    /// interface text in the user's language.
    /// </summary>
    public class SessionPageRulesTests
    {
        /// <summary>
        /// UTF-8 bytes, then Base64: the encoding used both for each element value and for the
        /// whole XML.
        /// </summary>
        static string B64(string s)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }

        [Fact]
        public void XmlParamIsBase64XmlWhoseElementsHoldBase64Values()
        {
            // "页面?" gives a Base64 text with '+'; form decoding turns it into a space, which the page undoes
            string xml = "<Param><Height>" + B64("600.5") + "</Height><Width>" + B64("800") + "</Width><Title>"
                + B64("页面?") + "</Title></Param>";
            // The whole XML is encoded again, and every '+' turned into a space as form decoding
            // would.
            string fromForm = B64(xml).Replace("+", " ");

            // Decoding happens in the constructor, so a bad XmlParam fails here and not at the
            // first lookup.
            UrlParamTransition param = new UrlParamTransition(fromForm);

            Assert.True(param.Contains("Height"));
            Assert.Equal("600.5", param.GetParamValue("Height"));
            Assert.Equal("800", param.GetParamValue("Width"));
            Assert.Equal("页面?", param.GetParamValue("Title"));
            // Contains is false for an element the XML lacks.
            Assert.False(param.Contains("GUID"));
            // The static DecodeParam decodes a single value with the same space-to-'+'
            // restoration.
            Assert.Equal("页面?", UrlParamTransition.DecodeParam(B64("页面?").Replace("+", " ")));
        }

        [Fact]
        public void XmlParamThatIsNoBase64FailsAsTheObjectIsMade()
        {
            // '<' is not a Base64 character, so the constructor throws FormatException.
            Assert.Throws<FormatException>(() => new UrlParamTransition("<Param/>"));
        }

        [Fact]
        public void SessionXmlGivesTheLanguageUserAndDepartment()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<EMSession><Language>English</Language><AppID>app1</AppID><CurrentUser>u7</CurrentUser>"
                + "<DeptCode>D2</DeptCode><SessionID>s9</SessionID></EMSession>");

            // CurrentUser maps to CurrentUserID and DeptCode to DepartmentID; the other elements
            // keep their names.
            EMSessionBaseInfo info = new EMSessionBaseInfo(doc);

            Assert.Equal("English", info.Language);
            Assert.Equal("app1", info.AppID);
            Assert.Equal("u7", info.CurrentUserID);
            Assert.Equal("D2", info.DepartmentID);
            Assert.Equal("s9", info.SessionID);
        }

        static EntitySet<EMUILanguage> Texts()
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add("EMUILanguage");
            // Each language has a caption column and a title column named language plus "_Title".
            foreach (string c in new[] { "English", "Chinese", "English_Title", "Chinese_Title", "FanTi", "FanTi_Title" })
                t.Columns.Add(c, typeof(string));
            t.Columns.Add("ID", typeof(int));
            t.Rows.Add("Save", "保存", "Save it", "保存数据", "保存(繁)", "保存資料", 5);
            ds.AcceptChanges();
            return new EntitySet<EMUILanguage>(ds);
        }

        /// <summary>
        /// Traced for ID 5: English gives Save / Save it, FanTi its two columns, and Chinese, null
        /// or French all give 保存 / 保存数据.
        /// </summary>
        [Theory]
        [InlineData("English", "Save", "Save it")]
        [InlineData("FanTi", "保存(繁)", "保存資料")]
        [InlineData("Chinese", "保存", "保存数据")]
        [InlineData(null, "保存", "保存数据")]
        [InlineData("French", "保存", "保存数据")]
        public void TextComesInTheSessionLanguageWithChineseForAnyOther(string language, string caption, string title)
        {
            string c, t;
            new EMLanguageManage(language, Texts()).getLanguage(5, out c, out t);
            Assert.Equal(caption, c);
            Assert.Equal(title, t);
        }

        [Fact]
        public void UnknownTextIdGivesEmptyTextsOrKeepsTheCallersDefaults()
        {
            EMLanguageManage texts = new EMLanguageManage("English", Texts());
            string c, t;
            // An ID missing from the table sets both out values to "".
            texts.getLanguage(99, out c, out t);
            Assert.Equal("", c);
            Assert.Equal("", t);

            string dc = "默认", dt = "默认标题";
            // The ref variant leaves the caller's defaults unchanged when the ID is missing.
            texts.getLanguageref(99, ref dc, ref dt);
            Assert.Equal("默认", dc);
            Assert.Equal("默认标题", dt);
            // With no language table, a caption lookup gives "" and does not throw.
            Assert.Equal("", new EMLanguageManage("English", null).GetLanguageCaption(5));
        }
    }
}
