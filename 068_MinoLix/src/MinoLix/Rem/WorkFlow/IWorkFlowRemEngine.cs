/*
 * Remote service contract, derived from IROService, for driving workflow instances. It reads
 * template steps and candidates for the first and next nodes, creates fixed or free nodes, and
 * executes, hangs, renews, refuses and finishes a flow. It also inserts and deletes steps, records
 * expert and finance opinions, and switches a record to a revised template. Most operations take a
 * RemWorkFlowSign and report errors through an out string. The file also declares the remotable
 * enums for operation state, flow type and insert permission.
 */
#region Service Interface... Do NOT modify the block below!

using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace MinoLix.Rem.WorkFlow { 
  /// <summary>
  /// 流程模板存储服务接口, Implemented by <link WorkFlowEngine>WorkFlowEngine</link>
  /// </summary> 
  public interface IWorkFlowRemEngine : IROService
  {
	#region ## 获取流程信息 ##
	/// <summary>
	/// 由流程模板Id获取该流程的所有节点的信息。
	/// </summary>
	bool GetFlowStepByTemplate(string workFlowTemplateID, out string resultXml,
                                out string errorInfo);
    /// <summary>
    /// 获取可用的工作流模版即只返回当前人相关的流程模版
    /// </summary>
    /// <param name="resultXml">返回结果集的XML</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>bool</returns>
    bool GetUsuableWFTempable(RemWorkFlowSign ___remWorkFlowSign,
									out string resultXml,
									out string errorInfo);

    /// <summary>
    /// 获取工作流转到当前节点的类型(分启动0/重启1/拒绝2，取消3/继续4)
    /// </summary>
    /// <param name="UserID">当前操作员的登录账号</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>bool</returns>
    bool GetWFfirstNodeEmpInfo(string workFlowTemplateID,
									string UserID,
									string firstUserID, int gnid, string keyFieldValue,
									out bool bolChooseEmp,
									out string xmlEmpInfo,
									out string errorInfo);

	/// <summary>
	/// 下一个节点是否需要选人或选岗。
	/// </summary>
	bool GetWFNextNodeEmpInfo(
                                RemWorkFlowSign ___remWorkFlowSign,
								out string xmlEmpInfo,
								out bool bolNeedChooseEmp,
		                        out string errorInfo);

    /// <summary>
    /// 重新获取工作流第一环节的信息
    /// </summary>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>bool</returns>
    bool ReGetWFfirstNodeEmpInfo(RemWorkFlowSign workFlowSign, 
                                   out bool bolChooseEmp,
                                   out string xmlEmpInfo,
                                   out string errorInfo);

    /// <summary>
    /// 返回当前GNID下，并且最近的一个主要负责人的UserID
    /// </summary>
    /// <param name="PrincipalId">返回结果集的XML</param>
    /// <param name="errMsg">错误信息</param>
    /// <returns>bool</returns>
    bool GetPrincipal(int GNID, string keyValue, out string PrincipalId, out string errMsg);
    #endregion

	#region ## 工作流数据交换及操作处理函数 ##
	/// <summary>
	/// 获取第一节点批示选人数据集
	/// </summary>
	/// <param name="errorInfo">错误信息</param>
	/// <returns></returns>
    bool CreateWorkFlowNode(RemWorkFlowSign ___remWorkFlowSign,
								string ApproverIDList,
								string approvePostList,

								out string errorInfo);

    /// <summary>
    /// Counterpart of CreateWorkFlowNode for free flows. Instead of approver and post lists it
    /// takes an appType, approver ids, a note, a time limit and reminder recipients and text. All
    /// of these are strings, so the time limit arrives as text rather than as a number.
    /// </summary>
    bool CreateFreeWorkFlowNode(RemWorkFlowSign workFlowSign,
                                    string appType,
                                    string approverIDList,
                                    string note,
								string timeLimit,
								string remindPersonList,
								string remindContext,
                                    out string errorInfo);

	/// <summary>
	/// 执行当前节点
	/// </summary>
	bool ExecuteWorkFlowNode(string approveResult,
                                string mind,
                                string appText,
                                string annex,
                                string annexName,

                                int modifyLimit,
                                bool stopWF,
								RemWorkFlowSign ___remWorkFlowSign, 
								out string flowNodeState, 
								out string finalResult, 
								out string xmlEmpInfo,
                                out string errorInfo);


    /// <summary>
    /// 停止工作流，使其操作停止。
    /// </summary>
    bool HangWorkFlow(RemWorkFlowSign ___remWorkFlowSign,
							out string errorInfo);

    /// <summary>
    /// 恢复工作流操作，使其重新开始操作。
    /// </summary>
    bool RenewWorkFlow(RemWorkFlowSign ___remWorkFlowSign,
							out string errorInfo);

    /// <summary>
    /// 自由流程。
    /// 重前一步审批，即当前审核步的上一环节。
    /// 产生一个呈办记录
    /// </summary>
    bool ReApproveByActiveNode(RemWorkFlowSign ___remWorkFlowSign,
									string AppExpline,
									out string errorInfo);
    /// <summary>
    /// 拒绝审批
    /// </summary>
    bool RefuseApprove(RemWorkFlowSign ___remWorkFlowSign,
									out string errorInfo);

    /// <summary>
    /// 终止工作流
    /// </summary>
	bool FinishWorkFlow(RemWorkFlowSign ___remWorkFlowSign,
								out string errorInfo);
    /// <summary>
    /// 撰写会签意见
    /// 此时自由流程是把自己加到流程上只对自己可见，固定流程时一个新的环节，写完会签意见后系统再添加一个会签的前一步。
    /// </summary>
    bool ConsultMind(RemWorkFlowSign workFlowSign,
									string consultedStaffIDList,
									out string errorInfo);

    /// <summary>
    /// 撰写意见(阅办)
    /// 此时自由流程是把自己加到流程上只对自己可见，固定流程时一个新的环节，写完意见后系统再添加一个本人阅办的环节。
    /// 如果意见没写完，是一个草稿，把自己的环节删掉。
    /// </summary>
    bool ExpressMind(RemWorkFlowSign workFlowSign,
								string mind,
								out string errorInfo);

    /// <summary>
    /// 插入一个环节
    /// </summary>
    /// <param name="insertPosition">true为插入该节点后面,false为插入该节点前面</param>

	bool InsertNode(RemWorkFlowSign ___remWorkFlowSign, string insertNodeInfo, bool insertPosition,
						out string errorInfo);


    /// <summary>
    /// 获取当前记录的工作流呈批方式(固定流程或自由流程)
    /// </summary>
    bool GetUseableWorkFlowMode(
                                RemWorkFlowSign workFlowSign,
							out string workFlowMode,
							out string errorInfo);

	/// <summary>
	/// Takes the flow sign and a single employee id; its error output is named errMsg rather than
	/// errorInfo.
	/// </summary>
	bool AfterChangeAppEmp(RemWorkFlowSign workFlowSign, string empId, out string errMsg);

    /// <summary>
    /// Identifies the entry by appRecordId alongside the sign, whereas DeleteFlowStep works from
    /// GNID, KeyFieldValue and UserId.
    /// </summary>
    bool DeleteAppMoot(RemWorkFlowSign workFlowSign, string appRecordId, out string errorInfo);

	#region 在启动过程中插入单据签核人的方法。
	/// <param name="workFlowSign">启动相关的 creator的参数</param>
	/// <param name="appEmpIdList">审批人的账户登录账户列表</param>
	/// <param name="appPostIdList">审批人对应的岗位列表</param>
	bool ReStartUpWorkFlow(RemWorkFlowSign workFlowSign,
							string appEmpIdList,
							string appPostIdList,
							out string errorInfo);

	/// <summary>
	/// 在一些状态下面启动固定流程，一般在原来没可用的流程(下面属性都是在workFlowSign中有值)
	/// workFlowSign.GNID
	/// workFlowSign.KeyFieldValue
	/// workFlowSign.Note
	/// workFlowSign.UserID
	/// workFlowSign.PrincipalID
	/// workFlowSign.CallBackFunction
	/// workFlowSign.FormMode
	/// </summary>
	bool StartUpFixWorkFlow(RemWorkFlowSign remWorkFlowSign,
                                   string appEmpIdList,
								   string appPostIdList,
								   string workFlowTemplateID,
								   out string errorInfo);

	#endregion

	#region 删除个性化的流程需要提供的接口和方法。
	
	/// <summary>
	/// 该方法只对具有REmove的单位提供。
	/// </summary>
	/// <param name="GNID">模组Id</param>
	/// <param name="KeyFieldValue">关键字的Value</param>
	/// <param name="UserId">操作人的Id</param>
	bool DeleteFlowStep(int GNID,
							string KeyFieldValue,
							string UserId,
							out string errorInfo);

	#endregion

	#region ## 专家意见相关方法 ##

    /// <summary>
    /// Takes two lists, of user ids and of user names, plus an explanation, a time span as a
    /// double, a reminder type, and an attachment given by name and GUID.
    /// </summary>
    bool AddExpertMindRec(RemWorkFlowSign workFlowSign, string userIdList, string userNameList, string explain, double timeSpan, string remindType, string remindAnnexName, string remindAnnexGuid, out string errMsg);
    /// <summary>
    /// Has the same parameter list as ExpressFinanceMind: the opinion text goes in mindContent, and
    /// an attachment is passed by GUID and file name.
    /// </summary>
    bool ExpressExpertMind(RemWorkFlowSign workFlowSign, string recordId, string mindContent, string annexGuid, string fileName, out string errMsg);
    /// <summary>
    /// GetExpertMindInfo, GetSpecialExpertMindInfo and GetAllExpertMindInfoByUId share one
    /// signature, so the sign is the only input that decides what comes back in outXml.
    /// </summary>
    bool GetExpertMindInfo(RemWorkFlowSign workFlowSign, out string outXml, out string errMsg);
    bool GetSpecialExpertMindInfo(RemWorkFlowSign workFlowSign, out string outXml, out string errMsg);
    bool GetAnnexByRecordId(string recordId, out string outXml, out string errMsg);
    bool GetAllExpertMindInfoByUId(RemWorkFlowSign workFlowSign, out string outXml, out string errMsg);
    bool GetApproveAnnex(string approveID, out string dataXml, out string errMsg);
    /// <summary>
    /// The only method in this interface with no error output; the bool result alone reports the
    /// outcome.
    /// </summary>
    bool SendRemind(RemWorkFlowSign workFlowSign, string remindList, string remindContent);

    #endregion

    #region 修订功能。
    /// <summary>
    /// Takes the record's gnid and sourceID together with an old and a new workflow id, both passed
    /// as strings.
    /// </summary>
    bool ChooseReviseWorkFlow(int gnid,
					string oldWFID,
					string newWFID,
					string sourceID,
					out string errMsg);
    #endregion

    #region 由于资金审批中的删除接口太明显，不适合放到工作流引擎的代码中，现单独写一个接口。

    /// <summary>
    /// GetFinanceExpertMindInfo and GetAllFinanceMind take only the sign and return outXml, like
    /// the expert opinion readers.
    /// </summary>
    bool GetFinanceExpertMindInfo(RemWorkFlowSign workFlowSign, out string outXml, out string errMsg);
    bool ExpressFinanceMind(RemWorkFlowSign workFlowSign, string recordId, string mindContent, string annexGuid, string fileName, out string errMsg);
    bool GetAllFinanceMind(RemWorkFlowSign workFlowSign, out string outXml, out string errMsg);

    #endregion

	#endregion
  }


  /// <summary>
  /// 流程中不同状态代表的不同意思
  /// </summary>
  [RemObjects.SDK.Remotable]
  public enum RemWorkFlowOperateState
  {
      /// <summary>
      /// Members get C# default values from zero in declared order, so NoneOperate is 0, Finish is
      /// 1 and Overrule is 2. Inserting or reordering members shifts every value after the change.
      /// </summary>
      NoneOperate,	//无需任何操作
      Finish,		//审批已完成或是已终结
      Overrule,	    //已被否定

      /// <summary>
      /// Launch states, like the Exec states below, are split into a ByMe and a ByOther member.
      /// </summary>
      WaitForLaunchByMe,
      WaitForLaunchByOther,	//待启动，若返回该值时当前操作人员的UserID和Note均为""，若返回该值时
                            //前操作人员的UserID和Note不为""则该Note必然是下一个审批步骤的职责0
      WaitForExecAppByMe,		//待当前操作人员审批
      WaitForExecMootByMe,		//待当前操作人员呈批

      WaitForExecAppByOther,	//待其他人员审批，若返回该值时workFlowSign中的Note必然包含下一个审批步骤的职责
      WaitForExecMootByOther,	//待其他人员呈批，若返回该值时workFlowSign中的Note必然包含下一个审批步骤的职责

      WaitForMidifyByMe,        //待当前操作人修改,if返回该值时workFlowSign中的Note必然为“被拒绝的原因”

      WaitForContinueAppByMe,   //当前人员终止，待当前人员继续完成工作流。

      WaitForExpressMindByMe,   //前人员需要进行意见签批

      /// <summary>
      /// The thirteenth member, so its underlying value is 12.
      /// </summary>
      WaitForResumeWFByMe       //工作流特殊情况(如：接单人有多个；脱节工作流等)需进行恢复
  }

  /// <summary>
  /// 流程类型(固定流程和自由流程)
  /// </summary>
  [RemObjects.SDK.Remotable]
  public enum RemEnumWorkFlowType
  {
		/// <summary>
		/// Fix is 0 and Free is 1 by declared order.
		/// </summary>
		Fix,	    //固定流程
		Free	    //自由流程
  }

  /// <summary>
  /// 自由流程下，判断当前节点是否可以向后插入(RemEnumIsAbleInsertAft)或向前插入环节(RemEnumIsAbleInsertPre)。
  /// </summary>
  [RemObjects.SDK.Remotable]
  public enum RemEnumIsAbleInsertAft
  {
	  /// <summary>
	  /// UnAble is value 0, so a default or zero-initialised value of this enum means UnAble.
	  /// </summary>
	  UnAble,
	  AbleInsertApprove,   //可插入审批环节，但不可插入呈批环节
	  AbleInsertMoot,      //可插入呈批环节，但不可插入审批环节
	  AllAble              //可插入审批和呈批环节
  }

  /// <summary>
  /// Has the same members in the same order as RemEnumIsAbleInsertAft, so equal names have equal
  /// values. The two remain distinct types, and moving a value between them needs a cast.
  /// </summary>
  [RemObjects.SDK.Remotable]
  public enum RemEnumIsAbleInsertPre
  {

	  UnAble,
	  AbleInsertApprove,   //可插入审批环节，但不可插入呈批环节
	  AbleInsertMoot,      //可插入呈批环节，但不可插入审批环节
	  AllAble              //可插入审批和呈批环节
  }


}
#endregion
