/*
 * Opens upload, budget and prompt pages of the running site through the shared host and checks
 * what they render. Upload posts a page's own form back as multipart data. It first fetches the
 * page's view state, then sends it with the upload button's field and, optionally, a file part
 * whose content is plain text. The budget test skips the page's load and calls its non-public
 * layout method by reflection on an object built without a constructor.
 */
using System;
using System.Net;
using System.Text;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.PagesSZ
{
    /// <summary>
    /// Pages S-Z opened on the web site as the README starts it (the web tests' host; the runner runs the classes
    /// one after another, so no two sites run at once).
    /// </summary>
    [Collection("web site")]
    public class PagesSZTests : SiteTest
    {
        public PagesSZTests(WebSiteTests.Site site) : base(site)
        {
        }

        // posts the page's own form back with the upload button pressed and, if given, a file
        string Upload(string path, string fileName)
        {
            // The view state from a fresh request is sent back so ASP.NET handles the post as a
            // postback of that page.
            string viewState = site.ViewState(path);
            // A GUID in the boundary keeps it from appearing inside any part's content.
            string boundary = "----sz" + Guid.NewGuid().ToString("N");
            StringBuilder body = new StringBuilder();
            body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"__VIEWSTATE\"\r\n\r\n" + viewState + "\r\n");
            // Sending the button's name with its caption as value tells ASP.NET which button was
            // pressed, so its click handler runs.
            body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"cmdSaveClick\"\r\n\r\n上传\r\n");
            // With a null fileName no file part is sent at all, which is how the first theory row
            // gets the missing-file message.
            if (fileName != null)
                body.Append("--" + boundary + "\r\nContent-Disposition: form-data; name=\"File1\"; filename=\"" + fileName
                    + "\"\r\nContent-Type: application/octet-stream\r\n\r\nnot a picture\r\n");
            // The final boundary ends with "--", which closes the multipart body.
            body.Append("--" + boundary + "--\r\n");
            using (HttpWebResponse answer = site.Send(path, body.ToString(), "multipart/form-data; boundary=" + boundary, true))
                return WebSiteTests.Site.Text(answer);
        }

        [Fact]
        public void FlowNavUploadPageShowsItsFileField()
        {
            string page = site.Open("WebPage/FlowNavConfig/UpLoadAppendImg.aspx");
            Assert.Contains("type=\"file\"", page);
            Assert.Contains("multipart/form-data", page);
        }

        /// <summary>
        /// The first row sends no file part; the second sends a .png name to a page that takes only
        /// GIF.
        /// </summary>
        [Theory]
        [InlineData("WebPage/FlowNavConfig/UpLoadAppendImg.aspx", null, "请选择要上传的文件！")]
        [InlineData("WebPage/FlowNavConfig/UpLoadFunImg.aspx", "nav.png", "只能上传 GIF 格式！")]
        public void FlowNavUploadRefusesAMissingOrNonGifFile(string path, string fileName, string message)
        {
            string page = Upload(path, fileName);
            Assert.Contains("alert('" + message + "')", page);
            Assert.DoesNotContain("HideYM", page);
        }

        [Fact]
        public void WorkflowUploadInImageModeRefusesANonPictureOnItsPostBack()
        {
            // OpenMode=Img puts the page into its picture-only check, so a .txt name is refused
            // when posted back.
            string page = Upload("WF/UploadFile.aspx?OpenMode=Img", "notes.txt");
            Assert.Contains("alert('只能上传 BMP、GIF、JPG、PNG、ICO、TIF格式！')", page);
            Assert.DoesNotContain("AfterUpLoad", page);
        }

        [Fact]
        public void BudgetStatisticsMasterRecordLayoutEncodesTheRecordsValues()
        {
            // made without its constructor, as the page's load needs the application server
            var page = (WebPage_Budget_ViewBudgetStastics)System.Runtime.Serialization.FormatterServices
                .GetUninitializedObject(typeof(WebPage_Budget_ViewBudgetStastics));
            // The table name MCMasterRecord and the column name are what the [@部门] placeholder in
            // the layout is matched against.
            var record = new System.Data.DataTable("MCMasterRecord");
            record.Columns.Add("部门");
            record.Rows.Add("R<D");
            page.dsBudgetStatInfo = new System.Data.DataSet();
            page.dsBudgetStatInfo.Tables.Add(record);
            // ReplaceLayOut is non-public and is reached by reflection; [@部门] is replaced by the
            // row's value R<D, which comes back HTML-encoded as R&lt;D.
            object layout = typeof(WebPage_Budget_ViewBudgetStastics)
                .GetMethod("ReplaceLayOut", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(page, new object[] { "<td>[@部门]</td>" });
            Assert.Equal("<td>R&lt;D</td>", layout);
        }

        [Fact]
        public void WorkFlowPromptPageSetsItsTitle()
        {
            // The \s* allows whitespace around the title text as the page writes it.
            Assert.Matches("<title>\\s*西岭科技--提示信息\\s*</title>", site.Open("WorkFlow/PromptInfo.aspx"));
        }
    }
}
