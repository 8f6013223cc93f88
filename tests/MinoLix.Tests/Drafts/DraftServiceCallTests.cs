/*
 * Calls the contract-draft services and the client-form service through proxies on the running
 * server fixture, where no SQL Server answers, so each call has to end in a reported failure
 * rather than an exception. Every call is checked for a false result and a non-empty error
 * message. For a few services the data output is also checked to be an empty string, and two
 * messages are matched exactly.
 */
using ContractMgrService.ROService.ClientUIServer;
using MinoLix.FormatDraft;
using Xunit;

namespace MinoLix.Tests.Drafts
{
    /// <summary>
    /// The contract-draft services (075 MinoLix/FormatDraft) and ClientUIControlsService called on the running server
    /// through their proxies, the server channel and their invokers (no SQL Server runs).
    /// </summary>
    public class DraftServiceCallTests : MinoLix.Tests.Server.ServerTest
    {
        /// <summary>
        /// The running server is handed to the ServerTest base; the tests reach it as server and
        /// build each proxy from a service's Create factory.
        /// </summary>
        public DraftServiceCallTests(MinoLix.Tests.Server.RunningServer server) : base(server)
        {
        }

        [Fact]
        public void EachDraftServiceRunsToItsQueryAndAnswersFalseWithTheError()
        {
            // dataXml and errMsg are reassigned by every call, so each assertion reads only the
            // outputs of the call just before it.
            string dataXml, errMsg;

            Assert.False(server.Proxy(CoContractItemService.Create).UpdateItem(2, "付款方式", 2, true, out errMsg));
            Assert.NotEqual("", errMsg);
            Assert.False(server.Proxy(CoContractVarService.Create).GetVarList(2, "T1", out errMsg, out dataXml));
            Assert.NotEqual("", errMsg);
            Assert.False(server.Proxy(CoContractSelectionStyleService.Create).GetTemplateUsingStyle("T1", out dataXml, out errMsg));
            Assert.NotEqual("", errMsg);
            Assert.False(server.Proxy(CoContractDraftStyleModelService.Create).GetAllContractDraftStyleModel(out dataXml, out errMsg));
            Assert.NotEqual("", errMsg);
            Assert.False(server.Proxy(CoContractCategoryService.Create).GetCompanyInfor(out dataXml, out errMsg));
            Assert.NotEqual("", errMsg);
            Assert.False(server.Proxy(CoContractTemplateService.Create).ClearTemplate("HT001", 1001, out errMsg));
            Assert.NotEqual("", errMsg);
            Assert.False(server.Proxy(CoDraftNumRule.Create).GetTemplateUsingNumRule("T1", out dataXml, out errMsg));
            // Only GetTemplateUsingNumRule and GetItemPartDS are held to leaving dataXml empty on
            // failure; the other calls' data output is not checked.
            Assert.Equal("", dataXml);
            Assert.NotEqual("", errMsg);
            Assert.False(server.Proxy(CoDraftUrlCheckService.Create).GetContractDraftUrlValidateInfo("G1", out dataXml, out errMsg));
            Assert.NotEqual("", errMsg);
            Assert.False(server.Proxy(CoDraftLayOutTableService.Create).GetItemPartDS("G1", out dataXml, out errMsg));
            Assert.Equal("", dataXml);
            Assert.NotEqual("", errMsg);
        }

        [Fact]
        public void TemplateDocumentIsBuiltOnlyAsDocOrPdfAndFromTheRecordTheClientFormsRead()
        {
            var service = server.Proxy(CoContractCategoryService.Create);
            string errMsg;
            // The "xls" suffix is refused by an exact message, which the test expects without any
            // record being read first.
            Assert.False(service.SaveTemplateDocument("HT001", 1001, "合同文本", "文本名称", "合同编号", "xls", out errMsg));
            Assert.Equal("不能生成当前后缀的文件！", errMsg);

            // a Word file starts from the record ClientUIControls reads: its error comes back
            Assert.False(service.SaveTemplateDocument("HT001", 1001, "合同文本", "文本名称", "合同编号", "doc", out errMsg));
            // Contains rather than Equal: the general error text only has to appear somewhere in
            // the message for the Word case.
            Assert.Contains("系统运行出错，请联系系统管理员！", errMsg);
        }

        [Fact]
        public void ClientFormRecordsAnswerTheGeneralMessageWhenNoSqlServerIsThere()
        {
            var service = server.Proxy(CoClientUIControlsService.Create);
            string masterXml, detailXml, errMsg;
            // Both XML outputs must come back as empty strings and the message must equal the
            // general error text exactly, with no detail of the underlying failure added.
            Assert.False(service.GetMasterAndDetailRecordSetXML(1001, "HT001", "view", "U001", out masterXml, out detailXml, out errMsg));
            Assert.Equal("", masterXml);
            Assert.Equal("", detailXml);
            Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);
        }
    }
}
