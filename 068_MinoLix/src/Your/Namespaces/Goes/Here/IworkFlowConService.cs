/*
 * Declares a remote service contract on RemObjects SDK's IROService for adding, viewing, updating,
 * copying, searching and deleting workflows and their flow steps, plus lookups of departments,
 * posts, users and function data. Each method returns a bool and has an out errMsg parameter.
 * Query results come back as XML strings in out parameters rather than as typed objects. Add and
 * update calls take whole records as WFRecordStruct or FSRecordStruct.
 */
using RemObjects.SDK;

namespace Your.Namespaces.Goes.Here
{
    public interface IworkFlowConService : IROService
    {
        /// <summary>
        /// The whole workflow record is passed as one WFRecordStruct, the same type that
        /// UpDateWorkFlow takes.
        /// </summary>
        bool AddWorkFlow(WFRecordStruct WFRNode, out string errMsg);              
        bool RetrieveWorkFlow(string zeRenRenID, out string dataXml, out string errMsg);
        /// <summary>
        /// The workflow ID comes after both out parameters, so callers passing arguments by
        /// position must put it last.
        /// </summary>
        bool RetrieveFlowStep(out string dataXml, out string errMsg, string workFlowID);
        bool RetrieveFIDAndFN(out string dataXml, out string errMsg);
        bool RetrieveDepartmentInfo(out string dataXml, out string errMsg);
        bool ViewWorkFlow(string WorkFlowID, out string dataXml, out string errMsg);
        bool UpDateWorkFlow(WFRecordStruct WFRNode, out string errMsg);
        bool DeleteWorkFlow(string workFlowID, out string errMsg);
        bool JudgeCheck(string WorkFlowID, out string errMsg);
        bool DeleteFlowStep(string WorkFlowID,int FlowStepID,out string errMsg);

        /// <summary>
        /// 获取应合并的流程中是否步骤数相同且岗位相同
        /// </summary>
        /// <param name="workFlowID">工作流ID</param>
        /// <param name="flowStepID">流程步骤ID</param>
        /// <param name="dataXml">反回的XML数据集合</param>
        /// <param name="errMsg">反回信息</param>
        /// <returns></returns>
        bool GetSynFlowStepID(string workFlowID, int flowStepID, out string dataXml, out string errMsg);

        /// <summary>
        /// Returns position IDs and position names as two separate XML strings, and takes the flow
        /// step ID as a string, not the int used by ViewFlowStep and DeleteFlowStep.
        /// </summary>
        bool RetrieveUsePost(string tableName,string Column,string WorkFlowID,string FlowStepID,out string PositionIDXml,out string PositionNameXml,out string errMsg);
       
        bool AddFlowStep(FSRecordStruct FSRNode, out string errMsg);
        bool ViewFlowStep(string WorkFlowID,int FlowStepID, out string dataXml, out string errMsg);
        bool UpdateFlowStep(FSRecordStruct FSRNode, out string errMsg);
        bool ModifyStartAndStop(string WorkFlowID,bool StartAndStop, out string errMsg);
        bool ModifyPermitUsePost(string WorkFlowID, string PermitUsePost, out string errMsg);
        bool isBeingUsed(string WorkFlowID, out string errMsg);
        bool GetRestric(string FunctionID, out string dataXml, out string errMsg);
        bool judgeSyn(string WorkFlowID, out string errMsg);
        bool SearchWorkFlow(string userName, string searchKey, string searchValue, out string dataXml, out string errMsg);
        /// <summary>
        /// Here errMsg comes before dataXml, the reverse of the other query methods, so callers
        /// passing arguments by position must follow this order.
        /// </summary>
        bool GetUserName(string UserID, out string errMsg,out string dataXml);
        /// <summary>
        /// The usage answer is returned in isUsed, apart from the bool return.
        /// </summary>
        bool IsUsedWorkFlowId(string workFlowId, out bool isUsed, out string errMsg);

        bool CopyWorkFlow(string workFlowID, string currentUser, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取审批状态相关数据
        /// </summary>
        /// <param name="funID">功能编号</param>
        /// <param name="dataXml">反回的XML数据集合</param>
        /// <param name="errMsg">反回信息</param>
        /// <returns></returns>
        bool GetDataSchemaFunID(int funID, out string dataXml, out string errMsg);

        /// <summary>
        /// 是否能设置首环节申请人
        /// </summary>
        /// <param name="workFlowId">工作流ID</param>
        /// <param name="errMsg">反回信息</param>
        /// <returns></returns>
        bool CanSetFirstAppUser(string workFlowId, out string errMsg);

        #region 岗位模糊查询，目前只在工作流设置中使用
        /// <summary>
        /// 岗位模糊查询
        /// </summary>
        /// <param name="searchValue">查询的值</param>
        /// <param name="dataXml">返回的数据</param>
        /// <param name="errMsg">返回的错误信息</param>
        /// <returns></returns>
        bool SearchStation(string searchValue, out string dataXml, out string errMsg);
        #endregion
    }
}
