/*
 * RemObjects SDK proxy for the MulConditionQueryCtrl service, following the same pattern as
 * BlanceShare_Proxy. Its single call writes its arguments into the shared __Message and finalizes
 * it. It then dispatches the message over __ClientChannel, reads the reply from the same message
 * and clears it.
 */
using System.Web;
using MinoLix.WorkFlowClient;

namespace MinoLix.CreateControls
{
	using RemObjects.SDK;
	using RemObjects.SDK.Types;

	public class MulConditionQueryCtrl_Proxy : Proxy, IMulConditionQueryCtrl, IROService
	{
		public MulConditionQueryCtrl_Proxy(IMessage aMessage, IClientChannel aClientChannel)
			: base(aMessage, aClientChannel)
		{
		}
		
		public MulConditionQueryCtrl_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName)
			: base(aMessage, aClientChannel, aOverrideInterfaceName)
		{
		}
		
		public MulConditionQueryCtrl_Proxy(IRemoteService aRemoteService)
			: base(aRemoteService)
		{
		}
		
		public MulConditionQueryCtrl_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName)
			: base(aRemoteService, aOverrideInterfaceName)
		{
		}
		
		protected override string __GetInterfaceName()
		{
			return "MulConditionQueryCtrl";
		}

		/// <summary>
		/// Sends EMGNID, currentPage and colCount as Int32, with language and userCode as strings.
		/// It returns the reply's flag and sets controlXml, rowCount and errorMsg from the reply.
		/// </summary>
		public virtual bool CreateControl(int EMGNID, string language, string userCode, int currentPage, int colCount, out string controlXml, out int rowCount, out string errorMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "MulConditionQueryCtrl", __GetActiveInterfaceName(), "CreateControl");
			__Message.WriteInt32("EMGNID", EMGNID);
			__Message.WriteAnsiString("language", language);
			__Message.WriteAnsiString("userCode", userCode);
			__Message.WriteInt32("currentPage", currentPage);
			__Message.WriteInt32("colCount", colCount);
			__Message.FinalizeMessage();
			
			// Dispatch the message
			__ClientChannel.Dispatch(__Message);
			
			// Handle the response message
			bool __Result = __Message.ReadBoolean("result");
			// The flag above is read under the lowercase field name "result", unlike the "Result"
			// used throughout BlanceShare_Proxy; the three out values are read after it.
			controlXml = __Message.ReadAnsiString("controlXml");
			rowCount = __Message.ReadInt32("rowCount");
			errorMsg = __Message.ReadAnsiString("errorMsg");
			// Reached only when Dispatch and all four reads succeed.
			__Message.Clear();
			
			return __Result;
		}
	}
}
