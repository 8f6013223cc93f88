/*
 * Declares the batch settlement contract and a client proxy for it. Each proxy method writes its
 * inputs into a RemObjects message under the parameter names, dispatches it to the service named
 * BatchBalanceService, and reads Result plus the out strings back by name. CoBatchBalanceService
 * wraps the proxy constructors so callers receive only the interface. Every call reuses the
 * proxy's one message object and clears it before returning.
 */
using System.Data.SqlClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.BatchBalanceServer
{
    /// <summary>
    /// 批量结算
    /// </summary>
    public interface IBatchBalanceService
    {
        /// <summary>
        /// 获取批量结算合同基本信息
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetContractInfo(string contractId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取汇总核算方案
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSumBalancePlan(string contractId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取结算方向
        /// </summary>
        /// <param name="language"></param>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetBalanceDir(string language, int funId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取结算类型
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetBalanceType(out string dataXml, out string errMsg);

        /// <summary>
        /// 获取结算性质
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetBalanceCharacter(out string dataXml, out string errMsg);

        /// <summary>
        /// 批量保存明细定义结算表
        /// </summary>
        /// <param name="contractInfoXml">合同基本信息Xml</param>
        /// <param name="detailBalanceXml">核算明细xml</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool AddBatchBalanceDetail(string contractInfoXml, string detailBalanceXml, out string errMsg);
    }

    /// <summary>
    /// 批量结算客户端代理
    /// </summary>
    public class BatchBalanceService_Proxy : Proxy, IBatchBalanceService, IROService
    {
        /// <summary>
        /// Message and channel are supplied by the caller here; the IRemoteService overloads leave
        /// obtaining them to the base Proxy.
        /// </summary>
        public BatchBalanceService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }

        /// <summary>
        /// The override name is handed to the base Proxy; each request passes
        /// __GetActiveInterfaceName() alongside the fixed service name.
        /// </summary>
        public BatchBalanceService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        public BatchBalanceService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        public BatchBalanceService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        protected override string __GetInterfaceName()
        {
            // Default interface name for this proxy; each request also names BatchBalanceService
            // explicitly when the message is initialized.
            return "BatchBalanceService";
        }

        public virtual bool GetContractInfo(string contractId, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "GetContractInfo");
            // contractId is the only input; dataXml and errMsg come back from the server and are
            // read after dispatch.
            __Message.WriteAnsiString("contractId", contractId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // Result is read first, then the out strings, each by name, so these names must match
            // the server's parameter names; the method returns whatever boolean the server sent.
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clear resets the reused message before returning, ready for the next call.
            __Message.Clear();
            return result;
        }

        public virtual bool GetSumBalancePlan(string contractId, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "GetSumBalancePlan");
            // Same request shape as GetContractInfo, differing only in the method name sent.
            __Message.WriteAnsiString("contractId", contractId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        public virtual bool GetBalanceDir(string language, int funId, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "GetBalanceDir");
            // language goes as a string and funId as a 32-bit integer, in the order the server
            // method declares them.
            __Message.WriteAnsiString("language", language);
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        public virtual bool GetBalanceType(out string dataXml, out string errMsg)
        {
            // No inputs, so the message is finalized straight after initialization.
            __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "GetBalanceType");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        public virtual bool GetBalanceCharacter(out string dataXml, out string errMsg)
        {
            // Same no-input shape as GetBalanceType, only the method name differs.
            __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "GetBalanceCharacter");
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        public virtual bool AddBatchBalanceDetail(string contractInfoXml, string detailBalanceXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "BatchBalanceService", __GetActiveInterfaceName(), "AddBatchBalanceDetail");
            // Both XML arguments are written in this order; the reply carries only Result and
            // errMsg, no data string.
            __Message.WriteAnsiString("contractInfoXml", contractInfoXml);
            __Message.WriteAnsiString("detailBalanceXml", detailBalanceXml);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            bool result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }

    /// <summary>
    /// 批量结算代理创建
    /// </summary>
    public class CoBatchBalanceService
    {
        public static IBatchBalanceService Create(IMessage aMessage, IClientChannel aClientChannel)
        {
            // Both Create overloads return the proxy typed as IBatchBalanceService, keeping
            // callers off the concrete class.
            return new BatchBalanceService_Proxy(aMessage, aClientChannel);
        }

        public static IBatchBalanceService Create(IRemoteService aRemoteService)
        {
            return new BatchBalanceService_Proxy(aRemoteService);
        }
    }
}
