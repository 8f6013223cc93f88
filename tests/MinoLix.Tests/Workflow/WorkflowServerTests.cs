using System;
using MinoLix.Rem.WorkFlow;
using MinoLix.Tests.Server;
using Xunit;

namespace MinoLix.Tests.Workflow
{
    /// <summary>
    /// The web side's workflow proxy (the one WorkFlowClientAdapter and WFAccessROServer hand out) against the running
    /// application server.
    /// </summary>
    public class WorkflowServerTests
    {
        [Fact]
        public void AssistantProxyReachesTheServersWorkflowAssistantWhichReportsTheFailedStore()
        {
            using (RunningServer server = new RunningServer())
            {
                IWorkFlowRemAssistant assistant = server.Proxy((message, channel) => CoWorkFlowRemAssistant.Create(message, channel));
                string errMsg;
                // the URL sign is stored in SQL Server, which is not there: false, with the message the server gives for a fault
                Assert.False(assistant.RecordWFUrlSign(Guid.NewGuid().ToString(), out errMsg));
                Assert.Equal("系统运行出错，请联系系统管理员！", errMsg);
            }
        }
    }
}
