/*
 * Declares the running operations of the workflow engine: starting and restarting approvals,
 * moving nodes forward or back, changing steps and approvers, and gathering consulted, expert and
 * finance opinions. Most members take a WorkFlowSign that names the running instance, return bool
 * for success, and report the reason through errorInfo or errMsg. Lists of employees and posts are
 * passed as single strings, and results come back as XML strings.
 */
using MinoLix.DataModel.WorkFlow;


namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 该接口不是自动生成的，是为了分离生成代码和手工自定义代码而手工添加的。
    /// </summary>
    public interface IWorkFlowEngine
    {
        /// <summary>
        /// Returns every expert opinion for the instance as XML in outXml.
        /// </summary>
        bool GetAllExpertMindInfoByUId(WorkFlowSign workFlowSign, out string outXml, out string errMsg);

        //根据ID获取证明材料
        bool GetAnnexByRecordId(string recordId, out string outXml,out string errMsg);

        /// <summary>
        /// Same shape as GetExpertMindInfo below; results come back in outXml.
        /// </summary>
        bool GetSpecialExpertMindInfo(WorkFlowSign workFlowSign, out string outXml, out string errMsg);

        bool GetExpertMindInfo(WorkFlowSign workFlowSign, out string outXml, out string errMsg);
        /// <summary>
        /// An opinion is tied to a recordId and may carry an attachment given by annexGuid and
        /// fileName.
        /// </summary>
        bool ExpressExpertMind(WorkFlowSign workFlowSign, string recordId, string mindContent, string annexGuid, string fileName, out string errMsg);

        /// <summary>
        /// Recipients come as parallel user ID and name lists in two strings; timeSpan is a double
        /// and remindType a string.
        /// </summary>
        bool AddExpertMindRec(WorkFlowSign workFlowSign, string userIdList, string userNameList, string explain, double timeSpan, string remindType, string remindAnnexName, string remindAnnexGuid, out string errMsg);
        /// <summary>
        /// Takes the decision, opinion, text and attachment, an int modifyLimit and a stopWF flag;
        /// it returns the node state, the final result and next-node employee XML.
        /// </summary>
        bool ExecuteWorkFlowNode(string approveResult,string mind,string appText, string annex, string annexName, int modifyLimit, bool stopWF, WorkFlowSign workFlowSign, out string flowNodeState, out string finalResult, out string xmlEmpInfo, out string errorInfo);

        /// <summary>
        /// Starts from an explicit template, with approver IDs and post IDs each passed as one
        /// string.
        /// </summary>
        bool StartUpFixWorkFlow(WorkFlowSign workFlowSign, string appEmpIdList, string appPostIdList, string workFlowTemplateID, out string errorInfo);

        /// <summary>
        /// Same approver lists as StartUpFixWorkFlow but with no template ID, so the instance's own
        /// template is used.
        /// </summary>
        bool ReStartUpWorkFlow(WorkFlowSign workFlowSign, string appEmpIdList, string appPostIdList, out string errorInfo);
        bool HangWorkFlow(WorkFlowSign workFlowSign, out string errorInfo);

        bool RenewWorkFlow(WorkFlowSign workFlowSign, out string errorInfo);

        bool FinishWorkFlow(WorkFlowSign workFlowSign, out string errorInfo);

        /// <summary>
        /// insertPosition is a bool, so only two insert positions can be expressed.
        /// </summary>
        bool InsertNode(WorkFlowSign workFlowSign, string insertNodeInfo, bool insertPosition, out string errorInfo);

        bool RefuseApprove(WorkFlowSign workFlowSign, out string errorInfo);

        /// <summary>
        /// bolNeedChooseEmp tells the caller whether to pick from xmlEmpInfo.
        /// </summary>
        bool GetWFNextNodeEmpInfo(WorkFlowSign workFlowSign, out string xmlEmpInfo, out bool bolNeedChooseEmp, out string errorInfo);

        bool GetUseableWorkFlowTemplate(WorkFlowSign workFlowSign, out string resultXml, out string errorInfo);

        bool GetFlowStepByTemplate(string workFlowTemplateID, out string resultXml, out string errorInfo);

        bool CreateWorkFlowNode(WorkFlowSign workFlowSign, string approverIDList, string approvePostList, out string errorInfo);

        /// <summary>
        /// The time limit is passed as a string, not a number or date.
        /// </summary>
        bool CreateFreeWorkFlowNode(WorkFlowSign workFlowSign, string appType, string approverIDList, string note, string timeLimit,
                                    string remindPersonList, string remindContext, out string errorInfo);

        bool ReApproveByActiveNode(WorkFlowSign workFlowSign, string AppExpline, out string errorInfo);

        /// <summary>
        /// Keyed by template ID, two user IDs, gnid and key value; ReGetWFfirstNodeEmpInfo below
        /// does the same from a WorkFlowSign.
        /// </summary>
        bool GetWFfirstNodeEmpInfo(string workFlowTemplateID,string userID,string firstUserID ,int gnid, string keyFieldValue, out bool bolChooseEmp, out string xmlEmpInfo, out string errorInfo);

        bool ReGetWFfirstNodeEmpInfo(WorkFlowSign workFlowSign, out bool bolChooseEmp, out string xmlEmpInfo, out string errorInfo);

        bool GetFreeWFNextNodeEmpInfo(WorkFlowSign workFlowSign, out string xmlEmpInfo,out string errorInfo);

        bool ConsultMind(WorkFlowSign workFlowSign, string expressEmpIDList, out string errorInfo);

        bool ExpressMind(WorkFlowSign workFlowSign, string mind, out string errorInfo);

        bool DeleteAppMoot(WorkFlowSign workFlowSign, string appRecord, out string errorInfo);

        /// <summary>
        /// Overload with an error channel; the string overload below returns the code directly with
        /// no error message.
        /// </summary>
        bool GetPrincipal(int Gnid, string KeyFieldValue, out string PrincipalId, out string errMsg); //获得对应审批实例主管编码

        string GetPrincipal(int Gnid, string KeyFieldValue); //获得对应审批实例主管编码

        bool DeleteFlowStep(WorkFlowSign workFlowSign, out string errorInfo);

        bool GetUseableWorkFlowMode(WorkFlowSign workFlowSign, out string workFlowMode, out string errorInfo);

        bool AfterChangeAppEmp(WorkFlowSign workFlowSign,string empId, out string errMsg);

        bool GetApproveAnnex(string approveID, out string dataXml, out string errMsg);

        /// <summary>
        /// Returns only a bool, with no error text.
        /// </summary>
        bool SendRemind(WorkFlowSign workFlowSign, string remindList,string remindContent);

        //重新选择新审批流
        bool ChooseReviseWorkFlow(int gnid,string oldWFID, string newWFID, string sourceID, out string errMsg);

        /// <summary>
        /// Mirrors GetExpertMindInfo for finance opinions.
        /// </summary>
        bool GetFinanceExpertMindInfo(WorkFlowSign workFlowSign, out string outXml, out string errMsg);
        /// <summary>
        /// Same parameters as ExpressExpertMind.
        /// </summary>
        bool ExpressFinanceMind(WorkFlowSign workFlowSign, string recordId, string mindContent, string annexGuid, string fileName, out string errMsg);

        //获取所有财务审核和专家意见
        bool GetAllFinanceMind(WorkFlowSign workFlowSign, out string outXml, out string errMsg);
    }
}
