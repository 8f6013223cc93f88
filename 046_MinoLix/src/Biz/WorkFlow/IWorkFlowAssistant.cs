/*
 * Declares the hand-written queries and maintenance calls of the workflow business layer, such as
 * approval records, mind templates, URL tokens, node posts and flow images. Nearly every member
 * uses one convention: a bool return for success or failure, with results passed back through out
 * parameters, mostly as XML or HTML strings, and a message string for the error. An approval
 * instance is named either by a WorkFlowSign or by a gnid plus source ID pair, and a template by a
 * workflow ID string. GetSPRecord, GetPrincipal and CalculateTimeLimit return their value directly
 * and have no error channel.
 */
using System;
using MinoLix.DataModel.WorkFlow;


namespace MinoLix.Biz.WorkFlow
{
//如果要定义在生成的接口类中的方法在本接口中没有做定义，请把它定义在以下的接口类中
//即该接口只能写生成该业务类的时候手工添加进来的接口方法
    /// <summary>
    /// 该接口不是自动生成的，是为了分离生成代码和手工自定义代码而手工添加的。
    /// </summary>
    public interface IWorkFlowAssistant
    {
        /// <summary>
        /// The answer travels in IsShowEndBtn, while the return value only says whether it could be
        /// obtained, so callers need to check both.
        /// </summary>
        bool GetAbleEndFlowInFree(int GNID, out bool IsShowEndBtn, out string errMsg);
        /// <summary>
        /// The result comes back as a double in span; when the call returns false, errMsg holds the
        /// reason instead.
        /// </summary>
        bool GetTimeSpanByPostId(string postId, out double span, out string errMsg);
        /// <summary>
        /// The step is identified here by an int flowStepID, while AddDeleteFlowStep below takes
        /// the step ID as a string, so callers convert between the two forms.
        /// </summary>
        bool GetSPHQNodeType(WorkFlowSign workFlowSign, int flowStepID, out bool isHQ, out string errMsg);
        /// <summary>
        /// The result comes back as XML text in outXml rather than as a typed object, so callers
        /// parse it themselves.
        /// </summary>
        bool GetNotDelExpSPHQ(WorkFlowSign workFlowSign, out string outXml, out string errMsg);
        bool GetAllExpSPHQApplay(WorkFlowSign workFlowSign, out string outXml, out string errMsg);
        /// <summary>
        /// Both the kind of deletion and the step are passed as strings, so values are not checked
        /// at compile time.
        /// </summary>
        bool AddDeleteFlowStep(WorkFlowSign workFlowSign, string deleteType, string flowStepID, string note, out string errMsg);
        /// <summary>
        /// Error text here is returned in errorInfo, not errMsg; the two names appear side by side
        /// across this interface for the same role.
        /// </summary>
        bool GetApproveResult(WorkFlowSign workFlowSign, out string appResultXml, out string errorInfo);

        /// <summary>
        /// The image is keyed only by template ID and returned as raw bytes in WFImage.
        /// </summary>
        bool GetWorkFLowImage(string workFlowTemplateID, out byte[] WFImage, out string errorInfo);
        bool GetApprovedResultReport(WorkFlowSign workFlowSign, out string resultXml, out string errorInfo);
        /// <summary>
        /// This line also declares AddMindTemplateData; with the three members below it, mind
        /// templates are added and read by userID but modified and deleted by the integer mindId.
        /// </summary>
        bool GetApproveLog(WorkFlowSign workFlowSign, out string resultXml, out string errorInfo); bool AddMindTemplateData(string userID, string mindType, string mind, out string errorInfo);
        bool GetMindTemplateData(string userID, out string mindTemplateData, out string errorInfo);
        bool ModifyMindTemplateData(int mindId, string mindType, string mind, out string errorInfo);
        bool DeleteMindTemplateData(int mindId, out string errorInfo);
        /// <summary>
        /// Returns several facts in one call: two typed state values, plus workflow type, next-node
        /// employee info and template ID as strings, which spares the caller separate lookups.
        /// </summary>
        bool GetWorkFlowOperateState(WorkFlowSign workFlowSign, out WorkFlowOperateState workFlowOperateStatue, out ExecOperation execOperation, out string workFlowType, out string NextNodeEmpInfo, out string wfTempId, out string errorInfo);

        bool GetAllUseAblePostInfo(out string postInfo, out string errorInfo);
        /// <summary>
        /// Unlike the bool members, failure cannot be reported through an error message here;
        /// callers only see the returned string.
        /// </summary>
        string GetSPRecord(int GNID, string SourceID); //获得审批记录值

        bool GetMindHistory(WorkFlowSign workFlowSign, out string xmlMindHistory, out string errorInfo);

        /// <summary>
        /// IWorkFlowEngine declares the same signature, so a class implementing both interfaces can
        /// satisfy both with a single public method.
        /// </summary>
        string GetPrincipal(int Gnid, string KeyFieldValue); //获得对应审批实例主管编码

        bool GetRemindInfo(string userId, out string remindInfo, out string errorInfo);

        /// <summary>
        /// The out order here is errMsg then dataXml, the reverse of neighbouring members, so
        /// positional call sites must follow this order.
        /// </summary>
        bool GetDataSetByID(string mindID, out string errMsg, out string dataXml);

        /// <summary>
        /// 记录审批流地址的唯一参数。
        /// </summary>
        /// <param name="strGUID">返回唯一参数的字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>True：成功，False：失败</returns>
        bool RecordWFUrlSign(string strGUID, out string errMsg);

        /// <summary>
        /// 验证审批流地址的唯一参数是否可用。
        /// </summary>
        /// <param name="strGUID">唯一参数字符</param>
        /// <param name="isUseable">True：可用，False：不可用</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>True：成功，False：失败</returns>
        bool ValidateUrlIsUseAble(string strGUID, out bool isUseable, out string errMsg);

        /// <summary>
        /// Returns approval data and step together with two separate flags, tempApprove and
        /// tempRemind, for the given gnid, source and user.
        /// </summary>
        bool GetExecuteRemindFlag(int gnid, string sourceID, string userID, out string approveDataXml, out string approveStep, out bool tempApprove, out bool tempRemind, out string errMsg);

        /// <summary>
        /// 获取相似的审批流。
        /// </summary>
        /// <param name="gnid">gnid</param>
        /// <param name="sourceID">sourceid</param>
        /// <param name="approverID">审批人工号</param>
        /// <param name="principalID">主管编码</param>
        /// <param name="wfID">流程ID</param>
        /// <param name="dataXml">结果集XML</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>True：成功，False：失败</returns>
        bool GetSimilarWF(int gnid, string sourceID, string approverID, string principalID, string wfID, out string dataXml, out string errMsg);


        /// <summary>
        /// 获取流程模板图形。
        /// </summary>
        /// <param name="gnid">gnid</param>
        /// <param name="sourceID">sourceid</param>
        /// <param name="WFName">流程名</param>
        /// <param name="dsAppXml">审批数据XML</param>
        /// <param name="dsWFStep">审批状态表</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>True：成功，False：失败</returns>
        bool GetWFRunImage(int gnid, string sourceID, out string WFName, out string dsAppXml, out string dsWFStep, out string errMsg);


        /// <summary>
        /// Hours are an int, so fractional limits cannot be expressed; no error is reported, only
        /// the computed DateTime.
        /// </summary>
        DateTime CalculateTimeLimit(DateTime startTime, int hours);

        /// <summary>
        /// The out userid sits between the in parameters gnid and sourceid, so callers pass it
        /// second.
        /// </summary>
        bool GetIsFirstAppUser(int gnid, out string userid, string sourceid,out string errMsg);

        /// <summary>
        /// Besides errMsg there is no out value, so the bool itself is the answer.
        /// </summary>
        bool GetLastInstanceUser(string userID, int gnID, string sourceID, out string errMsg);

        /// <summary>
        /// The instance is named by gnid, source ID and workflow ID together; the result comes back
        /// as XML in dataXml.
        /// </summary>
        bool GetWFInstanceInfo(int Gnid, string sourceID, string WFID, out string dataXml, out string errMsg);

        /// <summary>
        /// Input arrives as a single XML string in strXml.
        /// </summary>
        bool InsertChangeApp(string strXml, out string errMsg);
        
        /// <summary>
        ///  //获得已实例化审批流配置与责任人
        /// </summary>
        bool GetChangeAppData(string strXml, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据审批流审批状态返回流程运行状态。
        /// </summary>
        /// <param name="WFInstanceID">流程运行ID</param>
        /// <param name="runStatus">审批流运行状态。0：正常审批；1：节点弃审；2：节点拒绝</param>
        bool GetFlowRunStatus(string WFInstanceID, out string runStatus);
                
        /// <summary>
        ///  //生成审批流记录PDF
        /// </summary>
        bool CreateWFAppHistoryPdf(int gnid, string sourceid, out byte[] bytes, out string ErrMsg);

        /// <summary>
        /// As with GetLastInstanceUser, the bool is the only answer and the message comes back in
        /// ErrMsg.
        /// </summary>
        bool CanStartApp(int gnid, string sourceID, string currentUserID, out string ErrMsg);

        /// <summary>
        /// The reject ID is passed as regectid, with rejectRemind as accompanying text, keyed by
        /// gnid, source and principal.
        /// </summary>
        bool rejectDeleteStep(int gnid, string sourceID, string principalID, string regectid, string rejectRemind, out string errMsg);

        /// <summary>
        /// Unlike most queries here, the result is HTML text rather than XML.
        /// </summary>
        bool GetWFChartHTMLByWFID(string wfid, out string htmlstr, out string errmsg);

        /// <summary>
        /// 获取需调整节点的岗位和人员信息。供调整节点的界面使用。(包括流程中已有和审批废弃的岗位信息)
        /// </summary>
        /// <param name="wfid">流程模版ID</param>
        /// <param name="dataXml">返回结果集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>True：成功，False：失败</returns>
        bool GetWFPostionUser(string wfid, out string dataXml, out string errMsg);

        /// <summary>
        /// 把调整后的节点信息重新写入流程模版中。
        /// </summary>
        /// <param name="wfid">流程模版ID</param>
        /// <param name="argXml">节点信息XML内容</param>
        /// <param name="insetPostion">插入的审批岗位节点位置。0：审批开始后插入；1：前面已被废弃过的节点位置插入</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>True：成功，False：失败</returns>
        bool AddWFStep(string wfid, string argXml, int insetPostion, out string errMsg);


        /// <summary>
        /// 获取FlowStep为中间节点的节点信息。
        /// </summary>
        /// <param name="workFlowID">WFID</param>
        /// <param name="flowStep">节点位置</param>
        /// <param name="WFStepPost">原始节点岗位</param>
        /// <param name="WFUsingPost">可换节点岗位</param>
        /// <param name="errMsg">出错信息</param>
        /// <returns>True：成功，False：失败</returns>
        bool GetWFMootNodePosts(string workFlowID, int flowStep, out string WFStepPost, out string WFUsingPost, out string errMsg);

        /// <summary>
        /// 修改FlowStep为中间节点的节点岗位。
        /// </summary>
        /// <param name="workFlowID">WFID</param>
        /// <param name="flowStep">节点位置</param>
        /// <param name="postionList">中间节点岗位列表（包括替代岗位，用分号分隔）</param>
        /// <param name="postionNameList">中间节点岗位名称（包括替代岗位名称，用分号分隔）</param>
        /// <param name="gnid">功能标识</param>
        /// <param name="sourceID">sourceID</param>
        /// <param name="errMsg">出错信息</param>
        /// <returns>True：成功，False：失败</returns>
        bool ModifyMootNodePostion(string workFlowID, int flowStep, string postionList, string postionNameList, string gnid, string sourceID, out string errMsg);
    }
}
