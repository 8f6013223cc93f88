using System;
using System.Net;
using System.Security;
using System.Xml;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.DataVind
{
    /// <summary>
    /// The data-maintenance pages and handlers opened on the web site as the README starts it (the web tests' host).
    /// </summary>
    [Collection("web site")]
    public class DataVindSiteTests : SiteTest
    {
        public DataVindSiteTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void DetailGridHandlerAnswersTheRowsTheDataHandlerKeptForItsKey()
        {
            // the data handler keeps the rows in the site's temporary store under the key; the detail grid handler
            // (through EMBizHandler.ashx) reads them back as the grid's JSON
            string key = Guid.NewGuid().ToString("N");
            string rows = "<NewDataSet><Detail><Code>A-1</Code><Amount>5</Amount></Detail></NewDataSet>";
            using (HttpWebResponse answer = site.Send("DVindicationHandler.ashx", "<root><ExecMode>SaveBookMarkSourceDataCache</ExecMode><strGUID>"
                + key + "</strGUID><strMasterDataXml>" + SecurityElement.Escape(rows) + "</strMasterDataXml></root>"))
                Assert.Equal("", WebSiteTests.Site.Text(answer));
            using (HttpWebResponse answer = site.Get("EMBizHandler.ashx?bizType=DetailDvindicationHandler&XMLFileName=" + key
                + "&FunCode=5&MasterfunId=6&HunLV=1"))
                Assert.Matches("^\\{\"total\":1,\"page\":1,\"records\":1,\"rows\":\\[\\s*\\{\\s*\"Code\": \"A-1\",\\s*\"Amount\": \"5\"\\s*\\}\\s*\\]\\}$",
                    WebSiteTests.Site.Text(answer));
        }

        [Fact]
        public void DetailGridRowAnswersACellWithAnAmpersandAsXmlTheClientReads()
        {
            // the data handler keeps the rows under the key; GetDetailGridRowDataXml answers the chosen row as the
            // <EditRow> element the edit form parses, its cell text escaped
            string key = Guid.NewGuid().ToString("N");
            string rows = "<NewDataSet><Detail><Code>A-1</Code><Supplier>Smith &amp; Sons</Supplier></Detail></NewDataSet>";
            using (HttpWebResponse answer = site.Send("DVindicationHandler.ashx", "<root><ExecMode>SaveBookMarkSourceDataCache</ExecMode><strGUID>"
                + key + "</strGUID><strMasterDataXml>" + SecurityElement.Escape(rows) + "</strMasterDataXml></root>"))
                Assert.Equal("", WebSiteTests.Site.Text(answer));
            using (HttpWebResponse answer = site.Send("DVindicationHandler.ashx", "<root><ExecMode>GetDetailGridRowDataXml</ExecMode><XMLFileName>"
                + key + "</XMLFileName><RowIndex>0</RowIndex></root>"))
            {
                XmlDocument row = new XmlDocument();
                row.LoadXml(WebSiteTests.Site.Text(answer));
                Assert.Equal("A-1", row.SelectSingleNode("/EditRow/Code").InnerText);
                Assert.Equal("Smith & Sons", row.SelectSingleNode("/EditRow/Supplier").InnerText);
            }
        }

        [Fact]
        public void PagesRunTheirOwnLoadUpToTheSessionTheyRead()
        {
            // no session stands without SQL Server: each page's own Page_Load stops at reading it through the application
            // server (the connection error, or the empty session the server answers); DefaultValueConfig catches that and
            // alerts it in its own answer
            string[,] pages =
            {
                { "CMExpert/DataVindicator/DetailVindicator/DevDetailDevGrid.aspx", "CMExpert_DataVindicator_DetailVindicator_DevDetailDevGrid" },
                { "ContractSoftWare/DataVindicator/DesignPage.aspx", "ContractSoftWare_DataVindicator_DesignPage" },
                { "ContractSoftWare/DataVindicator/DefaultValueConfig.aspx", "ContractSoftWare_DataVindicator_DefaultValueConfig" },
                { "WebPage/DVindication/DVMultiyModule.aspx", "WebPage_DVindication_DVMultiyModule" },
                { "WebPage/DVindication/DVindicator.aspx", "WebPage_DVindication_DVindicator" },
                { "WebPage/DController/TreeView.aspx", "WebPage_DController_TreeView" },
                { "AdvSearchConditionVindPage.aspx", "AdvSearchConditionVindPage" },
                { "GroupConditionVindPage.aspx", "GroupConditionVindPage" },
                { "GroupSummaryPage.aspx", "GroupSummaryPage" },
                { "WebPage/BillTempletManager/AddBillTemplet.aspx", "WebPage_BillTempletManager_AddBillTemplet" },
                { "EMSoft/OtherModule/Office/OfficePageForSign.aspx", "EMSoft_OtherModule_Office_OfficePageForSign" },
                { "WebPage/FunModuleMulSearchDefField/MulSearchDefFieldConfig.aspx", "WebPage_FunModuleMulSearchDefField_MulSearchDefFieldConfig" },
                { "EMSoft/Configure/SearchFieldConfig/MultiSearchFieldPanelConfig.aspx", "EMSoft_Configure_SearchFieldConfig_MultiSearchFieldPanelConfig" },
                { "AlviNo/OtherModule/BussinessCooperateion/Assistance/DisplayRecord.aspx", "AlviNo_OtherModule_BussinessCooperateion_Assistance_DisplayRecord" },
            };
            for (int i = 0; i < pages.GetLength(0); i++)
                using (HttpWebResponse answer = site.Get(pages[i, 0]))
                {
                    string page = WebSiteTests.Site.Text(answer);
                    bool alerted = answer.StatusCode == HttpStatusCode.OK && pages[i, 1].EndsWith("DefaultValueConfig")
                        && page.Contains("id=\"txtKeyFieldVal\"");
                    Assert.True(alerted || page.Contains("at " + pages[i, 1] + ".Page_Load "), pages[i, 0] + ": " + page);
                }
        }

        [Fact]
        public void DefaultValueConfigAlertsTheSessionItCannotReadInItsOwnAnswer()
        {
            // the login page gives the shared JavaScriptAdapter its response first; the default value page, whose session
            // read fails (no application server here), still writes its alert into its own answer
            site.Open("Default.aspx");
            Assert.Contains("<script type='text/javascript'>alert('", site.Open("ContractSoftWare/DataVindicator/DefaultValueConfig.aspx?GUID=g1"));
        }
    }
}
