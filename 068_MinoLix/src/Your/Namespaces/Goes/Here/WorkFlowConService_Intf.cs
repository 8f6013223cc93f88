/*
 * Client-side proxy and factory for a remote workflow service reached through the RemObjects SDK.
 * Every proxy method runs the same round trip on the message and channel held by the proxy base.
 * It opens a request naming the "WorkFlowConLib" library, the active interface and the method. It
 * then writes the inputs, finalizes, dispatches over the channel, reads the Boolean "Result"
 * followed by the out values, and clears the message. Callers obtain instances through
 * CoworkFlowConService.Create, which returns the IworkFlowConService interface rather than the
 * concrete proxy.
 */
namespace Your.Namespaces.Goes.Here {
	/// <summary>
	/// The proxy keeps no fields of its own and works entirely through the inherited __Message and
	/// __ClientChannel. Every method fills, dispatches and clears that one message object, so all
	/// calls through an instance share it.
	/// </summary>
	public class workFlowConService_Proxy : RemObjects.SDK.Proxy, IworkFlowConService, RemObjects.SDK.IROService {
		/// <summary>
		/// All four constructors only forward to the base proxy. One pair takes a message and a
		/// client channel directly, and the other pair takes an IRemoteService instead.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public workFlowConService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) : base(aMessage, aClientChannel) { }
		/// <summary>
		/// The override name is handed to the base together with the transport. Each method names
		/// its interface through __GetActiveInterfaceName rather than __GetInterfaceName, which is
		/// where such an override can take effect.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public workFlowConService_Proxy(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel, string aOverrideInterfaceName) : base(aMessage, aClientChannel, aOverrideInterfaceName) { }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public workFlowConService_Proxy(RemObjects.SDK.IRemoteService aRemoteService): base(aRemoteService) { }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public workFlowConService_Proxy(RemObjects.SDK.IRemoteService aRemoteService, string aOverrideInterfaceName) : base(aRemoteService, aOverrideInterfaceName) { }

		/// <summary>
		/// This is the default interface name for the proxy, and it has to agree with the name the
		/// server exposes for this service.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override string __GetInterfaceName() {
			return "workFlowConService";
 	    }
		
		/// <summary>
		/// 添加工作流
		/// 添加成功返回true，否则返回false和提示信息errMsg
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool AddWorkFlow(WFRecordStruct WFRNode, out string errMsg) {
			// The request header carries library, interface and method name, and the method string
			// has to match the server-side operation exactly.
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "AddWorkFlow");
			// The whole WFRecordStruct is streamed as one named complex parameter, "WFRNode",
			// using StreamingFormat 0, rather than field by field.
			__Message.Write("WFRNode", WFRNode, typeof(WFRecordStruct), (RemObjects.SDK.StreamingFormat)0);
			__Message.FinalizeMessage();
			// All writes must happen before FinalizeMessage. Dispatch returns with the reply
			// loaded into the same __Message, which is why the reads can follow it directly.
			__ClientChannel.Dispatch(__Message);
			// Result is read first, then each out value. The order of the reads and the choice of
			// ANSI or UTF-8 for each string mirror the reply layout, so changing either changes
			// how the reply is decoded.
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadUtf8String("errMsg");
			// Clear empties the shared message before returning, so the next call through this
			// proxy starts from a fresh request instead of carrying over this reply.
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 按指定指定时取出工作流表
		/// zeRenRenID指的是自然人ID，只获取和自然人相关的信息
		/// 方法执行成功返回true和获取数据构成的字符串，否则返回false和提示信息
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool RetrieveWorkFlow(string zeRenRenID, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "RetrieveWorkFlow");
			__Message.WriteAnsiString("zeRenRenID", zeRenRenID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			// The out strings are read no matter what Result says, so callers need to check the
			// returned Boolean before relying on dataXml.
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 获取工作流步骤信息
		/// workFlowID：工作流ID
		/// dataXml：返回获取到的数据构成的字符串，不成功则为空
		/// errMsg:返回提示信息
		/// 方法执行成功返回true和获取数据构成的字符串，否则返回false和提示信息
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool RetrieveFlowStep(out string dataXml, out string errMsg, string workFlowID) {
			// The out parameters come first in the signature, but they are only read back after
			// Dispatch. workFlowID is still the only value written, so the signature order does
			// not change the request.
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "RetrieveFlowStep");
			__Message.WriteAnsiString("workFlowID", workFlowID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 按指定指定时取出流程编号ID与流程名表
		/// 方法执行成功返回true和获取数据构成的字符串，否则返回false和提示信息
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool RetrieveFIDAndFN(out string dataXml, out string errMsg) {
			// No parameters are written here or in RetrieveDepartmentInfo, so the request carries
			// only the header set up by InitializeRequestMessage.
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "RetrieveFIDAndFN");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 取单位表
		/// dataXml：返回获取到的数据构成的字符串，不成功则为空
		/// errMsg:返回提示信息
		/// 方法执行成功返回true和获取数据构成的字符串，否则返回false和提示信息
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool RetrieveDepartmentInfo(out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "RetrieveDepartmentInfo");
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 取指定工作流
		/// WorkFlowID：工作流ID
		/// dataXml：返回获取到的数据构成的字符串，不成功则为空
		/// errMsg:返回提示信息
		/// 方法执行成功返回true和获取数据构成的字符串，否则返回false和提示信息
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool ViewWorkFlow(string WorkFlowID, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "ViewWorkFlow");
			__Message.WriteAnsiString("WorkFlowID", WorkFlowID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 修改工作流表中的指定数据
		/// WFRNode是一个用来存储修改信息的结构体
		/// 修改成功返回true，否则返回false和提示信息errMsg
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool UpDateWorkFlow(WFRecordStruct WFRNode, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "UpDateWorkFlow");
			// UpDateWorkFlow sends the same WFRecordStruct type under the same "WFRNode" name as
			// AddWorkFlow. The two requests differ only in the method name in the header.
			__Message.Write("WFRNode", WFRNode, typeof(WFRecordStruct), (RemObjects.SDK.StreamingFormat)0);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 删除指定的工作流表
		/// 删除成功返回true，否则返回false和提示信息errMsg
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool DeleteWorkFlow(string workFlowID, out string errMsg) {
			// Only the ID is sent. JudgeCheck and isBeingUsed are separate round trips, so
			// checking and then deleting takes two independent requests.
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "DeleteWorkFlow");
			__Message.WriteAnsiString("workFlowID", workFlowID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 检查工作流
		/// 若工作流中正在使用，则无法删除
		/// 若不在使用，执行成功返回true，否则返回false和提示信息errMsg
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool JudgeCheck(string WorkFlowID, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "JudgeCheck");
			__Message.WriteAnsiString("WorkFlowID", WorkFlowID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 删除指定的流程步骤
		/// 删除成功返回true，否则返回false和提示信息errMsg
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool DeleteFlowStep(string WorkFlowID, int FlowStepID, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "DeleteFlowStep");
			__Message.WriteAnsiString("WorkFlowID", WorkFlowID);
			// The step is identified by the workflow ID plus an Int32 step number, written in that
			// order.
			__Message.WriteInt32("FlowStepID", FlowStepID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 获取指定工作流的指定步骤的指定数据
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetSynFlowStepID(string workFlowID, int flowStepID, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "GetSynFlowStepID");
			__Message.WriteAnsiString("workFlowID", workFlowID);
			__Message.WriteInt32("flowStepID", flowStepID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			// In this method errMsg is read with ReadAnsiString while dataXml uses ReadUtf8String.
			// Each read has to match how the reply encodes that field.
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		///取使用岗位和允许使用岗位
		/// <para>tableName：获取使用岗位时需要用到的表名，不需要用到表名时，传入空字符串</para>
		/// <para>Column：获取使用岗位时需要用到的列名，不需要用到表名时，传入空字符串</para>
		/// <para>WorkFlowID:工作流ID</para>
		/// <para>FlowStepID:步骤ID</para>
		/// <para>PositionIDXml:允许使用岗位ID构成的字符串</para>
		/// <para>PositionNameXml:岗位名称构成的字符串</para>
		/// <para>errMsg:返回报错信息，不报错则为空</para>
		/// <para>方法执行成功返回true和获取数据构成的字符串，否则返回false和提示信息</para>
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool RetrieveUsePost(string tableName, string Column, string WorkFlowID, string FlowStepID, out string PositionIDXml, out string PositionNameXml, out string errMsg) {
			// tableName and Column are written unconditionally, even when empty, so the request
			// always carries all four inputs in this order.
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "RetrieveUsePost");
			__Message.WriteAnsiString("tableName", tableName);
			__Message.WriteAnsiString("Column", Column);
			__Message.WriteAnsiString("WorkFlowID", WorkFlowID);
			// Here FlowStepID goes out as an ANSI string, unlike DeleteFlowStep, ViewFlowStep and
			// GetSynFlowStepID, which send the step as Int32. A caller holding an int step ID has
			// to convert it for this call.
			__Message.WriteAnsiString("FlowStepID", FlowStepID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			// The two position results come back in different encodings: PositionIDXml as ANSI and
			// PositionNameXml as UTF-8. Both are read before errMsg.
			PositionIDXml = __Message.ReadAnsiString("PositionIDXml");
			PositionNameXml = __Message.ReadUtf8String("PositionNameXml");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 把一个流程步骤插入到当前表中
		/// 插入成功返回true，否则返回false和提示信息errMsg
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool AddFlowStep(FSRecordStruct FSRNode, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "AddFlowStep");
			// AddFlowStep and UpdateFlowStep stream an FSRecordStruct under "FSRNode", the same
			// way the workflow methods send WFRecordStruct. Both read errMsg as ANSI.
			__Message.Write("FSRNode", FSRNode, typeof(FSRecordStruct), (RemObjects.SDK.StreamingFormat)0);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 取指定的工作流步骤
		/// 方法成功返回true和获取的数据构成的字符串，否则返回false和错误信息
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool ViewFlowStep(string WorkFlowID, int FlowStepID, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "ViewFlowStep");
			__Message.WriteAnsiString("WorkFlowID", WorkFlowID);
			// The step is addressed by the same WorkFlowID and Int32 FlowStepID pair used by
			// DeleteFlowStep and GetSynFlowStepID.
			__Message.WriteInt32("FlowStepID", FlowStepID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 修改指定的流程步骤
		/// 修改成功返回true，否则返回false和提示信息errMsg
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool UpdateFlowStep(FSRecordStruct FSRNode, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "UpdateFlowStep");
			__Message.Write("FSRNode", FSRNode, typeof(FSRecordStruct), (RemObjects.SDK.StreamingFormat)0);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 将工作流设置为启用或不启用状态
		/// 修改成功返回true，否则返回false和提示信息errMsg
		/// StartAndStop:当此值为true时，修改表中的使用状态列的值为"已经启用"
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool ModifyStartAndStop(string WorkFlowID, bool StartAndStop, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "ModifyStartAndStop");
			__Message.WriteAnsiString("WorkFlowID", WorkFlowID);
			// StartAndStop is sent as a Boolean. The reply holds only success and errMsg, not the
			// resulting state, so confirming it takes a further call such as isBeingUsed.
			__Message.WriteBoolean("StartAndStop", StartAndStop);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 修改指定工作流的指定权限
		/// 修改成功返回true，否则返回false和提示信息errMsg
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool ModifyPermitUsePost(string WorkFlowID, string PermitUsePost, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "ModifyPermitUsePost");
			__Message.WriteAnsiString("WorkFlowID", WorkFlowID);
			// Both inputs are written as ANSI strings, in the order WorkFlowID, PermitUsePost.
			__Message.WriteAnsiString("PermitUsePost", PermitUsePost);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 指定WorkFlowID判断当前工作流是否已经启用
		/// 已经启用返回true，否则返回false
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool isBeingUsed(string WorkFlowID, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "isBeingUsed");
			__Message.WriteAnsiString("WorkFlowID", WorkFlowID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			// In this method the Boolean Result carries the answer itself, and errMsg is the only
			// other value returned.
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 取数据操作范围函数限制
		/// <para>dataXml返回取得的数据结果构成的字符串</para>
		/// <para>errMsg返回错误信息</para>
		/// <para>方法成功返回true和获取的数据构成的字符串，否则返回false和错误信息</para>
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetRestric(string FunctionID, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "GetRestric");
			// FunctionID is the one input in this proxy written with WriteUtf8String. Every other
			// string input goes out through WriteAnsiString.
			__Message.WriteUtf8String("FunctionID", FunctionID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadUtf8String("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 判断第二步是否所要的处于同步状态
		/// 条件是必需第二步已经存在，并且处于非非启用状态
		/// 两个条件都满足返回true,否则返回false和提示信息errmsg
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool judgeSyn(string WorkFlowID, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "judgeSyn");
			// Only the workflow ID is sent. The checks on the second step run on the server, and
			// this proxy sees just the combined Boolean and errMsg.
			__Message.WriteAnsiString("WorkFlowID", WorkFlowID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 查找工作流
		/// <para>userName:当前人用户名</para>
		/// <para>searchKey:查询关键字，"1"模糊匹配，"0"精确匹配</para>
		/// <para>dataXml:返回取得的数据构成的字符串</para>
		/// <para>方法执行成功返回true和获取数据构成的字符串，否则返回false和提示信息</para>
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool SearchWorkFlow(string userName, string searchKey, string searchValue, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "SearchWorkFlow");
			__Message.WriteAnsiString("userName", userName);
			// searchKey and searchValue are both strings written in that order. Swapping them at a
			// call site would compile but send the match-mode flag as the search text.
			__Message.WriteAnsiString("searchKey", searchKey);
			__Message.WriteAnsiString("searchValue", searchValue);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		/// <summary>
		/// 获取发起人用户名
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetUserName(string UserID, out string errMsg, out string dataXml) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "GetUserName");
			__Message.WriteAnsiString("UserID", UserID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			// In this method errMsg comes before dataXml in both the signature and the reads, the
			// reverse of the other methods that return both.
			errMsg = __Message.ReadAnsiString("errMsg");
			dataXml = __Message.ReadUtf8String("dataXml");
			__Message.Clear();
			return __result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool IsUsedWorkFlowId(string workFlowId, out bool isUsed, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "IsUsedWorkFlowId");
			__Message.WriteAnsiString("workFlowId", workFlowId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			// Unlike isBeingUsed, this call returns the answer in a separate isUsed Boolean read
			// after Result. Result can then report whether the call succeeded while isUsed carries
			// the state.
			isUsed = __Message.ReadBoolean("isUsed");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool CopyWorkFlow(string workFlowID, string currentUser, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "CopyWorkFlow");
			__Message.WriteAnsiString("workFlowID", workFlowID);
			// currentUser is sent along with the source workflow ID. The copy's data returns in
			// dataXml as UTF-8, while errMsg is read as ANSI.
			__Message.WriteAnsiString("currentUser", currentUser);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetDataSchemaFunID(int funID, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "GetDataSchemaFunID");
			// funID is written as an Int32, whereas GetRestric sends its FunctionID as a UTF-8
			// string.
			__Message.WriteInt32("funID", funID);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			dataXml = __Message.ReadUtf8String("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool CanSetFirstAppUser(string workFlowId, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "CanSetFirstAppUser");
			// As with isBeingUsed and judgeSyn, the answer travels in Result alone, with errMsg as
			// the only out value.
			__Message.WriteAnsiString("workFlowId", workFlowId);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool SearchStation(string searchValue, out string dataXml, out string errMsg) {
			__Message.InitializeRequestMessage(__ClientChannel, "WorkFlowConLib", __GetActiveInterfaceName(), "SearchStation");
			__Message.WriteAnsiString("searchValue", searchValue);
			__Message.FinalizeMessage();
			__ClientChannel.Dispatch(__Message);
			bool __result = __Message.ReadBoolean("Result");
			// This is the only method here that reads dataXml with ReadAnsiString; every other
			// dataXml read uses ReadUtf8String.
			dataXml = __Message.ReadAnsiString("dataXml");
			errMsg = __Message.ReadAnsiString("errMsg");
			__Message.Clear();
			return __result;
        }
	}
	
	/// <summary>
	/// Static factory that builds a workFlowConService_Proxy and returns it typed as
	/// IworkFlowConService. It offers only the two constructor shapes without an interface-name
	/// override, so the override constructors have to be called directly.
	/// </summary>
	public class CoworkFlowConService {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IworkFlowConService Create(RemObjects.SDK.IMessage aMessage, RemObjects.SDK.IClientChannel aClientChannel) {
			return new workFlowConService_Proxy(aMessage, aClientChannel);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IworkFlowConService Create(RemObjects.SDK.IRemoteService aRemoteService) {
			return new workFlowConService_Proxy(aRemoteService);
		}
	}
}
