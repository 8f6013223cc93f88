/*
 * Reads and writes workflow definitions in 工作流程表 and their ordered steps in 流程步骤表, plus lookups in
 * post, module and approval-record tables, and returns most results as XML built by
 * DSXmlConvertor. Most methods go through the single DAOBase held in DB: they clear the shared
 * DB.ParamList, add named parameters, then run text SQL or a stored procedure through
 * DB.DaoService, so calls on one instance share that list. Nearly every public method reports
 * success as a bool and returns data or error text through out parameters instead of throwing.
 * Within a flow, addFlowStep and deleteFlowStep renumber the neighbouring steps to keep the step
 * numbers in sequence, and the judge* methods check rules on a flow's step list. CopyWorkFlow
 * clones a flow and its steps through data adapters, and ExecuteExtensionInfoStoredProcedures runs
 * the stored procedures listed in a configuration table, using values taken from a function's
 * record.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Xml;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using MinoLix.Util.Str;
using NLog;
using MinoLix.DataBaseClient;
using MinoLix.Common.EmException;

namespace MinoLix.DA
{
    /// <summary>
    /// 工作流程
    /// </summary>
    public class WorkFlowCon {

        #region
        //DAOBase类中的对象成员

        private DAOBase DB;
        #endregion

        #region
        //构造函数
        public WorkFlowCon()
        {
            // The DAOBase created here supplies both the parameter list and the database service
            // used by the queries in this class. Because the list is one shared object, most
            // methods reset it before adding their own parameters.
            DB = new DAOBase();
        }
        #endregion

        #region
        //检索所有工作流程
        /// <summary>
        /// 检索所有工作流程
        /// </summary>
        /// <param name="zeRenRenID">员工编号</param>
        /// <param name="dataXml">检索出的工作流程信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示检索成功否</returns>
        public bool retrieveWorkFlow(string zeRenRenID, out string dataXml, out string errMsg)
        {
            try
            {
                // Clearing first drops any parameters left by the previous call on this instance,
                // which would otherwise be passed along with this query.
                DB.ParamList.Clear();
                string sqlCmd = "";
                // Only the exact, case-sensitive string "Admin" returns every row of the view. Any
                // other value limits the rows to those whose 责任人 equals it, so an unknown ID gives
                // an empty result that still counts as success. Both branches sort by registration
                // date, newest first.
                if (zeRenRenID == "Admin")
                {
                    sqlCmd = "select * from 工作流程员工视图 order by 登记日期 desc ";
                }
                else
                {
                    DB.ParamList.Add("@zeRenRenID", zeRenRenID);
                    sqlCmd = "select * from 工作流程员工视图 where 责任人=@zeRenRenID order by 登记日期 desc ";
                }
                // Reads the employee view 工作流程员工视图 rather than 工作流程表, and the whole DataSet is
                // converted to XML without any column filtering.
                DataSet FlowNodeDS = DB.DaoService.GetDBDataSet(CommandType.Text, sqlCmd, DB.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(FlowNodeDS);
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                // On failure both out strings hold the full exception text, so only the bool
                // return separates a real result from an error.
                dataXml = err.ToString();
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //查看工作流程的基本信息
        /// <summary>
        /// 查看工作流程的基本信息
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="dataXml">查看的工作流程基本信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示查看成功否</returns>
        public bool viewWorkFlow(string workFlowID, out string dataXml, out string errMsg)
        {
            try
            {
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowId", workFlowID);
                // Selects one flow by its 流程编号. An unknown ID returns an empty table, which is
                // still converted to XML and reported as success.
                string sqlCmd = "select * from 工作流程表 where 流程编号=@workFlowId ";
                DataSet viewFlowDS = DB.DaoService.GetDBDataSet(CommandType.Text, sqlCmd, DB.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(viewFlowDS);
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                // On failure this method leaves dataXml empty and puts the exception text only in
                // errMsg, which differs from retrieveWorkFlow.
                dataXml = "";
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //添加工作流程
        /// <summary>
        /// 添加工作流程
        /// </summary>
        /// <param name="WFONode">工作流程对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示添加成功否</returns>
        public bool addWorkFlow(MinoLix.DataModel.WorkFlow.WFORecordStruct WFONode, out string errMsg)
        {
            try
            {
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowId", WFONode.WorkFlowID);
                DB.ParamList.Add("@workFLowName", WFONode.WorkFlowName);
                DB.ParamList.Add("@startAndStopFlag", WFONode.StartAndStopFlag);
                DB.ParamList.Add("@funcationID", WFONode.FuncationID);
                DB.ParamList.Add("@numRestriction", WFONode.NumRestriction);
                DB.ParamList.Add("@strRestriction", WFONode.StrRestriction);
                // A MaxValue of exactly -1 is treated as "not set" and stored as database NULL.
                // Any other value, including 0, is stored as given: -1 becomes NULL, and 0 becomes
                // 0.
                if (WFONode.MaxValue == -1d)
                {
                    DB.ParamList.Add("@maxValue", DBNull.Value);
                }
                else
                {
                    DB.ParamList.Add("@maxValue", WFONode.MaxValue);
                }
                // The lower bound follows the same rule: only a MinValue of exactly -1 becomes
                // NULL.
                if (WFONode.MinValue == -1d)
                {
                    DB.ParamList.Add("@minValue", DBNull.Value);
                }
                else
                {
                    DB.ParamList.Add("@minValue", WFONode.MinValue);
                }
                DB.ParamList.Add("@restrictText", WFONode.RestrictText);
                DB.ParamList.Add("@chargeMan", WFONode.ChargeMan);
                DB.ParamList.Add("@permitUsePost", WFONode.PermitUsePost);
                DB.ParamList.Add("@flowInvolvePost", WFONode.FlowInvolvePost);
                DB.ParamList.Add("@recordDate", WFONode.RecordDate);
                DB.ParamList.Add("@explanation", WFONode.Explanation);
                DB.ParamList.Add("@complexRestrictionName", WFONode.ComplexRestrictionName);
                DB.ParamList.Add("@complexRestrictionText", WFONode.ComplexRestrictionText);
                DB.ParamList.Add("@useComplexRestriction", WFONode.UseComplexRestriction);
                DB.ParamList.Add("@workFlowType", WFONode.WorkFlowType);
                // The 18 columns of the insert correspond one to one with the 18 parameters added
                // above. A new column needs both an entry here and a matching Add call.
                string sqlCmd = "insert into 工作流程表(流程编号,流程名称,状态,功能编号,数值型约束字段,字符型约束字段,上限值,下限值,约束内容,责任人,允许使用岗位编号,流程涉及岗位编号,登记日期,说明,复杂约束名称,复杂约束内容,启用复杂约束,工作流类型) values(@workFlowID,@workFlowName,@startAndStopFlag,@funcationID,@numRestriction,@strRestriction,@maxValue,@minValue,@restrictText,@chargeMan,@permitUsePost,@flowInvolvePost,@recordDate,@explanation,@complexRestrictionName,@complexRestrictionText,@useComplexRestriction,@workFlowType)";
                // Any database error, such as a constraint violation, surfaces as an exception.
                // The catch converts it into errMsg and returns false.
                DB.DaoService.ExecuteNonQuery(CommandType.Text, sqlCmd, DB.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //判断流程是否在使用中
        /// <summary>
        /// 用流程编号判断此流程使用状态
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示是否被使用的布尔值</returns>
        public bool isBeingUsed(string workFlowID, out string errMsg)
        {
            try
            {
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowID", workFlowID);
                // Checks 审批记录表 for approval records that name this flow. A single matching row is
                // enough for the flow to count as in use.
                string sqlCmd=SqlUtil.GetSelSql("流程编号","审批记录表","流程编号=@workFlowID");
                DataSet isUsedDS = DB.DaoService.GetDBDataSet(sqlCmd, DB.ParamList);
                errMsg = "";
                // The catch below also returns false, so false means "not in use" only when errMsg
                // is empty.
                return (isUsedDS.Tables[0].Rows.Count > 0)? true:false;
            }
            catch (Exception err)
            {
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //修改工作流程
        /// <summary>
        /// 修改工作流程
        /// </summary>
        /// <param name="WFONode">工作流程对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示修改成功否</returns>
        public bool updateWorkFlow(MinoLix.DataModel.WorkFlow.WFORecordStruct WFONode, out string errMsg)
        {
            try
            {
                // The parameter set and the -1 handling for the bounds are the same as in
                // addWorkFlow, so the two methods must be changed together.
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowId", WFONode.WorkFlowID);
                DB.ParamList.Add("@workFLowName", WFONode.WorkFlowName);
                DB.ParamList.Add("@startAndStopFlag", WFONode.StartAndStopFlag);
                DB.ParamList.Add("@funcationID", WFONode.FuncationID);
                DB.ParamList.Add("@numRestriction", WFONode.NumRestriction);
                DB.ParamList.Add("@strRestriction", WFONode.StrRestriction);
                if (WFONode.MaxValue == -1d)
                {
                    DB.ParamList.Add("@maxValue", DBNull.Value);
                }
                else
                {
                    DB.ParamList.Add("@maxValue", WFONode.MaxValue);
                }
                if (WFONode.MinValue == -1d)
                {
                    DB.ParamList.Add("@minValue", DBNull.Value);
                }
                else
                {
                    DB.ParamList.Add("@minValue", WFONode.MinValue);
                }
                DB.ParamList.Add("@restrictText", WFONode.RestrictText);
                DB.ParamList.Add("@chargeMan", WFONode.ChargeMan);
                DB.ParamList.Add("@permitUsePost", WFONode.PermitUsePost);
                DB.ParamList.Add("@flowInvolvePost", WFONode.FlowInvolvePost);
                DB.ParamList.Add("@recordDate", WFONode.RecordDate);
                DB.ParamList.Add("@explanation", WFONode.Explanation);
                DB.ParamList.Add("@complexRestrictionName", WFONode.ComplexRestrictionName);
                DB.ParamList.Add("@complexRestrictionText", WFONode.ComplexRestrictionText);
                DB.ParamList.Add("@useComplexRestriction", WFONode.UseComplexRestriction);
                DB.ParamList.Add("@workFlowType", WFONode.WorkFlowType);
                // 流程编号 appears only in the WHERE clause, so this method cannot change a flow's ID.
                // An ID that matches no row updates nothing and the method still returns true.
                string sqlCmd = "update 工作流程表 set 流程名称=@workFlowName,状态=@startAndStopFlag,功能编号=@funcationID,数值型约束字段=@numRestriction,字符型约束字段=@strRestriction,上限值=@maxValue,下限值=@minValue,约束内容=@restrictText,责任人=@chargeMan,允许使用岗位编号=@permitUsePost,流程涉及岗位编号=@flowInvolvePost,登记日期=@recordDate,说明=@explanation,复杂约束名称=@complexRestrictionName,复杂约束内容=@complexRestrictionText,启用复杂约束=@useComplexRestriction,工作流类型=@workFlowType where (流程编号=@workFlowId)";
                DB.DaoService.ExecuteNonQuery(CommandType.Text, sqlCmd, DB.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //删除工作流程
        /// <summary>
        /// 删除工作流程
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示删除是否成功</returns>
        public bool deleteWorkFlow(string workFlowID, out string errMsg)
        {
            //工作流程表删除语句
            string delWorkFlowSql = SqlUtil.GetDelsql("工作流程表", "流程编号=@workFlowID");
            //流程步骤表删除语句
            string delFlowStep = SqlUtil.GetDelsql("流程步骤表", "流程编号=@workFlowID");
            try
            {
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowID", workFlowID);
                errMsg = "";
                // Both statements use the same parameter list. The flow's step rows are deleted
                // first and the flow row last. Approval records in 审批记录表 are not touched; call
                // isBeingUsed or IsUsedWorkFlowId first to see whether any exist.
                DB.DaoService.ExecuteNonQuery(CommandType.Text, delFlowStep, DB.ParamList);
                DB.DaoService.ExecuteNonQuery(CommandType.Text, delWorkFlowSql, DB.ParamList);
                return true;
            }
            catch (Exception err)
            {
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //修改此流程的允许使用岗位
        /// <summary>
        /// 修改此流程的允许使用岗位
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="PermitUsePostID">允许使用岗位编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示修改是否成功</returns>
        public bool modifyPermitUsePost(string workFlowID, string PermitUsePostID, out string errMsg)
        {
            try
            {
                DB.ParamList.Clear();
                DB.ParamList.Add("@PermitUsePost", PermitUsePostID);
                DB.ParamList.Add("@worKFlowID", workFlowID);
                // Only the permitted-post column changes. The value is stored as one string, and
                // retrieveUsePost splits it on commas when it reads that column.
                string sqlCmd = SqlUtil.GetUpdatesql("工作流程表","允许使用岗位编号=@PermitUsePost","流程编号=@workFlowId");
                DB.DaoService.ExecuteNonQuery(CommandType.Text, sqlCmd, DB.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //修改流程的启用状态
        /// <summary>
        /// 修改流程的启用状态
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="StartAndStopFlag">启用状态</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示修改是否成功</returns>
        public bool modifyStartAndStop(string workFlowID, bool StartAndStopFlag, out string errMsg)
        {
            try
            {
                DB.ParamList.Clear();
                DB.ParamList.Add("@StartAndStopFlag", StartAndStopFlag);
                DB.ParamList.Add("@worKFlowID", workFlowID);
                // Only the status column changes. The flag is stored as a boolean, and
                // CopyWorkFlow writes false into this same column for every copy.
                string sqlCmd = SqlUtil.GetUpdatesql("工作流程表", "状态=@StartAndStopFlag", "流程编号=@workFlowId");
                DB.DaoService.ExecuteNonQuery(CommandType.Text, sqlCmd, DB.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //检索某工作流程下的所有流程步骤
        /// <summary>
        /// 检索某工作流程下的所有流程步骤
        /// </summary>
        /// <param name="dataXml">检索出的流程步骤信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="workFlowID">流程编号</param>
        /// <returns>表示检索是否成功</returns>
        public bool retrieveFlowStep(out string dataXml, out string errMsg, string workFlowID)
        {
            try
            {
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowID", workFlowID);
                // Returns only the listed columns. viewFlowStep returns every column for a single
                // step, so a caller that needs a column missing from this list must use that
                // method.
                string sqlCmdRetrieveFlowStep = "select 流程步骤编号,流程编号,审批方式,节点名称,节点类别,审批岗位编号,审批岗位名称,是否提醒,是否可更改,是否可插入前置节点,是否可插入后续节点,执行条件,同步节点编号,是否可征询意见,是否并行审批,知会岗位编号,审批时限,是否允许审批人修改,审批阶段,是否岗位审批,是否可以否决,是否可更换流程 from 流程步骤表 where 流程编号=@workFlowID";
                DataSet retrieveFlowStepDS = DB.DaoService.GetDBDataSet(CommandType.Text, sqlCmdRetrieveFlowStep, DB.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(retrieveFlowStepDS);
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                dataXml = "";
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //查看流程步骤的详细信息
        /// <summary>
        /// 查看流程步骤的详细信息
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="flowStepID">流程步骤编号</param>
        /// <param name="dataXml">查看的流程步骤信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示查看是否成功</returns>
        public bool viewFlowStep(string workFlowID, int flowStepID, out string dataXml, out string errMsg) {
            try {
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowID", workFlowID);
                DB.ParamList.Add("@flowStepID", flowStepID);
                // Both the flow ID and the step number are needed, because step numbers are only
                // unique within one flow. The renumbering in addFlowStep and deleteFlowStep is
                // always limited by 流程编号.
                string sqlCmdViewFlowStep = "select * from 流程步骤表 where 流程编号=@workFlowId and 流程步骤编号=@flowStepID";
                DataSet viewFlowStepDS = DB.DaoService.GetDBDataSet(CommandType.Text, sqlCmdViewFlowStep, DB.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(viewFlowStepDS);
                errMsg = "";
                return true;
            }
            catch (Exception err) {
                // As in retrieveWorkFlow, on failure both out strings carry the exception text.
                dataXml = err.ToString();
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //添加流程步骤
        /// <summary>
        /// 添加流程步骤
        /// </summary>
        /// <param name="FSORNode">流程步骤对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示添加是否成功</returns>
        public bool addFlowStep(MinoLix.DataModel.WorkFlow.FSORecordStruct FSORNode, out string errMsg) {
            // EMTable and EMLabel build the renumbering statement further down. EMLabel is the SET
            // clause that adds one to each affected step number.
            const string EMTable = "流程步骤表";
            const string EMLabel = "流程步骤编号=流程步骤编号+1";
            try {
                DB.ParamList.Clear();
                DB.ParamList.Add("@FlowStepID", FSORNode.FlowStepID);
                DB.ParamList.Add("@WorkFlowID", FSORNode.WorkFlowID);
                DB.ParamList.Add("@ExaminationType", FSORNode.ExaminationType);
                DB.ParamList.Add("@FlowStepName", FSORNode.FlowStepName);
                DB.ParamList.Add("@FlowStepType", FSORNode.FlowStepType);
                DB.ParamList.Add("@ExaminationPostID", FSORNode.ExaminationPostID);
                DB.ParamList.Add("@ExaminationPostName", FSORNode.ExaminationPostName);
                DB.ParamList.Add("@SubmitByEMail", FSORNode.SubmitByEMail);
                DB.ParamList.Add("@SubmitByMsg", FSORNode.SubmitByMsg);
                DB.ParamList.Add("@ReplyByEMail", FSORNode.ReplyByEMail);
                DB.ParamList.Add("@ReplyByMsg", FSORNode.ReplyByMsg);
                DB.ParamList.Add("@ExecuteCondition", FSORNode.ExecuteCondition);
                // A SynFlowStep of 0 or less means the step has no synchronized node and is stored
                // as NULL. judgeSynNode and getSynFlowStepID treat both NULL and 0 as
                // unsynchronized.
                if (FSORNode.SynFlowStep <= 0)
                {
                    DB.ParamList.Add("@SynFlowStep", DBNull.Value);
                }
                else
                {
                    DB.ParamList.Add("@SynFlowStep", FSORNode.SynFlowStep);
                }
                DB.ParamList.Add("@ParaExamination", FSORNode.ParaExamination);
                DB.ParamList.Add("@NotifyPostID", FSORNode.NotifyPostID);
                DB.ParamList.Add("@SeekOpnionFlag", FSORNode.SeekOpnionFlag);
                DB.ParamList.Add("@appMootLimit", FSORNode.AppMootLimit);
                DB.ParamList.Add("@isModifyRecode", FSORNode.IsModifyRecode);
                DB.ParamList.Add("@appState", FSORNode.AppState);
                DB.ParamList.Add("@isPositionApp", FSORNode.IsPositionApp);
                DB.ParamList.Add("@isCanAgainst", FSORNode.IsCanAgainst);
                DB.ParamList.Add("@isCanChangeFlow", FSORNode.IsCanChangeFlow);
                DB.ParamList.Add("@isMoveAppPerson", FSORNode.IsMoveAppPerson);
                DB.ParamList.Add("@isInsertAppNode", FSORNode.IsInsertAppNode);
                DB.ParamList.Add("@isModifyMootNodePost", FSORNode.IsModifyMootNodePost);
                DB.ParamList.Add("@isIsChangeFreeWF", FSORNode.IsChangeFreeWF);
                DB.ParamList.Add("@AppDepType", FSORNode.AppDepType);
                DB.ParamList.Add("@AppDepArea", FSORNode.AppDepArea);
                DB.ParamList.Add("@RefSourceField", FSORNode.RefSourceField);
                DB.ParamList.Add("@RefDataMode", FSORNode.RefSourceMode);

                // The column list and the VALUES list are built in separate builders so the
                // optional 是否一审 column can be appended to both in matching position before the
                // closing parenthesis.
                System.Text.StringBuilder sUInsertColumn = new System.Text.StringBuilder();
                System.Text.StringBuilder sUInsertValue = new System.Text.StringBuilder();
                //拼接插入字段
                sUInsertColumn.Append("insert into 流程步骤表(流程步骤编号,流程编号,审批方式,节点名称,节点类别,审批岗位编号,审批岗位名称,提交时发邮件,提交时发短信,回复时发邮件,回复时发短信,执行条件,同步节点编号,是否并行审批,知会岗位编号,是否可征询意见,审批时限,是否允许审批人修改,审批阶段,是否岗位审批,是否可以否决,是否可更换流程,是否可移交审批人,是否可插入审签节点,是否可修改会签岗位,是否允许转换自由流,审批人部门参考类型,审批人部门范围,参考来源字段,参考数据模式");
                sUInsertValue.Append(") values ("
                    + "@FlowStepID,@WorkFlowID,@ExaminationType,"
                    + "@FlowStepName,@FlowStepType,@ExaminationPostID,@ExaminationPostName,"
                    + "@SubmitByEMail,@SubmitByMsg,@ReplyByEMail,@ReplyByMsg,"
                    + "@ExecuteCondition,@SynFlowStep,@ParaExamination,@NotifyPostID,"
                    + "@SeekOpnionFlag,@appMootLimit,@isModifyRecode,@appState,@isPositionApp,"
                    + "@isCanAgainst,@isCanChangeFlow,@isMoveAppPerson,@isInsertAppNode,@isModifyMootNodePost,@isIsChangeFreeWF,"
                    + "@AppDepType,@AppDepArea,@RefSourceField,@RefDataMode");
                
                // The 是否一审 column and its parameter are added only when the translate-page setting
                // is Normal. In any other setting the insert leaves that column out entirely.
                if (WorkFlowTranslateVer.GetTranslatePage() == WorkFlowTranslateVer.EMTransferPageControlls.Normal)
                {
                    sUInsertColumn.Append(",是否一审");
                    sUInsertValue.Append(",@isFirstApp");
                    DB.ParamList.Add("@isFirstApp", FSORNode.IsFirstApp);
                }
                
                //完成拼接，准备执行
                sUInsertValue.Append(")");
                
                //执行批量调整行号
                string SqlAltLine = "update " + EMTable + " set " + EMLabel + " where 流程编号=@workFlowID and 流程步骤编号>=@flowStepID";
                // The renumbering runs before the insert so the new step can take flowStepID
                // without sharing it with an existing row. Example: with steps 1, 2 and 3 and a
                // new step 2, the old 2 and 3 become 3 and 4, then the insert writes the new 2.
                // The same parameter list serves both statements.
                DB.DaoService.ExecuteNonQuery(CommandType.Text, SqlAltLine, DB.ParamList);
                
                //执行更新
                DB.DaoService.ExecuteNonQuery(CommandType.Text, sUInsertColumn.ToString() + sUInsertValue.ToString(), DB.ParamList);
                // Statements are executed only through DaoService. Nothing here checks that
                // flowStepID is within the flow's existing range, so a number past the end simply
                // appends.
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                // This method logs the exception through NLog and returns only its Message. Most
                // other methods here return the full ToString text instead.
                NLog.LogManager.GetCurrentClassLogger().Error(err);
                errMsg = err.Message;
                return false;
            }
        }
        #endregion

        #region
        //修改流程步骤的详细信息
        /// <summary>
        /// 修改流程步骤的详细信息
        /// </summary>
        /// <param name="FSORNode">流程步骤对象</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示修改是否成功</returns>
        public bool updateFlowStep(MinoLix.DataModel.WorkFlow.FSORecordStruct FSORNode, out string errMsg)
        {
            try {
                DB.ParamList.Clear();

                DB.ParamList.Add("@FlowStepID", FSORNode.FlowStepID);
                DB.ParamList.Add("@WorkFlowID", FSORNode.WorkFlowID);
                DB.ParamList.Add("@ExaminationType", FSORNode.ExaminationType);
                DB.ParamList.Add("@FlowStepName", FSORNode.FlowStepName);
                DB.ParamList.Add("@FlowStepType", FSORNode.FlowStepType);
                DB.ParamList.Add("@ExaminationPostID", FSORNode.ExaminationPostID);
                DB.ParamList.Add("@ExaminationPostName", FSORNode.ExaminationPostName);
                DB.ParamList.Add("@SubmitByEMail", FSORNode.SubmitByEMail);
                DB.ParamList.Add("@SubmitByMsg", FSORNode.SubmitByMsg);
                DB.ParamList.Add("@ReplyByEMail", FSORNode.ReplyByEMail);
                DB.ParamList.Add("@ReplyByMsg", FSORNode.ReplyByMsg);
                DB.ParamList.Add("@ExecuteCondition", FSORNode.ExecuteCondition);
                // Same rule as in addFlowStep: a SynFlowStep of zero or below is written as NULL.
                if (FSORNode.SynFlowStep <= 0)
                {
                    DB.ParamList.Add("@SynFlowStep", DBNull.Value);
                }
                else
                {
                    DB.ParamList.Add("@SynFlowStep", FSORNode.SynFlowStep);
                }
                DB.ParamList.Add("@ParaExamination", FSORNode.ParaExamination);
                DB.ParamList.Add("@NotifyPostID", FSORNode.NotifyPostID);
                DB.ParamList.Add("@SeekOpnionFlag", FSORNode.SeekOpnionFlag);
                DB.ParamList.Add("@appMootLimit", FSORNode.AppMootLimit);
                DB.ParamList.Add("@isModifyRecode", FSORNode.IsModifyRecode);
                DB.ParamList.Add("@appState", FSORNode.AppState);
                DB.ParamList.Add("@isPositionApp", FSORNode.IsPositionApp);
                DB.ParamList.Add("@isCanAgainst", FSORNode.IsCanAgainst);
                DB.ParamList.Add("@isCanChangeFlow", FSORNode.IsCanChangeFlow);
                DB.ParamList.Add("@isMoveAppPerson", FSORNode.IsMoveAppPerson);
                DB.ParamList.Add("@isInsertAppNode", FSORNode.IsInsertAppNode);
                DB.ParamList.Add("@isModifyMootNodePost", FSORNode.IsModifyMootNodePost);
                DB.ParamList.Add("@isIsChangeFreeWF", FSORNode.IsChangeFreeWF);
                DB.ParamList.Add("@AppDepType", FSORNode.AppDepType);
                DB.ParamList.Add("@AppDepArea", FSORNode.AppDepArea);
                DB.ParamList.Add("@RefSourceField", FSORNode.RefSourceField);
                DB.ParamList.Add("@RefDataMode", FSORNode.RefSourceMode);

                // The step number and flow ID appear in both the SET list and the WHERE clause
                // with the same parameters. Because of this, the update rewrites the row in place
                // and cannot move a step to another position or another flow.
                System.Text.StringBuilder sUpdateSql = new System.Text.StringBuilder();
                //拼接更新语句
                sUpdateSql.Append("update 流程步骤表 set 流程步骤编号=@FlowStepID,流程编号=@WorkFlowID,"
                    + "审批方式=@ExaminationType,节点名称=@FlowStepName,节点类别=@FlowStepType,审批岗位编号=@ExaminationPostID,审批岗位名称=@ExaminationPostName,"
                    + "提交时发邮件=@SubmitByEMail,提交时发短信=@SubmitByMsg,回复时发邮件=@ReplyByEMail,回复时发短信=@ReplyByMsg,"
                    + "执行条件=@ExecuteCondition,同步节点编号=@SynFlowStep,是否并行审批=@ParaExamination,知会岗位编号=@NotifyPostID,"
                    + "是否可征询意见=@SeekOpnionFlag,审批时限=@appMootLimit,是否允许审批人修改=@isModifyRecode,审批阶段=@appState,"
                    + "是否岗位审批=@isPositionApp,是否可以否决=@isCanAgainst,是否可更换流程=@isCanChangeFlow,是否可移交审批人=@isMoveAppPerson,"
                    + "是否可插入审签节点=@isInsertAppNode,是否可修改会签岗位=@isModifyMootNodePost,是否允许转换自由流=@isIsChangeFreeWF,"
                    + "审批人部门参考类型=@AppDepType,审批人部门范围=@AppDepArea,参考来源字段=@RefSourceField,参考数据模式=@RefDataMode");

                // Mirrors addFlowStep: 是否一审 is written only under the Normal translate-page
                // setting.
                if (WorkFlowTranslateVer.GetTranslatePage() == WorkFlowTranslateVer.EMTransferPageControlls.Normal)
                {
                    sUpdateSql.Append(",是否一审=@isFirstApp");
                    DB.ParamList.Add("@isFirstApp", FSORNode.IsFirstApp);
                }
                
                sUpdateSql.Append(" where 流程步骤编号=@FlowStepID and 流程编号=@WorkFlowID");
                // A step that does not exist matches nothing; the method still reports success.
                DB.DaoService.ExecuteNonQuery(CommandType.Text, sUpdateSql.ToString(), DB.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //判断最后的流程步骤是否为审批
        /// <summary>
        /// 判断最后的流程步骤是否为审批
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示判断是否成功</returns>
        public bool judgeCheck(string workFlowID, out string errMsg)
        {
            try {
                DataSet judgeLastStepDS = new DataSet();
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowID", workFlowID);
                string judgeLastStepSql = "select 流程步骤编号,审批方式 from 流程步骤表 where 流程编号=@workFlowID";
                judgeLastStepDS = DB.DaoService.GetDBDataSet(CommandType.Text, judgeLastStepSql, DB.ParamList);
                // The last row of the result is taken as the final step. If the flow has no steps,
                // the index is -1, the row lookup throws, and the catch returns false with the
                // exception text.
                int lastStep = judgeLastStepDS.Tables[0].Rows.Count - 1;
                // Only the exact text 审批 passes. Any other approval method produces the fixed
                // message below, which tells the user the final step must be an approval.
                if (judgeLastStepDS.Tables[0].Rows[lastStep]["审批方式"].ToString().Equals("审批"))
                {
                    errMsg = "";
                    return true;
                }
                else
                {
                    errMsg = "最后的流程步骤必须是审批！！！";
                    return false;
                }
            }
            catch (Exception err) {
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //删除流程步骤
        /// <summary>
        /// 删除流程步骤
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="flowStepID">流程步骤编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示删除是否成功</returns>
        public bool deleteFlowStep(string workFlowID, int flowStepID, out string errMsg)
        {
            try {
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowID", workFlowID);
                DB.ParamList.Add("@flowStepID", flowStepID);
                // Deletes exactly one step, identified by both the flow ID and the step number.
                string deleteFlowStepSql = SqlUtil.GetDelsql("流程步骤表", "流程编号=@workFlowID AND 流程步骤编号=@flowStepID");
                DB.DaoService.ExecuteNonQuery(CommandType.Text, deleteFlowStepSql, DB.ParamList);
                // Closes the gap left by the deleted step: deleting step 2 from steps 1 to 4 turns
                // 3 and 4 into 2 and 3. This keeps the numbering in sequence, as addFlowStep
                // expects when it shifts steps up.
                DB.DaoService.ExecuteNonQuery(CommandType.Text, "update 流程步骤表 set 流程步骤编号=流程步骤编号-1 where 流程编号=@workFlowID and 流程步骤编号>@flowStepID", DB.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception err){
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //检索功能编号和功能名称
        /// <summary>
        /// 检索功能编号和功能名称
        /// </summary>
        /// <param name="dataXml">检索出的功能编号和功能名称信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示查询是否成功</returns>
        public bool retrieveFIDAndFN(out string dataXml, out string errMsg)
        {
            try
            {
                // Lists only enabled modules whose execution mode is 录入数据, ordered by function
                // number.
                string funcSql = "select 功能编号,功能名称 from SysModuleList where 执行模式='录入数据' and 启用=1 order by 功能编号";
                // The shared parameter list is passed exactly as the previous call left it. This
                // query names no parameters.
                DataSet funcationIDDS = DB.DaoService.GetDBDataSet(CommandType.Text, funcSql, DB.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(funcationIDDS);
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                dataXml = err.ToString();
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //检索岗位编号和岗位名称
        /// <summary>
        /// 检索岗位编号和岗位名称
        /// </summary>
        /// <param name="dataXml">检索出的岗位编号和岗位名称信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示检索是否成功</returns>
        public bool retrieveDepartment(out string dataXml, out string errMsg) {
            try {
                // Lists only posts whose 启用标志 is 1. As in retrieveFIDAndFN, the parameter list is
                // passed uncleared, and the query uses no parameters.
                string sqlCmd = "select 岗位编号,岗位名称 from 岗位表 where 启用标志=1";
                DataSet postDS = DB.DaoService.GetDBDataSet(CommandType.Text, sqlCmd, DB.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(postDS);
                errMsg = "";
                return true;
            }
            catch (Exception err) {
                dataXml = err.ToString();
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //获取表中岗位编号的字段
        /// <summary>
        /// 获取表中岗位编号的字段
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">字段</param>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="flowStepID">流程步骤编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示获取是否成功</returns>
        private string getPositionID(string tableName, string column, string workFlowID, string flowStepID, out string errMsg)
        {
            try
            {
                // tableName and column are inserted into the SQL text as names rather than bound
                // as values, so both must pass IsSafeIdentifier first. A name that fails returns
                // the message both as errMsg and as the return value.
                if (!IsSafeIdentifier(tableName) || !IsSafeIdentifier(column))
                {
                    errMsg = "无效的表名或字段名";
                    return errMsg;
                }
                DB.ParamList.Clear();
                DataSet getPositionIDDS = new DataSet();
                string sCmd;//SQL语句
                // An empty flowStepID filters only by 流程编号. A non-empty one also filters by
                // 流程步骤编号, which is passed as a string parameter.
                if (flowStepID == "")
                {
                    DB.ParamList.Add("@workFlowID", workFlowID);
                    sCmd = SqlUtil.GetSelSql(column, tableName, "流程编号=@workFlowID");
                    getPositionIDDS = DB.DaoService.GetDBDataSet(sCmd, DB.ParamList);
                    errMsg = "";
                    // Only the first matching row's value is returned. When nothing matches,
                    // Rows[0] throws and the catch returns the exception message.
                    return getPositionIDDS.Tables[0].Rows[0][column].ToString();
                }
                else
                {
                    DB.ParamList.Add("@workFlowID", workFlowID);
                    DB.ParamList.Add("@flowStepID", flowStepID);
                    sCmd = SqlUtil.GetSelSql(column, tableName, "流程编号=@workFlowID and 流程步骤编号=@flowStepID");
                    getPositionIDDS = DB.DaoService.GetDBDataSet(sCmd, DB.ParamList);
                    errMsg = "";
                    return getPositionIDDS.Tables[0].Rows[0][column].ToString();
                }
            }
            catch (Exception err)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(err);
                errMsg = err.Message;
                // On failure the returned string equals errMsg, so a caller must test errMsg, not
                // the return value, to detect an error. retrieveUsePost does exactly that.
                return errMsg;
            }
        }
        #endregion

        #region
        //检索表中岗位编号所对应的岗位名称
        /// <summary>
        /// 检索表中岗位编号所对应的岗位名称
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="column">字段</param>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="flowStepID">流程步骤编号</param>
        /// <param name="positionIDXml">检索出的岗位编号信息</param>
        /// <param name="positionNameXml">检索出的岗位名称信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示检索是否成功</returns>
        public bool retrieveUsePost(string tableName, string column, string workFlowID, string flowStepID,
            out string positionIDXml, out string positionNameXml, out string errMsg)
        {
            string positionID = "";
            string[] splitPositionID;
            string positionName = "";
            try
            {
                positionID = getPositionID(tableName, column, workFlowID, flowStepID, out errMsg);//获取岗位编号
                // A non-empty errMsg means getPositionID failed, and its return value is then
                // error text rather than a post list.
                if (errMsg != "")
                {
                    positionNameXml = "";
                    positionIDXml = "";
                    return false;
                }
                // The stored value is a comma-separated list of post IDs. Each ID is looked up in
                // 岗位表 with its own query, and the parameter list is reset each time.
                splitPositionID = positionID.Split(",".ToCharArray());
                for (int i = 0; i < splitPositionID.Length; i++)
                {
                    DataSet sqlDS = new DataSet();
                    DB.ParamList.Clear();
                    DB.ParamList.Add("@PositionID", splitPositionID[i]);
                    sqlDS = DB.DaoService.GetDBDataSet(CommandType.Text, "select 岗位名称 from 岗位表 where 岗位编号 = @PositionID", DB.ParamList);
                    //由于缺少数据导致流程的允许岗位和流程相关岗位可能没有配置。
                    if (!DataSetUtil.IsEmptyRows(sqlDS))
                    {
                        //拼接岗位名称
                        if (i != splitPositionID.Length - 1)
                        {
                            // Names are joined with commas, with no comma after the last ID. IDs
                            // with no matching post are skipped: for "P1,P2,P3" with P2 missing,
                            // the names come out as "A,C" while positionIDXml keeps all three IDs.
                            positionName = positionName + sqlDS.Tables[0].Rows[0]["岗位名称"].ToString() + ",";
                        }
                        else
                        {
                            positionName = positionName + sqlDS.Tables[0].Rows[0]["岗位名称"].ToString();
                        }
                    }
                }
                // Despite the parameter names, both outputs are plain comma-separated strings, not
                // XML.
                positionNameXml = positionName;
                positionIDXml = positionID;
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                positionNameXml = "";
                positionIDXml = "";
                errMsg = ex.Message;
                return false;
            }
        }
        #endregion

        #region
        //检索同步节点编号前的流程步骤编号、审批岗位编号、审批岗位名称
        /// <summary>
        /// 检索同步节点编号前的流程步骤编号、审批岗位编号、审批岗位名称
        /// </summary>
        /// <param name="dataXml">检索出的流程步骤编号、审批岗位编号、审批岗位名称信息</param>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="flowStepID">流程步骤编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示检索是否成功</returns>
        public bool getSynFlowStepID(string workFlowID, int flowStepID, out string dataXml, out string errMsg)
        {
            try
            {
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowID", workFlowID);
                DB.ParamList.Add("@check", "审批");
                DB.ParamList.Add("@flowStepID", flowStepID);
                // Returns approval steps numbered at or below flowStepID, including that step
                // itself, that are not synchronized to another node (同步节点编号 is NULL or 0).
                string synFlowStepIDPostID = "select 流程步骤编号,审批岗位编号,审批岗位名称 from 流程步骤表 where 流程编号=@workFlowID and 审批方式=@check and 流程步骤编号<=@flowStepID and (同步节点编号 is null or 同步节点编号=0)";
                DataSet synFlowStepDS = DB.DaoService.GetDBDataSet(CommandType.Text, synFlowStepIDPostID, DB.ParamList);
                dataXml = DSXmlConvertor.GetXmlFromDS(synFlowStepDS);
                errMsg = "";
                return true;
            }
            catch (Exception err)
            {
                dataXml = "";
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //判断同步节点的审批岗位是否相同
        /// <summary>
        /// 判断同步节点的审批岗位是否相同
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示判断是否成功</returns>
        public bool judgeSyn(string workFlowID, out string errMsg)
        {
            try
            {
                DataSet judgeSynDS = new DataSet();
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowID", workFlowID);
                DB.ParamList.Add("@check", "审批");
                // Only rows whose approval method is 审批 are read, so a sync target that is not an
                // approval step is never found by the inner search.
                judgeSynDS = DB.DaoService.GetDBDataSet(CommandType.Text, "select 流程步骤编号,同步节点编号,审批岗位编号 from 流程步骤表 where 流程编号=@workFlowID and 审批方式=@check", DB.ParamList);
                errMsg = "";
                for (int i = 0; i < judgeSynDS.Tables[0].Rows.Count; i++)
                {
                    // Any non-NULL 同步节点编号, 0 included, triggers a search among the earlier rows of
                    // the result for the step whose number equals it.
                    if (judgeSynDS.Tables[0].Rows[i]["同步节点编号"] != DBNull.Value)
                    {
                        for (int j = 0; j < i; j++)
                        {
                            if (judgeSynDS.Tables[0].Rows[j]["流程步骤编号"].ToString() != judgeSynDS.Tables[0].Rows[i]["同步节点编号"].ToString())
                            {
                                continue;
                            }
                            // Example: step 5 is synchronized to step 3. If both have post P1, the
                            // inner loop stops. If step 5 has P2, the method fails with the
                            // message below. If no earlier row is step 3, step 5 passes unchecked.
                            if (judgeSynDS.Tables[0].Rows[j]["审批岗位编号"].ToString() == judgeSynDS.Tables[0].Rows[i]["审批岗位编号"].ToString())
                            {
                                break;
                            }
                            else
                            {
                                errMsg = "同步节点审批岗位不同，请检查！！！";
                                return false;
                            }
                        }
                    }
                }
                // Reaching here means every synchronized approval step either matched the post of
                // its target or had no earlier target in the result.
                return true;
            }
            catch (Exception err)
            {
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //判断同步节点后面的情况是否正常
        /// <summary>
        /// 判断同步节点后面的情况是否正常
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示判断是否成功</returns>
        public bool judgeSynNode(string workFlowID, out string errMsg)
        {
            // A value of -1 means no synchronized step was found, and then the flow passes.
            int tongBuBiaoZhi = -1;
            try
            {
                DataSet judgeDataSet = new DataSet();
                DB.ParamList.Clear();
                DB.ParamList.Add("@workFlowID", workFlowID);
                string sqlJudgeTongBuJieDian = "select 审批方式,同步节点编号 from 流程步骤表 where 流程编号=@workFlowID order by 流程步骤编号 asc";
                judgeDataSet = DB.DaoService.GetDBDataSet(CommandType.Text, sqlJudgeTongBuJieDian, DB.ParamList);
                errMsg = "";
                for (int flownode = 0; flownode < judgeDataSet.Tables[0].Rows.Count; flownode++)
                {
                    // Rows are ordered by step number, so the first row whose 同步节点编号 is neither
                    // NULL nor "0" is the lowest-numbered synchronized step. Only that first one
                    // is checked.
                    if (judgeDataSet.Tables[0].Rows[flownode]["同步节点编号"] != DBNull.Value && judgeDataSet.Tables[0].Rows[flownode]["同步节点编号"].ToString() != "0")
                    {
                        tongBuBiaoZhi = flownode;
                        break;
                    }
                }
                if (tongBuBiaoZhi != -1)
                {
                    // The step just before the synchronized one must be 会签, or the method returns
                    // false with an empty errMsg. If the synchronized step is the first row, index
                    // -1 throws and the catch returns false with the exception text.
                    if (judgeDataSet.Tables[0].Rows[tongBuBiaoZhi - 1]["审批方式"].ToString() != "会签")
                    {
                        return false;
                    }
                    else
                    {
                        // Example: 6 rows with the synchronized step at index 2 give a bound of
                        // 6-2-2=2, so rows 3 and 4 are checked and the last row, index 5, is not.
                        for (int k = 0; k < judgeDataSet.Tables[0].Rows.Count - tongBuBiaoZhi - 2; k++)
                        {
                            // After the sync node, the following steps must all be 审批. Every
                            // step after the sync node is checked, up to the closing 结束节点 row.
                            if (judgeDataSet.Tables[0].Rows[tongBuBiaoZhi + 1 + k]["审批方式"].ToString() != "审批")
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception err)
            {
                errMsg = err.ToString();
                return false;
            }
        }
        #endregion

        #region
        //查找工作流程
        /// <summary>
        /// 查找工作流程
        /// </summary>
        /// <param name="userName">责任人</param>
        /// <param name="searchKey">查找关键字</param>
        /// <param name="searchValue">查找值</param>
        /// <param name="dataXml">查找到的工作流程信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示查找是否成功</returns>
        public bool SearchWorkFlow(string userName, string searchKey, string searchValue, out string dataXml, out string errMsg)
        {
            try
            {
                // searchKey becomes a column name inside the SQL text, so it is checked with
                // IsSafeIdentifier. searchValue is bound as a parameter instead.
                if (!IsSafeIdentifier(searchKey))
                {
                    dataXml = "";
                    errMsg = "无效的查找字段";
                    return false;
                }
                string sSQL = "";
                //管理员可以查询流程员工信息视图下的所有工作流记录
                if (userName == "Admin")
                {
                    // For "Admin" the condition contains no @userName. The parameter is still
                    // added below and is simply left unused by this query.
                    sSQL = SqlUtil.GetSelSql("* ", "工作流程员工视图", searchKey + " LIKE @searchValue");
                }
                //其他人只能查询自己登记的流程记录
                else
                {
                    sSQL = SqlUtil.GetSelSql("* ", "工作流程员工视图", "责任人=@userName and " + searchKey + " LIKE @searchValue");
                }
                DB.ParamList.Clear();
                // Wrapping the value in % gives a contains-match: "报销" matches any value with 报销
                // anywhere in it. A % or _ typed by the user keeps its LIKE wildcard meaning.
                DB.ParamList.Add("@searchValue", "%" + searchValue + "%");
                DB.ParamList.Add("@userName", userName);
                errMsg = "";
                dataXml = DSXmlConvertor.GetXmlFromDS(DB.DaoService.GetDBDataSet(CommandType.Text, sSQL, DB.ParamList));
                return true;
            }
            catch (Exception err)
            {
                dataXml = "";
                errMsg = err.ToString();
                return false;
            }
        }

        //判断字段名或表名是否只包含字母、数字、下划线和点
        private static bool IsSafeIdentifier(string name)
        {
            // Null or empty names are rejected, so callers never build SQL with a blank column or
            // table name.
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            foreach (char c in name)
            {
                // char.IsLetterOrDigit accepts any Unicode letter, so Chinese names such as 流程名称
                // pass, as do dotted names like dbo.岗位表. Spaces, brackets, quotes, commas and
                // operators fail: "流程名称" is accepted, "流程 名称" is not.
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
        //根据员工编号查找姓名
        /// <summary>
        /// 根据员工编号查找姓名
        /// </summary>
        /// <param name="UserID">员工编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="dataXml">查找出的姓名信息</param>
        /// <returns>表示查找是否成功</returns>
        public bool GetUserName(string UserID, out string errMsg, out string dataXml)
        {
            try
            {
                EmployeeDAO EmpDao = new EmployeeDAO();
                // EmployeeDAO performs the lookup. The name comes from column 姓名 of the first row;
                // an unknown ID makes Rows[0] throw, and the method reports failure. dataXml holds
                // a plain name, not XML.
                DataSet EmpDs = EmpDao.GetEmpInfoById(UserID);
                errMsg = "";
                dataXml = EmpDs.Tables[0].Rows[0]["姓名"].ToString();
                return true;
            }
            catch (Exception err)
            {
                errMsg = err.ToString();
                dataXml = "";
                return false;
            }
        }
        #region
        //复制工作流
        /// <summary>
        /// 复制工作流
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <param name="currentUser">员工编号</param>
        /// <param name="dataXml">复制的工作流程信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示复制是否成功</returns>
        public bool CopyWorkFlow(string workFlowID, string currentUser, out string dataXml, out string errMsg)
        {
            //*********************
            //复制主表
            //*********************
            try
            {
                //设置查询条件
                string SqlSelAll = SqlUtil.GetSelSql("*", "工作流程表", "流程编号=@workFlowID");
                // Copying through a data adapter carries over every column of the source row,
                // including columns this class never names, without listing them.
                DbDataAdapter DbAdp = DB.DaoService.GetDBDataAdapter();
                // The builder's return value is not kept. No InsertCommand is assigned in this
                // method, so the Update call below depends on the command builder obtained for
                // this adapter here.
                DB.DaoService.GetDBCommandBuilder(DbAdp);
                DbAdp.SelectCommand = DB.DaoService.GetDbCommand();
                DbAdp.SelectCommand.CommandText = SqlSelAll;
                // The parameter is created from the select command itself, so it has the
                // provider's own parameter type.
                DbParameter DbPara = DbAdp.SelectCommand.CreateParameter();
                DbPara.ParameterName = "@workFlowID";
                DbPara.Value = workFlowID;
                DbAdp.SelectCommand.Parameters.Add(DbPara);
                // If the flow ID matches no row, Rows[0] below throws and the copy fails before
                // anything is written.
                DataSet DSMainTab = new DataSet();
                //根据主表ID查询主表中的原数据行
                DbAdp.Fill(DSMainTab, "工作流程表");

                //设置新数据行
                DataRow adrRow = DSMainTab.Tables[0].NewRow();
                //Copy ItemArray
                adrRow.ItemArray = DSMainTab.Tables[0].Rows[0].ItemArray;
                                //设置新值
                string strNewID = Guid.NewGuid().ToString();
                // A new GUID string replaces 流程编号, so the copy becomes a separate flow. Every
                // other column starts as an exact copy of the source row's ItemArray.
                adrRow.BeginEdit();
                //重置ID
                adrRow["流程编号"] = strNewID;
                //流程名称加前缀
                string strName = "复件" + adrRow["流程名称"].ToString();
                // "复件" adds two characters, and the result is cut to 50: a 49-character name
                // becomes 51 and is trimmed back to 50, losing its last character.
                if (strName.Length > 50)
                {
                    strName = strName.Substring(0, 50);
                }
                adrRow["流程名称"] = strName;
                //重置状态
                adrRow["状态"] = false;
                //重置登记日期和责任人
                adrRow["登记日期"] = DateTime.Now;
                // The copy starts disabled (状态 false), dated now, and owned by currentUser rather
                // than by the source flow's owner. When Update runs, only this added row is
                // inserted; the filled original row is unchanged and is not written back.
                adrRow["责任人"] = currentUser;
                //提交备份行
                adrRow.EndEdit();
                //将新行添加到数据集最后
                DSMainTab.Tables[0].Rows.Add(adrRow);
                //提交数据集的修改
                DbAdp.Update(DSMainTab, "工作流程表");

                //*********************
                //复制明细数据表
                //*********************

                //设置查询条件
                string SqlSelSubAll = SqlUtil.GetSelSql("*", "流程步骤表", "流程编号=@workFlowID");
                // Repeats the adapter pattern for 流程步骤表, filtered by the source flow ID, so all of
                // its steps are loaded.
                DbDataAdapter DbSubAdp = DB.DaoService.GetDBDataAdapter();
                DB.DaoService.GetDBCommandBuilder(DbSubAdp);
                DbSubAdp.SelectCommand = DB.DataAccess.GetDbCommand();
                DbSubAdp.SelectCommand.CommandText = SqlSelSubAll;
                //处理参数
                DbParameter DbSubPara = DbSubAdp.SelectCommand.CreateParameter();
                DbSubPara.ParameterName = "@workFlowID";
                DbSubPara.Value = workFlowID;
                //重要！添加参数到SQL语句中
                DbSubAdp.SelectCommand.Parameters.Add(DbSubPara);
                //生成数据集,并加入原有明细行
                DataSet DSSubTab = new DataSet();
                DbSubAdp.Fill(DSSubTab, "流程步骤表");
                // The count is taken before the loop, so rows appended inside the loop are not
                // visited again: 3 source steps give exactly 3 new rows. Only 流程编号 changes, so
                // step numbers and sync references carry over unchanged into the new flow.
                int intCount = DSSubTab.Tables[0].Rows.Count;

                //循环处理每一行数据
                for (int i = 0; i < intCount; i++)
                {
                    //设置新数据行
                    DataRow SubadrRow = DSSubTab.Tables[0].NewRow();
                    //COPY原有明细行数据
                    SubadrRow.ItemArray = DSSubTab.Tables[0].Rows[i].ItemArray;
                    //增加新值(Parent关系ID必须指定为新行关系本身ID) 
                    SubadrRow.BeginEdit();
                    SubadrRow["流程编号"] = strNewID;
                    //提交修改
                    SubadrRow.EndEdit();
                    //将新行添加到数据集最后
                    DSSubTab.Tables[0].Rows.Add(SubadrRow);
                }
                //提交数据集的修改
                DbSubAdp.Update(DSSubTab, "流程步骤表");
                errMsg = "";
                // dataXml stays empty on success, so the new flow's GUID is not returned to the
                // caller.
                dataXml = "";
                return true;
            }
            catch (Exception err)
            {
                errMsg = err.ToString();
                dataXml = "";
                return false;
            }
        }
        #endregion
        #region
        //判断工作流ID是否已使用
        /// <summary>
        /// 判断工作流ID是否已使用
        /// </summary>
        /// <param name="workFlowId">流程编号</param>
        /// <param name="isUsed">提示是否已使用</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示判断是否成功</returns>
        public bool IsUsedWorkFlowId(string workFlowId, out bool isUsed, out string errMsg)
        {
            // The return value only says whether the query ran. isUsed carries the answer and
            // stays false when the query fails.
            bool blSuccess = false;
            isUsed = false;
            errMsg = "";
            try
            {
                string selSql = SqlUtil.GetSelSql("* ", "审批记录表", "流程编号 = @workflowId");

                DB.ParamList.Clear();
                DB.ParamList.Add("@workflowId", workFlowId);
                DataSet ds = DB.DaoService.GetDBDataSet(CommandType.Text, selSql, DB.ParamList);
                errMsg = "";
                // Any approval record carrying this flow ID counts as use, whatever its state.
                isUsed = ds.Tables[0].Rows.Count > 0;
                blSuccess = true;
            }
            catch (Exception err)
            {
                errMsg = err.Message;
            }
            return blSuccess;
        }
        #endregion
        #region
        //获取条件
        /// <summary>
        /// 检索指定功能的数据字段名称如金额
        /// </summary>
        /// <param name="functionID">功能编号</param>
        /// <param name="dataXml">金额字段信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示检索是否成功</returns>
        public bool getRestric(string functionID, out string dataXml, out string errMsg)
        {
            //由功能编号查找数据表名称
            string funcationFindDateTableNameSql = "select 数据表名称 from SysModuleList where 功能编号=@functionID";
            //保存数值型字段
            string numRestrict = "";
            //保存字符型字段
            string strRestrict = "";
            DataSet functionDataTableNameDS = new DataSet();
            string sqlCondition;
            try
            {
                functionDataTableNameDS = new DataSet();
                // The shared list is cleared before @functionID is added.
                DB.ParamList.Clear();
                DB.ParamList.Add("@functionID", functionID);
                // The first query maps the function number to its data table name, and an unknown
                // number leaves no row, so Rows[0] below throws into the catch. A "top 0 *" query
                // on that table then returns no rows, but when it is loaded with SchemaType.Mapped
                // it still supplies the column definitions examined below.
                functionDataTableNameDS = DB.DaoService.GetDBDataSet(CommandType.Text, funcationFindDateTableNameSql, DB.ParamList);
                //设置分页语句,得到空行
                sqlCondition = SqlUtil.GetSelSql("top 0 *", functionDataTableNameDS.Tables[0].Rows[0]["数据表名称"].ToString(), null);
                //检索空行
                functionDataTableNameDS = DB.DaoService.GetDBDataSetWithSchema(sqlCondition, DB.ParamList, SchemaType.Mapped);
                //把字符型与数值型字段分开
                foreach (DataColumn colName in functionDataTableNameDS.Tables[0].Columns)
                {
                    //数值型
                    if (colName.DataType.Name.ToString().ToLower() == "decimal" || colName.DataType.Name.ToString().ToLower() == "float" || colName.DataType.Name.ToString().ToLower() == "double" || colName.DataType.Name.ToString().ToLower() == "int")
                    {
                        // A column counts as numeric when its lowercased CLR type name equals one
                        // of the four listed names. It counts as text only when the type name is
                        // exactly String. Other types, such as DateTime or Boolean, go into
                        // neither list.
                        numRestrict = numRestrict + colName.ColumnName.ToString() + ",";
                    }
                    //字符型
                    else if (colName.DataType.Name.ToString() == "String")
                    {
                        strRestrict = strRestrict + colName.ColumnName.ToString() + ",";
                    }
                }
                string numRe = numRestrict.TrimEnd(",".ToCharArray());
                // The result has the form "numeric columns|text columns", each list
                // comma-separated with the trailing comma removed. Columns 金额 (Decimal), 说明
                // (String) and 日期 (DateTime) give "金额|说明", and a table with no text columns gives
                // "金额|".
                dataXml = numRe + "|" + strRestrict.TrimEnd(",".ToCharArray());
                errMsg = "";
                return true;
            }
            catch (Exception err) {
                NLog.LogManager.GetCurrentClassLogger().Error(err);
                dataXml = "";
                errMsg = err.Message;
                return false;
            }
        }

        #endregion
        #region
        //获取未处理的审批记录
        /// <summary>
        /// 获取未处理的审批记录
        /// </summary>
        /// <param name="dataXml">审批记录</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示获取是否成功</returns>
        public bool GetUnAppMootLog(out string dataXml, out string errMsg)
        {
            try
            {
                DataSet ds = new DataSet();
                // Both filter values are fixed text inside the SQL, so no parameters are needed
                // and null is passed in place of a list.
                string sqlCmd = SqlUtil.GetSelSql("*", "审批记录表", "流程步骤状态='未处理' and 流程类型='固定工作流'");
                ds = DB.DaoService.GetDBDataSet(CommandType.Text, sqlCmd, null);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                errMsg = "";
                return true;
            }
            catch (Exception ex) {
                dataXml = "";
                // ExceptionHandler both logs the exception and produces the message returned in
                // errMsg.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }

        }
        #endregion
        #region
        //修改当前审批人
        /// <summary>
        /// 修改当前审批人
        /// </summary>
        /// <param name="AppMootID">审批编号</param>
        /// <param name="AppMootUserID">当前审批人编号</param>
        /// <param name="AppMootUserName">当前审批人姓名</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示修改是否成功</returns>
        public bool ReviseAppMootPerson(string AppMootID, string AppMootUserID, string AppMootUserName, out string errMsg)
        {
            try
            {
                // Changes only 审批人编号 and 审批人姓名 on the record whose 编号 matches. An unknown ID
                // updates nothing and the method still returns true.
                string upSql = SqlUtil.GetUpdatesql("审批记录表", "审批人编号=@AppMootUserID,审批人姓名=@AppMootUserName", "编号=@AppMootID");
                DB.ParamList.Clear();
                DB.ParamList.Add("@AppMootID", AppMootID);
                DB.ParamList.Add("@AppMootUserID", AppMootUserID);
                DB.ParamList.Add("@AppMootUserName", AppMootUserName);
                DB.DaoService.ExecuteNonQuery(CommandType.Text, upSql, DB.ParamList);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        #endregion
        #region
        //获取功能视图的结构
        /// <summary>
        /// 获取该功能的结构
        /// </summary>
        /// <param name="funID">功能ID</param>
        /// <param name="dataXml">功能视图结构</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示获取是否成功</returns>
        public bool GetDataSchemaFunID(int funID, out string dataXml, out string errMsg)
        {
            try
            {
                string selSql = SqlUtil.GetSelSql("数据视图名称", "SysModuleList", "功能编号=@funID");
                DB.ParamList.Clear();
                DB.ParamList.Add("@funID", funID);
                // ExecuteScalar yields the function's view name. A NULL view name converts to an
                // empty string and takes the not-found branch below.
                string modId = DB.DaoService.ExecuteScalar(CommandType.Text, selSql, DB.ParamList).ToString();
                if (!string.IsNullOrEmpty(modId))
                {
                    // "1<>1" is never true, so the view returns no rows, only its column schema,
                    // which is then serialized to XML.
                    selSql = SqlUtil.GetSelSql("*", modId, "1<>1");
                    dataXml = DSXmlConvertor.GetXmlFromDS(DB.DaoService.GetDBDataSetWithSchema(selSql, null, SchemaType.Mapped));
                    errMsg = "";
                    return true;
                }
                else
                {
                    dataXml = "";
                    errMsg = "找不到指定的功能，请与系统管理员联系！";
                    return false;
                }
            }
            catch (Exception ex) {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                dataXml = "";
                errMsg = ex.Message;
                return false;
            }
        }
        #endregion
        #region
        //判断信息是否已存在第一个审批人
        /// <summary>
        /// 判断是否已存在第一个审批人
        /// </summary>
        /// <param name="workFlowId">流程编号</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示判断是否成功</returns>
        public bool CanSetFirstAppUser(string workFlowId, out string errMsg)
        {
            bool ret = true;
            errMsg = "";
            try
            {
                // Looks for any step in the flow that is already marked with 是否一审=1.
                string selSql = SqlUtil.GetSelSql("是否一审 ", "流程步骤表", "流程编号 = @workflowId and 是否一审=1");
                DB.ParamList.Clear();
                DB.ParamList.Add("@workflowId", workFlowId);

                if (DB.DaoService.GetDBDataSet(CommandType.Text, selSql, DB.ParamList).Tables[0].Rows.Count > 0)
                {
                    // If one such step already exists, another cannot be set, so the method
                    // returns false.
                    ret = false;
                }
                else
                {
                    ret = true;
                }
            }
            catch (Exception ex) {
                NLog.LogManager.GetCurrentClassLogger().Error(ex);
                errMsg = ex.Message;
            }
            // If the query fails, ret stays true; a non-empty errMsg is then the only sign of
            // failure.
            return ret;
        }
        #endregion

        #region
        //搜索岗位
        /// <summary>
        /// 按岗位名称搜索启用的岗位
        /// </summary>
        /// <param name="searchValue">搜索值</param>
        /// <param name="dataXml">搜索出的岗位</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>表示搜索是否成功</returns>
        public bool SearchStation(string searchValue, out string dataXml, out string errMsg)
        {
            try
            {
                // Gives a contains-match on 岗位名称. An empty searchValue becomes "%%" and lists
                // every enabled post.
                string selString = "%" + searchValue + "%";
                string sql = SqlUtil.GetSelSql("岗位编号,岗位名称","岗位表", "岗位名称 LIKE @postionName and 启用标志=1");
                DB.ParamList.Clear();
                DB.ParamList.Add("@postionName", selString);
                dataXml = DSXmlConvertor.GetXmlFromDS(DB.DaoService.GetDBDataSet(CommandType.Text, sql, DB.ParamList));
                errMsg = "";
                return true;
            }
            catch (Exception ex) {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml = "";
                return false;
            }
        }
        #endregion
        #region
        //获取某个工作流程中间节点的步骤编号与审批方式
        /// <summary>
        /// 获取某个工作流程中间节点的步骤编号与审批方式
        /// </summary>
        /// <param name="workFlowID">流程编号</param>
        /// <returns>按步骤编号倒序的步骤编号与审批方式</returns>
        public DataSet GetWorkFlowStepDS(string workFlowID)
        {
            // Selects only rows whose node type is 中间节点, with the highest step number first.
            string selSql = SqlUtil.GetSelSql("流程步骤编号, 审批方式",
                "流程步骤表", "流程编号 = @workflowId and 节点类别=@JieDianLeiBie",
                "流程步骤编号 DESC");
            DB.ParamList.Clear();
            DB.ParamList.Add("@workflowId", workFlowID);
            DB.ParamList.Add("@JieDianLeiBie", "中间节点");
            // There is no try/catch here, so database errors reach the caller, unlike the
            // bool-returning methods.
            return DB.DaoService.GetDBDataSet(CommandType.Text, selSql, DB.ParamList);
        }
        #endregion
        #region
        //根据功能ID执行对应的存储过程
        public bool ExecuteExtensionInfoStoredProcedures(ExecProcedureExecOpportunityEnum OperaotrModeEnum, int Gnid, string keyVal)
        {
            // Starts as true. It becomes false on a missing field or any exception, but a missing
            // field does not stop the loop.
            bool isSucceeded = true;
            //在这里只需执行固定的提取模式
            try
            {
                // The enum's integer value is what the configuration table stores in
                // OperatorOpportunity.
                int operaotrMode = (int)OperaotrModeEnum;
                // The auto-trigger value is written into the SQL as a number. Rows whose
                // TriggerType is NULL are selected as well, so they run just like auto-triggered
                // rows.
                string selSql = SqlUtil.GetSelSql("*", "EMModuleExecProcedureConfig", 
                    "OperatorOpportunity=@OperatorOpportunity and EMGNID=@funId and (TriggerType="
                    + (int)ExecProcedureTriggerTypeEnum.AutoTrigger + " or TriggerType is null)");
                // A separate parameter list is used here, so DB.ParamList is left untouched.
                // GetTableData and GetSysModule do the same.
                EMParameterList Parameters = new EMParameterList();
                Parameters.Clear();
                Parameters.Add("@OperatorOpportunity", operaotrMode);
                Parameters.Add("@funId", Gnid);
                DataSet ds = DB.DaoService.GetDBDataSet(selSql, Parameters);
                if (!DataSetUtil.IsEmptyRows(ds))
                {
                    //从配置表获取的存储过程可能有多个，需逐一执行
                    foreach (DataRow roRow in ds.Tables[0].Rows)
                    {
                        string parameterString = roRow["ParameterFieldList"].ToString();
                        string executeProcedureName = roRow["ProcedureName"].ToString();
                        EMParameterList exeParameters = null;
                        string parameterNameString = "";
                        System.Collections.Generic.List<string> paraValues = new System.Collections.Generic.List<string>();
                        if (!string.IsNullOrEmpty(parameterString))
                        {
                            exeParameters = new EMParameterList();
                            // ParameterFieldList holds XML. Its ParaName nodes give the
                            // procedure's parameter names, and its ParaFieldName nodes give column
                            // names in the function's record; the two are paired by position.
                            XmlDocument xmlDo = XmlOperator.Load(parameterString);
                            XmlNodeList parameterNameNodeList = XmlOperator.GetNodeList(xmlDo, "ParaName");
                            XmlNodeList parameterFieldNodeList = XmlOperator.GetNodeList(xmlDo, "ParaFieldName");
                            DataSet funInstanceDS = new DataSet();
                            // The function's record is read once for each configured procedure,
                            // through GetTableData with keyVal. Only the first row of that record
                            // supplies values.
                            funInstanceDS = GetTableData(Gnid, keyVal);
                            for (int i = 0; i < parameterNameNodeList.Count; i++)
                            {
                                parameterNameString = parameterNameString + parameterNameNodeList[i].InnerText + ",";
                                // Example: ParaName @Amount paired with ParaFieldName 金额 adds that
                                // record's 金额 value as text. A field name the record lacks logs
                                // 配置错误 with the procedure name and sets the result to false.
                                if (funInstanceDS.Tables[0].Columns.Contains(parameterFieldNodeList[i].InnerText))
                                {
                                    paraValues.Add(funInstanceDS.Tables[0].Rows[0][parameterFieldNodeList[i].InnerText].ToString());
                                }
                                //如果配置不正确出现异常

                                else
                                {
                                    isSucceeded = false;
                                    NLog.LogManager.GetCurrentClassLogger().Error(executeProcedureName + "配置错误");
                                }
                            }
                        }
                        // exeParameters stays null when the configuration row has no parameter
                        // XML, and the procedure is then called with null for its parameters.
                        if (exeParameters != null)
                        {
                            // Removes the trailing comma added after the last parameter name.
                            parameterNameString = parameterNameString.Substring(0, parameterNameString.Length - 1);
                            int i1 = 0;
                            // Names are split on commas and paired by index with the values kept
                            // whole in paraValues, so a value containing a comma stays one value.
                            foreach (string paraName in parameterNameString.Split(",".ToCharArray()))
                            {
                                exeParameters.Add(paraName, paraValues[i1]);
                                i1++;
                            }
                        }
                        // The configured procedures run one after another. An exception in one
                        // skips the rest, and the method returns false.
                        DB.DaoService.ExecuteNonQuery(CommandType.StoredProcedure, executeProcedureName, exeParameters);
                    }
                }

            }
            catch (Exception Ex)
            {
                isSucceeded = false;
                NLog.LogManager.GetCurrentClassLogger().Error(Ex);
                
            }
            return isSucceeded;

        }
        #endregion
        #region
        //获取此功能下对应的主表数据--标的权证使用
        public DataSet GetTableData(int funId, string keyVal)
        {
            // Reads the function's SysModuleList row for its view name and key column name. An
            // unknown funId throws at Rows[0], and this method has no catch.
            DataRow drSysModuleList = GetSysModule(funId).Tables[0].Rows[0];
            string viewName = drSysModuleList["数据视图名称"].ToString();
            string keyFieldName = drSysModuleList["关键字段名称"].ToString();
            EMParameterList Parameters = new EMParameterList();
            // The view name and key column name come from SysModuleList and are inserted into the
            // SQL text. Only the key value is bound as a parameter.
            string selSql = SqlUtil.GetSelSql("*", viewName, keyFieldName + "=@keyVal");
            Parameters.Clear();
            Parameters.Add("@keyVal", keyVal);
            return DB.DaoService.GetDBDataSet(selSql, Parameters);
        }

        //获取此功能对应的菜单信息
        public DataSet GetSysModule(int funId)
        {
            // Returns every column of the module row as a DataSet; an unknown funId gives an empty
            // table rather than an error.
            string selSql = SqlUtil.GetSelSql("*", "SysModuleList", "功能编号=@funId");
            EMParameterList Parameters = new EMParameterList();
            Parameters.Clear();
            Parameters.Add("@funId", funId);
            return DB.DaoService.GetDBDataSet(selSql, Parameters);
        }
        #endregion

    }
}
