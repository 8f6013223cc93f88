using System.Data;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using MinoLix.BL.BudgetController;

namespace MinoLix.BL.ROService.BudgetController
{
    /// <summary>
    /// Remote facade over BudgetControllerServer: the data to check travels as DataSet XML.
    /// </summary>
    public interface IBudgetControllerService : IROService
    {
        bool BudgetControl(int funId, string currentData, OperState oper, out string errMsg);
    }

    [Service(Name = "BudgetControllerService", InvokerClass = typeof(BudgetControllerService_Invoker),
        ActivatorClass = typeof(BudgetControllerService_Activator))]
    [StandardClassFactory]
    public class BudgetControllerService : RemObjects.SDK.Server.Service, IBudgetControllerService
    {
        private BudgetControllerServer server = new BudgetControllerServer();

        public virtual bool BudgetControl(int funId, string currentData, OperState oper, out string errMsg)
        {
            DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(currentData);
            return server.BudgetControl(funId, ds, oper, out errMsg);
        }
    }

    [Invoker]
    public class BudgetControllerService_Invoker : Invoker
    {
        public static void Invoke_BudgetControl(IROService __Instance, IMessage __Message, IServerChannelInfo __ServerChannelInfo, out ResponseOptions __oResponseOptions)
        {
            int funId = __Message.ReadInt32("funId");
            string currentData = __Message.ReadAnsiString("currentData");
            OperState oper = (OperState)__Message.Read("oper", typeof(OperState), StreamingFormat.Default);
            string errMsg;
            bool result = ((IBudgetControllerService)__Instance).BudgetControl(funId, currentData, oper, out errMsg);
            __Message.InitializeResponseMessage(__ServerChannelInfo, "BudgetControllerService", "BudgetControllerService", "BudgetControl");
            __Message.WriteBoolean("Result", result);
            __Message.WriteAnsiString("errMsg", errMsg);
            __Message.FinalizeMessage();
            __oResponseOptions = ResponseOptions.roDefault;
        }
    }

    [Activator]
    public class BudgetControllerService_Activator : ServiceActivator
    {
        public override IROService CreateInstance()
        {
            return new BudgetControllerService();
        }
    }

    /// <summary>
    /// Client proxy of BudgetControllerService.
    /// </summary>
    public class BudgetControllerService_Proxy : Proxy, IBudgetControllerService
    {
        public BudgetControllerService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) {}

        protected override string __GetInterfaceName() { return "BudgetControllerService"; }

        public virtual bool BudgetControl(int funId, string currentData, OperState oper, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BudgetControllerService", __GetActiveInterfaceName(), "BudgetControl");
            __Message.WriteInt32("funId", funId);
            __Message.WriteAnsiString("currentData", currentData);
            __Message.Write("oper", oper, typeof(OperState), StreamingFormat.Default);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }

    public class CoBudgetControllerService
    {
        public static IBudgetControllerService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            return new BudgetControllerService_Proxy(aMessage, aClientChannel);
        }
    }
}
