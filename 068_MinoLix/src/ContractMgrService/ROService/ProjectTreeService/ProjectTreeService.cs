/*
 * Client-side proxy for a remote ProjectTree service over RemObjects SDK. Each call fills the
 * proxy's request message with its inputs, sends it through the client channel, and reads the
 * result and out values back from the same message object. Every operation follows one fixed
 * order: initialize the request, write the arguments, finalize, dispatch, read the reply, then
 * clear. The message is held by the proxy, so all calls on one instance share that state.
 * CoProjectTreeService is the factory that hands out the interface without callers naming the
 * proxy class.
 */
using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.ProjectTreeService{
	public class ProjectTreeService_Proxy : Proxy, IProjectTreeService, IROService {
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public ProjectTreeService_Proxy(IMessage aMessage, IClientChannel aClientChannel) : base(aMessage, aClientChannel) {
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public ProjectTreeService_Proxy(IMessage aMessage, IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) {
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public ProjectTreeService_Proxy(IRemoteService aRemoteService) : base(aRemoteService) {
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public ProjectTreeService_Proxy(IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) {
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		protected override string __GetInterfaceName() {
			return "ProjectTreeService";
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool GetTreeDSByTableAndGUID(string searchGUID, string SearchField, string SearchTableName, out string SearchDataXml, out string AllDataXml, out string errMsg)
		{
			// Arguments are written in declaration order as ANSI strings, each under its parameter
			// name, and the reply is read back by name. These names must match what the server
			// expects.
			__Message.InitializeRequestMessage(__ClientChannel, "ProjectTree", __GetActiveInterfaceName(), "GetTreeDSByTableAndGUID");
			__Message.WriteAnsiString("searchGUID", searchGUID);
			__Message.WriteAnsiString("SearchField", SearchField);
			__Message.WriteAnsiString("SearchTableName", SearchTableName);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// Result is read first, then the three out strings. If Dispatch throws, none of them
			// is assigned, Clear is not reached, and the exception goes to the caller.
			bool resultValue = __Message.ReadBoolean("Result");
			SearchDataXml = __Message.ReadAnsiString("SearchDataXml");
			AllDataXml = __Message.ReadAnsiString("AllDataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			// Clearing after the reads leaves the shared message empty for the next call that
			// reuses it.
			__Message.Clear();
			return resultValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool GetAllTableData(string searchFields, string searchTableName, out string dataXml, out string errMsg)
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ProjectTree", __GetActiveInterfaceName(), "GetAllTableData");
			__Message.WriteAnsiString("searchFields", searchFields);
			__Message.WriteAnsiString("searchTableName", searchTableName);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool resultValue = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return resultValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool IsExistParentContractId()
		{
			// No arguments are sent, and the only reply value is the Boolean Result.
			__Message.InitializeRequestMessage(__ClientChannel, "ProjectTree", __GetActiveInterfaceName(), "IsExistParentContractId");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool resultValue = __Message.ReadBoolean("Result");
			__Message.Clear();
			return resultValue;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public virtual bool IsExistParentProjId()
		{
			__Message.InitializeRequestMessage(__ClientChannel, "ProjectTree", __GetActiveInterfaceName(), "IsExistParentProjId");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool resultValue = __Message.ReadBoolean("Result");
			__Message.Clear();
			return resultValue;
		}
	}
	
	public class CoProjectTreeService {
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static IProjectTreeService Create(IMessage aMessage, IClientChannel aClientChannel) {
			return new ProjectTreeService_Proxy(aMessage, aClientChannel);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static IProjectTreeService Create(IRemoteService aRemoteService) {
			return new ProjectTreeService_Proxy(aRemoteService);
		}
	}
}
