using System;
using MinoLix.DA;
using MinoLix.DataModel.WorkFlow;
using System.Data;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    ///创建日期：2010-9-17
    /// 功能：执行workFlowLogic页面发送来的请求
    /// </summary>
    public class workFlowLogic
    {
        /// <summary>
        /// Every public method forwards to this one WorkFlowCon instance, created once per
        /// workFlowLogic, so a single logic object shares its data-access state across all calls
        /// made on it.
        /// </summary>
        private WorkFlowCon WFC;
        public workFlowLogic() {
            WFC = new WorkFlowCon();
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：查询工作流是否被使用
        /// </summary>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool isBeingUsed(string workFlowID, out string errMsg) {
            return WFC.isBeingUsed(workFlowID, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：判断工作流的最后一步是否是会签
        /// </summary>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool lastNodeIsChk(string workFlowID, out string errMsg) {
            // Returns the data layer's answer unchanged; it is not the same check as
            // CheckWorkFlowFormat, which is what modifyStartAndStop actually uses.
            return WFC.judgeCheck(workFlowID, out errMsg);
        }
        /// <summary>
        /// 创建日期：2010-4-20
        /// 功能：判断会签步骤岗位是否一致
        /// </summary>
        /// <param name="workFlowID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SynPositionIsSame(string workFlowID, out string errMsg)
        {
            return WFC.judgeSyn(workFlowID, out errMsg);
        }

        public bool JudgeSynNode(string workFlowID, out string errMsg)
        {
            return WFC.judgeSynNode(workFlowID, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：检索所有工作流
        /// </summary>
        /// <param name="dataXml">输出：包含工作流信息的Xml</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool retrieveWorkFlow(string zeRenRenID, out string dataXml, out string errMsg) {
            // The responsible-person ID is passed through as given; any filtering by it happens in
            // the data layer.
            return WFC.retrieveWorkFlow(zeRenRenID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：查询一条工作流记录
        /// </summary>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="dataXml">输出：包含工作流信息的Xml</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool viewWorkFlow(string workFlowID, out string dataXml, out string errMsg) {
            return WFC.viewWorkFlow(workFlowID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：定义工作流(工作流)，即添加一条工作流记录
        /// </summary>
        /// <param name="WFONode">输入：工作流结构记录节点</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool addWorkFlow(WFORecordStruct WFONode, out string errMsg) {
            return WFC.addWorkFlow(WFONode, out errMsg);
        }
        /// <summary>
        /// 创建日期：2010-11-3
        /// 功能：修改工作流(工作流)
        /// </summary>
        /// <param name="WFONode">输入：工作流结构记录节点</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool updateWorkFlow(WFORecordStruct WFONode, out string errMsg) {
            return WFC.updateWorkFlow(WFONode, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：作废工作流(工作流)
        /// </summary>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool deleteWorkFlow(string workFlowID, out string errMsg) {
            return WFC.deleteWorkFlow(workFlowID, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：修改工作流中记录允许使用岗位
        /// </summary>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="PermitUsePostID"></param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool modifyPermitUsePost(string workFlowID, string PermitUsePostID, out string errMsg)
        {
            return WFC.modifyPermitUsePost(workFlowID, PermitUsePostID, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-4-1
        /// 功能：修改工作流中启用/停用状态
        /// </summary>
        /// <param name="workFlowID"></param>
        /// <param name="StartAndStopFlag"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool modifyStartAndStop(string workFlowID, bool StartAndStopFlag, out string errMsg)
        {
            //如果是启用,则做工作流结点格式检查
            if (StartAndStopFlag)
            {
                // Enabling runs the format check first; a non-empty message means the workflow
                // stays in its current state and the data layer is never asked to switch it on.
                errMsg = CheckWorkFlowFormat(workFlowID);
                // An empty string from CheckWorkFlowFormat means "passed", including the case
                // where the check itself threw, so only a detected joint-sign-off ending blocks
                // enabling.
                if (!string.IsNullOrEmpty(errMsg)) { return false; }
            }
            // Disabling skips the format check entirely, so a workflow can always be switched off
            // whatever its step layout.
            return WFC.modifyStartAndStop(workFlowID, StartAndStopFlag, out errMsg);
        }

        /// <summary>
        /// 检查启用的工作流是不是格式正常(是不是会签格式,只允许审批格式)
        /// </summary>
        /// <param name="workFlowID"></param>
        /// <returns>如果成功返回空字符串</returns>
        private string CheckWorkFlowFormat(string workFlowID)
        {
            // Starts empty so that a workflow with no steps, or a failed lookup, returns "" and is
            // treated as valid.
            string result = "";
            try
            {
                // Only the first row of the first table is inspected below, so this check relies
                // on GetWorkFlowStepDS returning the step that ends the workflow as that first
                // row.
                DataSet ds = WFC.GetWorkFlowStepDS(workFlowID);
                // Both the null/empty dataset and the no-rows case fall through without a message,
                // so a workflow with no steps is allowed to be enabled.
                if (DataSetUtil.IsNullOrEmpty(ds) == false && DataSetUtil.IsEmptyRows(ds) == false)
                {
                    // Any value other than exactly "审批" (including a blank or differently spelled
                    // method) is rejected, not just the joint sign-off value.
                    if (ds.Tables[0].Rows[0]["审批方式"].ToString() != "审批")
                    {
                        result = "启用失败,工作流不能以会签结束,请重新配置";
                    }
                }
            }
            catch (Exception) { }
            // Any exception from the lookup or from a missing "审批方式" column is swallowed above and
            // yields "", so errors here never stop a workflow from being enabled.
            return result;
        }



        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：检索所有工作流步骤
        /// </summary>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="dataXml">输出：包含工作流步骤记录信息的Xml</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool retrieveFlowStep(out string dataXml, out string errMsg, string workFlowID) {
            // Note the parameter order: both out parameters come before workFlowID, unlike the
            // other step methods.
            return WFC.retrieveFlowStep(out dataXml, out errMsg, workFlowID);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：查询一条工作流步骤记录
        /// </summary>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="flowStepID">工作流步骤序号</param>
        /// <param name="dataXml">输出：包含工作流步骤记录信息的Xml</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool viewFlowStep(string workFlowID, int flowStepID, out string dataXml, out string errMsg) {
            return WFC.viewFlowStep(workFlowID, flowStepID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：定义工作流步骤(conact表)，即添加一条工作流步骤记录
        /// </summary>
        /// <param name="FSORNode">输入：工作流步骤结构记录节点</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool addFlowStep(FSORecordStruct FSORNode, out string errMsg) {
            return WFC.addFlowStep(FSORNode, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：修改工作流步骤(conact表)，即更新工作流步骤记录
        /// </summary>
        /// <param name="FSORNode">输入：工作流步骤结构记录节点</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool updateFlowStep(FSORecordStruct FSORNode, out string errMsg)
        {
            return WFC.updateFlowStep(FSORNode, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：删除工作流步骤
        /// </summary>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="flowStepID">工作流步骤序号</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool deleteFlowStep(string workFlowID, int flowStepID, out string errMsg) {
            return WFC.deleteFlowStep(workFlowID, flowStepID, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：检索查询条件FieldName、Name
        /// </summary>
        /// <param name="dataXml">输出：包含FieldName、Name的Xml</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool retrieveFIDAndFN(out string dataXml, out string errMsg) {
            return WFC.retrieveFIDAndFN(out dataXml, out errMsg);
        }
        /// <summary>
        /// 创建日期：2010-9-29
        /// 功能：检索部门名称
        /// </summary>
        /// <param name="dataXml">包含部门名称等的Xml</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public bool retrieveDepartment(out string dataXml, out string errMsg) {
            return WFC.retrieveDepartment(out dataXml, out errMsg);
        }
        /// <summary>
        /// 创建日期：2010-9-29
        /// 功能：用户已选岗位及其总披量
        /// </summary>
        /// <param name="tableName">工作流表表名</param>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="flowStepID">工作流步骤序号</param>
        /// <param name="positionIDXml">包含岗位ID的Xml</param>
        /// <param name="positionNameXml">包含岗位名称的Xml</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <param name="column">工作流表列名</param>
        /// <returns></returns>
        public bool retrieveUsePost(string tableName, string column, string workFlowID, string flowStepID, out string positionIDXml, out string positionNameXml, out string errMsg)
        {
            // tableName and column are handed through unchanged to the data layer, which decides
            // which table and column the positions are read from.
            return WFC.retrieveUsePost(tableName, column, workFlowID, flowStepID, out positionIDXml, out positionNameXml, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：获取互斥步骤
        /// </summary>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="flowStepID">工作流步骤序号</param>
        /// <param name="dataXml">输出：返回的Xml</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool getSynFlowStepID(string workFlowID, int flowStepID, out string dataXml, out string errMsg) {
            return WFC.getSynFlowStepID(workFlowID, flowStepID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：查询工作流管理的调用权限
        /// </summary>
        /// <param name="functionID">当前功能号</param>
        /// <param name="dataXml">输出：包含查询结果的Xml</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool getRestric(string functionID, out string dataXml, out string errMsg) {
            return WFC.getRestric(functionID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-9-20
        /// 功能：搜索工作流
        /// </summary>
        /// <param name="userName">用户名称</param>
        /// <param name="searchKey">查询条件</param>
        ///  <param name="searchValue">查询值</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool SearchWorkFlow(string userName, string searchKey, string searchValue, out string dataXml, out string errMsg) {
            return WFC.SearchWorkFlow(userName, searchKey, searchValue, out dataXml, out errMsg);
        }
        /// <summary>
        /// 创建日期：2010-11-2
        /// 功能：根据用户ID查询用户姓名
        /// </summary>
        /// <param name="UserID">用户ID</param>
        /// <param name="dataXml">输出：用户姓名的xml</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool GetUserName(string UserID, out string errMsg, out string dataXml) {
            // Out parameters are in the order errMsg then dataXml, the reverse of most methods in
            // this class.
            return WFC.GetUserName(UserID,out errMsg, out dataXml);
        }
        /// <summary>
        /// 创建日期：2010-11-1
        /// 功能：根据工作流编号判断是否已存在工作流
        /// </summary>
        /// <param name="workFlowId">工作流编号</param>
        /// <param name="isUsed">输出：是否</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool IsUsedWorkFlowId(string workFlowId, out bool isUsed, out string errMsg) {
            return WFC.IsUsedWorkFlowId(workFlowId, out isUsed, out errMsg);
        }

        /// <summary>
        /// 创建日期：2010-11-1
        /// 功能：复制一条工作流(工作流)
        /// </summary>
        /// <param name="workFlowID">工作流编号</param>
        /// <param name="currentUser">当前操作者</param>
        /// <param name="dataXml">输出：返回的Xml</param>
        /// <param name="errMsg">输出：错误信息</param>
        /// <returns></returns>
        public bool CopyWorkFlow(string workFlowID, string currentUser, out string dataXml, out string errMsg) {
            return WFC.CopyWorkFlow(workFlowID, currentUser, out dataXml, out errMsg);
        }

        /// <summary>
        /// 2010-10-29	获取创建人首个批准人使用的数据范围配置
        /// </summary>
        /// <param name="funID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetDataSchemaFunID(int funID,out string dataXml, out string errMsg)
        {
            return WFC.GetDataSchemaFunID(funID,out dataXml, out errMsg);
        }

        /// <summary>
        /// 判断该工作流是否可以设置首个批准人，最后一个批准人等
        /// </summary>
        ///<returns></returns>
        public bool CanSetFirstAppUser(string workFlowId,out string errMsg)
        {
            return WFC.CanSetFirstAppUser(workFlowId, out errMsg);

        }
        /// <summary>
        /// 查询岗位信息是否被在变更中的工作流使用
        /// </summary>
        /// <returns></returns>
        public bool SearchStation(string searchValue, out string dataXml, out string errMsg)
        {
            return WFC.SearchStation(searchValue,out dataXml, out errMsg);
        }
    }
}
