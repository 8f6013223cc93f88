/*
 * Remote service contract, derived from IROService, grouping workflow helper operations. These
 * cover approval results, logs and reports keyed by a RemWorkFlowSign, template images and chart
 * HTML, and stock opinion phrases. They also cover operation state for added steps, reminders,
 * change records, URL GUID checks, step deletion and insertion, PDF sign-off files and post names
 * on steps. Most methods return bool with an out error string. GetSPRecord returns its string
 * directly, and GetFlowRunStatus has only one out value. Binary outputs use
 * RemObjects.SDK.Types.Binary, and GetWorkFlowOperateState puts out the RemWorkFlowOperateState
 * enum declared beside IWorkFlowRemEngine.
 */
#region Service Interface... Do NOT modify the block below!
using RemObjects.SDK;
using RemObjects.SDK.Types;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.Internal;

namespace  MinoLix.Rem.WorkFlow
{ 
  
  /// <summary>
  /// 工作流助理,完成对工作流信息的其他功能
  /// 另外编写服务主要为了取消工作流相关信息时的处理
  /// </summary> 
  public interface IWorkFlowRemAssistant : IROService {

    #region ## 工作流接转审批结果信息 ##

    /// <summary>
    /// 得到审批结果
    /// </summary>
    /// <param name="appResultXml">结果Xml集</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>bool值</returns>
    bool GetApproveResult(RemWorkFlowSign workFlowSign,
								out string appResultXml,
								out string errorInfo);

	/// <summary>
	/// 得到流程模板图片
	/// </summary>
	/// <param name="errorInfo">错误信息</param>
	/// <returns>bool值</returns>
	bool GetWorkFLowImage(string workFlowTemplateID, out RemObjects.SDK.Types.Binary WFImage, out string errorInfo);
	#endregion

    #region ##返回审批结果报表相关的方法##

    /// <summary>
    /// 根据GNID及KeyFieldValue返回用于报表的审批信息
    /// </summary>
    bool GetApprovedResultReport(RemWorkFlowSign workFlowSign, out string resultXml, out string errorInfo);

    #endregion

    #region 返回审批步骤日志。
    /// <summary>
    /// 返回审批步骤日志。
    /// </summary>
    bool GetApproveLog(RemWorkFlowSign workFlowSign,
								out string resultXml,
								out string errorInfo);
    #endregion

	#region 把以前那些乱堆的方法合到这里面来。

	#region 常用语操作
	/// <summary>
	/// 新增常用语
	/// </summary>
	bool AddMindTemplateData(string userID, string mindType, string mind, out string errorInfo);
	/// <summary>
	///  得到意见常用语
	/// </summary>
	/// <param name="userID">操作人的登录账户</param>
	/// <param name="mindTemplateData">返回的XML信息</param>
	/// <param name="errorInfo">错误信息</param>
	/// <returns>bool值</returns>
	bool GetMindTemplateData(string userID,
									out string mindTemplateData,
									out string errorInfo);
	/// <summary>
	/// 修改意见常用语
	/// </summary>
	/// <param name="mindId">意见常用语Id</param>
	/// <param name="mindType">常用语的类别</param>
	/// <param name="errorInfo">错误信息</param>
	bool ModifyMindTemplateData(int mindId,
									string mindType,
									string mind,
									out string errorInfo);
	/// <summary>
	/// 删除意见常用语
	/// </summary>
	/// <param name="mindId">常用语的ID</param>
	/// <param name="errorInfo">错误信息</param>
	/// <returns>bool值</returns>
	bool DeleteMindTemplateData(int mindId,
									out string errorInfo);
	#endregion

	#region 自由流程新增环节的操作时，经办人的一些操作。
	/// <summary>
	/// 获取新增环节的状态(固定流程/自由流程下)
	/// </summary>
	bool GetWorkFlowOperateState(RemWorkFlowSign workFlowSign,
						out RemWorkFlowOperateState workFlowOperateStatue,
                        out RemExecOperation execOperation,
						out string workFlowType,
						out string NextNodeEmpInfo,
						out string wfTempId,
								out string errorInfo);
	#endregion
    /// <summary>
    /// 获取所有可用岗位
    /// </summary>
    bool GetAllUseAblePostInfo(out string postInfo,
									out string errorInfo);

	
	#region ## 工作流属性操作及操作处理函数 ##

	/// <summary>
	/// 该字段可以作为看单界面显示当前办理人的字段，满足实际的需要
	/// </summary>
	string GetSPRecord(int GNID,
									string SourceID);

	#endregion

	#region 获取当前账号有权办理的工作流实例的信息。

	/// <summary>
	/// 获取催办情况下当前登录账号的工作流的相关信息。
	/// </summary>
	/// <param name="errorInfo">错误信息</param>
	/// <returns>bool值</returns>
	bool GetMindHistory(RemWorkFlowSign workFlowSign,
								out string xmlMindHistory,
								out string errorInfo);
	#endregion
    #region 提醒信息
    /// <summary>
    /// 获取系统预置的提醒促词
    /// </summary>
    /// <param name="userId">当前操作人的UserId</param>
    /// <param name="remindInfo">返回结果集的XML</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>bool值</returns>
    bool GetRemindInfo(string userId,
                                    out string remindInfo,
                                    out string errorInfo);
    #endregion

    #region 历史申请单查看，同功能编码下的所有未删除申请单

    /// <summary>
    /// 返回相关编码下的未删除的申请单请信息
    /// </summary>
    /// <returns>返回结果集</returns>
    bool GetNotDelExpSPHQ(RemWorkFlowSign workFlowSign,
									out string outXml,
									out string errMsg );

    /// <summary>
    /// Shares its exact signature with GetNotDelExpSPHQ, so the two can be swapped at a call site
    /// without changing arguments. It takes a RemWorkFlowSign and returns XML in outXml with an
    /// error in errMsg.
    /// </summary>
    bool GetAllExpSPHQApplay(RemWorkFlowSign workFlowSign,
									out string outXml,
									out string errMsg);

    #endregion

    #region 提供工作流审批过程中的岗位能见度

    /// <summary>
    /// Puts out the span as a double rather than as XML. The signature does not fix the unit, so
    /// callers depend on how the implementation fills it.
    /// </summary>
    bool GetTimeSpanByPostId(string postId,
                    out double span,
                    out string errMsg);

    #endregion

    #region 关于意见签批的方法
    /// <summary>
    /// 记录工作流URL，工作流URL的参数是java传过来的GUID，该方法是将GUID记录下来
    /// </summary>
    bool RecordWFUrlSign(
                                    string strGUID ,
                                    out string errMsg);

    /// <summary>
    /// 验证GUID是否且有效的，且该工作流的第一步环节是否通过了
    /// </summary>
    bool ValidateUrlIsUseAble(
                                    string strGUID,
                                    out bool isUseable,
                                    out string errMsg);
    #endregion

	#region ## 自定义的删除工作流节点的处理 ##
	/// <summary>
	/// 驳回修改，撤销节点，加签节点
	/// </summary>
	bool AddDeleteFlowStep(RemWorkFlowSign workFlowSign,
                                    string deleteType,            //删除类型
							string flowStepID,            //流程节点ID
							string note,                  //意见
									out string errMsg);
	#endregion

    /// <summary>
    /// 获取主任签批的标识。
    /// </summary>
    bool GetSPHQNodeType(RemWorkFlowSign workFlowSign,
									int flowStepID,
									out bool isHQ,
									out string errMsg);
    #endregion

	/// <summary>
	/// 获取特殊流程下是否可以结束流程的属性。
	/// </summary>
	bool GetAbleEndFlowInFree(int GNID,
									out bool IsShowEndBtn,
									out string errMsg);

    /// <summary>
    /// 根据RemindID获取催办记录数据集
    /// </summary>
    /// <param name="remindID">催办记录ID</param>
    bool GetDataSetByID(string remindID, out string errMsg, out string dataXml);

    /// <summary>
    /// 消息跳转中，判断执行的权限。
    /// </summary>
    bool GetExecuteRemindFlag(int gnid, string sourceID, string userID, out string approveDataXml, out string approveStep, 
                                out bool tempApprove, out bool tempRemind, out string errMsg);
    /// <summary>
    /// 获得变更原因
    /// </summary>
    /// <param name="approverID">收取人</param>
    /// <param name="principalID">发送人</param>
    bool GetChangeWF(int gnid, string sourceID, string approverID, 
                            string principalID, string wfID, out string dataXml, out string errMsg);
    /// <summary>
    /// 获得当前工作流的流转信息
    /// </summary>
    bool GetWFRunImage(int gnid, string sourceID,
                             out string WFName, out string dsAppXml, out string dsWFStep,
                             out string errMsg);
    /// <summary>
    /// 判断当前UserID是否最后一步，
    /// </summary>
    /// <returns>true:最后一步;false:非最后一步</returns>
    bool GetLastInstanceUser(string userID, int gnID, string sourceID, out string errMsg);
    /// <summary>
    /// 判断当前UserID是否是工作流的启动人
    /// </summary>
    /// <returns>true:是启动人;false:非启动人</returns>
    bool GetIsFirstAppUser(int gnid, out string userid, string sourceid, out string errMsg);
    /// <summary>
    /// 获取变更时机
    /// </summary>
    bool GetWFInstanceInfo(int Gnid, string sourceID,
                                    string WFID, out string dataXml, out string errMsg);
    /// <summary>
    /// 记录当前变更信息
    /// </summary>
    bool InsertChangeApp(string strXml, out string errMsg);
    /// <summary>
    /// 获取当前变更信息
    /// </summary>
    bool GetChangeAppData(string strXml, out string dataXml, out string errMsg);
    /// <summary>
    /// Has no error output; its only out value is runStatus. It is keyed by a workflow instance id
    /// rather than by gnid and source id, so a false result comes with no message.
    /// </summary>
    bool GetFlowRunStatus(string WFInstanceID, out string runStatus);
    #region 申请单PDF审批流程
    /// <summary>
    /// 生成PDF签核档(如果已经生成则返回二进制的PDF文件)
    /// </summary>
    bool CreateWFAppHistoryPdf(int gnid, 
                                        string sourceid, 
                                        out  RemObjects.SDK.Types.Binary bytes,
                                        out string ErrMsg);
    #endregion
    /// <summary>
    /// 是否可以发起工作流
    /// </summary>
    bool CanStartApp(int gnid, string sourceID,
                            string currentUserID, out string ErrMsg);
    /// <summary>
    /// Keys the record by gnid and sourceID like the other instance-level methods, and takes the
    /// principal, the rejected entry id and the reminder text as strings. Its name starts in lower
    /// case, and remote calls refer to it by that exact name.
    /// </summary>
    bool rejectDeleteStep(int gnid, string sourceID, string principalID, string regectid,
                                        string rejectRemind, out string errMsg);
    /// <summary>
    /// Returns the chart for a template id as an HTML string. GetWorkFLowImage instead returns a
    /// Binary image for a template id.
    /// </summary>
    bool GetWFChartHTMLByWFID(string wfid, out string htmlstr, out string errmsg);
    /// <summary>
    /// Takes the same wfid as GetWFChartHTMLByWFID and AddWFStep and returns its result set as XML
    /// in dataXml.
    /// </summary>
    bool GetWFPostionUser(string wfid, out string dataXml, out string errMsg);
    /// <summary>
    /// 按照新的加签模式添加工作流节点。
    /// </summary>
    /// <param name="wfid">模板id</param>
    /// <param name="argXml">节点属性信息</param>
	/// <param name="insetPostion">插入的方式，有传统插入和加签两种方式。</param>
    /// <param name="errMsg">异常信息</param>
    /// <returns>true/false</returns>
    bool AddWFStep(string wfid, string argXml,int insetPostion,out string errMsg);
    /// <summary>流程节点主岗伪名称的查询方法</summary>
    /// <param name="workFlowID">为流程的模板ID</param>
    /// <param name="flowStep">为流程的节点步骤</param>
    /// <param name="WFStepPost">返回的操作节点的</param>
    bool GetWFMootNodePosts(string workFlowID, int flowStep,
        out string WFStepPost, out string WFUsingPost, out string errMsg);
    /// <summary>流程节点主岗伪名称的更 新方法</summary>
    /// <param name="workFlowID">为已经发起后的工作流的模板ID</param>
    /// <param name="flowStep">为模板流程的节点的步骤</param>
    /// <param name="postionList">为岗位ID列表，多个之间用逗号分隔
    /// </param>
    /// <param name="postionNameList">为岗位名称列表，多个之间用逗号分隔, 为空，则为非主岗位</param>
    bool ModifyMootNodePostion(string workFlowID, int flowStep, string postionList,
        string postionNameList, string gnid, string sourceID, out  string errMsg);
  }
}
#endregion
