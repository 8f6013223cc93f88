/*
 * Tests the configuration handler and the reminder configuration service over HTTP, with no
 * application server behind the site. It also runs EMRemindConfigBLL's step-condition split on
 * workflow XML in process. Two department DAOs read one shared InMemoryDataAccess table and must
 * pick the same rows.
 */
using System.Linq;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using MinoLix.EMRemindConfig.Web.WebBll;
using MinoLix.Tests.Fakes;
using MinoLix.Tests.Web;
using Xunit;

namespace MinoLix.Tests.Config
{
    /// <summary>
    /// The configuration handler and the reminder configuration service on the web site as the README starts it (no
    /// application server or database behind it), and the reminder configuration's rule for the conditions of a
    /// workflow step.
    /// </summary>
    [Collection("web site")]
    public class ConfigTests : SiteTest
    {
        public ConfigTests(WebSiteTests.Site site) : base(site)
        {
        }

        [Fact]
        public void ShortcutConfigSaveAnswersItsFailureWhenTheServerCannotBeReached()
        {
            // EMShortcutFunConfigHandler.ashx -> EMShortcutFunConfigBiz -> ShortCutConfig_Ser (the application server)
            Assert.Equal("保存失败", site.Open("EMShortcutFunConfigHandler.ashx",
                "<root><ExecMode>SaveShortcutFunList</ExecMode><UserID>u1</UserID></root>"));
        }

        [Fact]
        public void ReminderConfigServiceStoresNoSetThatLacksItsOwnerColumn()
        {
            // EMRemindConfigService.svc called as the Silverlight client (036) calls it; a set without 责任人 is refused
            // with -1 before the database is asked
            string set = WebUtility.HtmlEncode("<NewDataSet><T><功能编号>12</功能编号><来源编号>S1</来源编号></T></NewDataSet>");
            // The service is called by a hand-built SOAP 1.1 POST, so the content type and
            // SOAPAction must match what the endpoint expects for SetRemindConfig.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(site.Url + "SVC/EMRemindConfigService.svc");
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"http://tempuri.org/IEMRemindConfigService/SetRemindConfig\"";
            // The set was HTML-encoded above, so the whole inner DataSet travels as the text of
            // strxml and is not read as child elements of the envelope.
            byte[] body = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                + "<SetRemindConfig xmlns=\"http://tempuri.org/\"><strxml>" + set + "</strxml></SetRemindConfig></s:Body></s:Envelope>");
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (HttpWebResponse answer = (HttpWebResponse)request.GetResponse())
                Assert.Contains("<SetRemindConfigResult>-1</SetRemindConfigResult>", WebSiteTests.Site.Text(answer));
        }

        /// <summary>
        /// The split follows the condition text and not IsDefaultPath. A→B has IsDefaultPath 1 but
        /// a real condition, so it lands in Condition. A→C has a blank condition, so it lands in
        /// Default. D→E starts at another activity and is dropped.
        /// </summary>
        [Fact]
        public void StepConditionsSplitTheRulesOfTheStepIntoConditionsAndDefaultPaths()
        {
            // the workflow XML keeps " & " unescaped in its conditions
            string flow = "<Flow>"
                + "<Rule><BeginActivityID>A</BeginActivityID><EndActivityID>B</EndActivityID><RuleCondition>金额&gt;1 & 状态=2</RuleCondition>"
                + "<RuleResult>1</RuleResult><RuleResultType>bool</RuleResultType><IsDefaultPath>1</IsDefaultPath></Rule>"
                + "<Rule><BeginActivityID>A</BeginActivityID><EndActivityID>C</EndActivityID><RuleCondition> </RuleCondition>"
                + "<RuleResult></RuleResult><RuleResultType></RuleResultType><IsDefaultPath>0</IsDefaultPath></Rule>"
                + "<Rule><BeginActivityID>D</BeginActivityID><EndActivityID>E</EndActivityID><RuleCondition>x=1</RuleCondition>"
                + "<RuleResult></RuleResult><RuleResultType></RuleResultType><IsDefaultPath>0</IsDefaultPath></Rule>"
                + "</Flow>";
            DataSet steps = new DataSet();
            // The returned XML is read into a DataSet, whose tables Condition and Default hold the
            // step's rules.
            steps.ReadXml(new StringReader(new EMRemindConfigBLL().ChangerConstraintsXMLStr(flow, "A")));

            DataRow condition = Assert.Single(steps.Tables["Condition"].Rows.Cast<DataRow>());
            // Parsing turns &gt; into >, while the bare " & " comes through unchanged.
            Assert.Equal("金额>1 & 状态=2", condition["Expression"]);
            Assert.Equal("B", condition["ActivityId"]);
            Assert.Equal("bool", condition["ResultType"]);
            Assert.Equal("C", Assert.Single(steps.Tables["Default"].Rows.Cast<DataRow>())["ActivityId"]);
        }

        [Fact]
        public void IndependentDepartmentListHoldsOnlyTheIndependentDepartmentsInService()
        {
            // the reminder configuration's department list and the base business one (027) read the same 部门表
            InMemoryDataAccess.UseLocalConnectionString();
            var data = new InMemoryDataAccess();
            // A "name:Type" entry gives the column its type, so 在编标志 and 是否独立组织 can be filtered as
            // numbers and booleans.
            DataTable departments = data.Add("部门表", "部门编号", "部门名称", "上级部门编号", "在编标志:Int32", "是否独立组织:Boolean");
            // Only D1 is both in service (1) and independent. D2 is not independent, and D3 is
            // independent but has 在编标志 0, so the expected list is D1 alone.
            departments.Rows.Add("D1", "总部", "", 1, true);
            departments.Rows.Add("D2", "财务部", "D1", 1, false);
            departments.Rows.Add("D3", "分公司", "D1", 0, true);

            // Both DAOs are attached to the same in-memory data, so any difference in their
            // filters would show up here as a different row count.
            foreach (DataSet list in new[]
            {
                InMemoryDataAccess.Attach(new MinoLix.EMRemindConfig.Web.WebDal.DepartmentDAO(), data).GetIndependenceDepartmentList(),
                InMemoryDataAccess.Attach(new MinoLix.BaseBusiness.DepartmentDAO(), data).GetIndependenceDepartmentList(),
            })
                Assert.Equal("D1", Assert.Single(list.Tables[0].Rows.Cast<DataRow>())["部门编号"]);
        }
    }
}
