/*
 * Client-side proxy that turns each IEMBudgetService call into a remote request to the EMBudget
 * service and returns the values from the reply. Every call runs the same fixed sequence on the
 * inherited __Message: initialize the request, write the arguments by name, finalize, dispatch
 * over __ClientChannel, read Result and any out values by name, then clear. All calls go through
 * the same __Message member, so reads must come after Dispatch and before Clear. The constructors
 * only hand the message, channel or remote service, plus an optional interface-name override, to
 * the Proxy base.
 */
using System;
using System.Runtime.CompilerServices;
using RemObjects.SDK;

namespace ContractMgrService.ROService.EMBudgetService
{
    public class EMBudgetService_Proxy : Proxy, IEMBudgetService, IROService
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMBudgetService_Proxy(IMessage aMessage, IClientChannel aClientChannel)
            : base(aMessage, aClientChannel)
        {
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMBudgetService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
            : base(aMessage, aClientChannel, aOverrideInterfaceName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMBudgetService_Proxy(IRemoteService aRemoteService)
            : base(aRemoteService)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EMBudgetService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
            : base(aRemoteService, aOverrideInterfaceName)
        {
        }

        /// <summary>
        /// Name this proxy reports to the base class as its interface; requests take the name from
        /// __GetActiveInterfaceName, not from this string directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string __GetInterfaceName()
        {
            return "EMBudgetService";
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CalcStatFromMaster(int schemaId, string keyFieldValue, out string dataXml, out string errMsg)
        {
            // The second argument is the library name and the third the interface name, and the
            // operation is named CalcStatFromMaster, so all three must match the server's
            // declaration exactly.
            __Message.InitializeRequestMessage(__ClientChannel, "EMBudget", __GetActiveInterfaceName(), "CalcStatFromMaster");
            __Message.WriteInt32("schemaId", schemaId);
            // Strings go out as ANSI (8-bit) values rather than wide strings, so text outside the
            // ANSI code page may not survive the trip.
            __Message.WriteAnsiString("keyFieldValue", keyFieldValue);
            __Message.FinalizeMessage();
            // Dispatch sends the request and fills __Message with the reply; if it throws, the
            // exception reaches the caller and no out value is assigned.
            __ClientChannel.Dispatch(__Message);
            // Values are read by the names the server wrote; Result becomes the return value, and
            // dataXml and errMsg come from the same reply.
            Boolean result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            // Clearing resets the message so the next call starts from an empty request.
            __Message.Clear();
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CalcStatFromControlled(int schemaId, int controlledGNID, string dictStr, out string dataXml, out string errMsg)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "EMBudget", __GetActiveInterfaceName(), "CalcStatFromControlled");
            __Message.WriteInt32("schemaId", schemaId);
            __Message.WriteInt32("controlledGNID", controlledGNID);
            __Message.WriteAnsiString("dictStr", dictStr);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetButtonInfos(int gnid, out string dataXml, out string errMsg)
        {
            // Only gnid is sent; the reply carries Result plus dataXml and errMsg.
            __Message.InitializeRequestMessage(__ClientChannel, "EMBudget", __GetActiveInterfaceName(), "GetButtonInfos");
            __Message.WriteInt32("gnid", gnid);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean result = __Message.ReadBoolean("Result");
            dataXml = __Message.ReadAnsiString("dataXml");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool GetOperatorMode(int funId)
        {
            __Message.InitializeRequestMessage(__ClientChannel, "EMBudget", __GetActiveInterfaceName(), "GetOperatorMode");
            __Message.WriteInt32("funId", funId);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            // This operation has no out values, so only Result is read before clearing.
            Boolean result = __Message.ReadBoolean("Result");
            __Message.Clear();
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool CheckedBudgetControlled(int masterFunId, string masterData, string EditMode, int OperatorMode, out string errMsg)
        {
            // Arguments are written in declaration order, mixing Int32 and ANSI strings; the reply
            // carries only Result and errMsg.
            __Message.InitializeRequestMessage(__ClientChannel, "EMBudget", __GetActiveInterfaceName(), "CheckedBudgetControlled");
            __Message.WriteInt32("masterFunId", masterFunId);
            __Message.WriteAnsiString("masterData", masterData);
            __Message.WriteAnsiString("EditMode", EditMode);
            __Message.WriteInt32("OperatorMode", OperatorMode);
            __Message.FinalizeMessage();
            __ClientChannel.Dispatch(__Message);
            Boolean result = __Message.ReadBoolean("Result");
            errMsg = __Message.ReadAnsiString("errMsg");
            __Message.Clear();
            return result;
        }
    }
}
