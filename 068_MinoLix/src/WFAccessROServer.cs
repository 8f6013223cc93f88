/*
 * Builds a TCP client channel and a compressed binary message format from the TcpPort and
 * RoServerIP app settings. Each getter then creates a new RemObjects SDK proxy for one remote
 * service, and all of them share this instance's channel and message.
 */
using NLog;
using System.Configuration;
using RemObjects.SDK;
using MinoLix.Rem.WorkFlow;
using MinoLix.Rem.CommonModel;
using MinoLix.Rem.Employee;
using Your.Namespaces.Goes.Here;

public class WFAccessROServer
{
    private IpTcpClientChannel ipTcpChannelStand;
    /// <summary>
    /// The single message format shared by every proxy this instance creates.
    /// </summary>
    private BinMessage binMessageStand;

    public WFAccessROServer()
    {
        ipTcpChannelStand = new IpTcpClientChannel();
        binMessageStand = new BinMessage();
        // Compression is set here, so it applies to every proxy created through this instance.
        binMessageStand.UseCompression = true;
        // A missing or non-numeric TcpPort setting makes int.Parse throw, so the constructor
        // fails.
        ipTcpChannelStand.Port = int.Parse(ConfigurationManager.AppSettings["TcpPort"]);
        ipTcpChannelStand.Hostname = ConfigurationManager.AppSettings["RoServerIP"];
    }

    public ICommonModelRem GetCommonModel()
    {
        // Each call creates a new proxy, and every proxy uses the same channel and message
        // objects.
        return CoCommonModelRem.Create(binMessageStand, ipTcpChannelStand);
    }

    public IWorkFlowRemAssistant GetWorkFlowAssistantRefer()
    {
        return CoWorkFlowRemAssistant.Create(binMessageStand, ipTcpChannelStand);
    }

    public IEmpRemService GetEmpService()
    {
        return CoEmpRemService.Create(binMessageStand, ipTcpChannelStand);
    }

    public IworkFlowConService WorkFlowConService()
    {
        return CoworkFlowConService.Create(binMessageStand, ipTcpChannelStand);
    }

    public IApproveRecordService ApproveRecordService()
    {
        return CoApproveRecordService.Create(binMessageStand, ipTcpChannelStand);
    }
}
