/*
 * Adapts the runtime workflow base class for reminder work only. The constructor fills the
 * inherited state it needs: workFlowSign, a WorkFlowRemind loaded for that sign, and the
 * function's table and key field names from the module configuration. It also builds
 * RemindContent, in one of two ways depending on whether the approval record's flow type is the
 * free-workflow type. The remind methods forward to the base class, UpdateRemind saves through the
 * WorkFlowRemind, and every workflow-control override throws NotSupportedException.
 */
using System;
using System.Data;
using MinoLix.DataModel.WorkFlow;
using MinoLix.DA.WorkFlow;
using MinoLix.DA;
using MinoLix.Biz.RemindBuilder;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 类名称：WorkFlowRemindBL
    /// 类描述：工作流业务逻辑类
    /// </summary>
    public class WorkFlowRemindBL : AbsRuntimeWorkFlow
    {
        #region 字段
        /// <summary>
        /// Set only on the preset-workflow path, from the approval record's flow number.
        /// </summary>
        private string workFlowTemplateID;
        /// <summary>
        /// Module configuration for the function ID; its first row supplies the table and key field
        /// names.
        /// </summary>
        private DataSet dsSysModule;
        #endregion

        #region 属性

        /// <summary>
        /// 功能右配置系统信息对象集
        /// </summary>
        public DataSet DsSysModule
        {
            get { return dsSysModule; }
            set { dsSysModule = value; }
        }

        #endregion

        #region 方法
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="wfSign">工作流对象</param>
        public WorkFlowRemindBL(WorkFlowSign wfSign)
        {
            // Set first because WorkFlowRemind and the later lookups all read it.
            workFlowSign = wfSign;
            WFRemind = new WorkFlowRemind(workFlowSign);

            ModuleListDAO moduleListBL = new ModuleListDAO();
            // Rows[0] is read without a check, so a function ID with no configuration row throws
            // IndexOutOfRangeException here.
            dsSysModule = moduleListBL.GetSysConfigForWF(workFlowSign.Gnid);

            GNTableName = dsSysModule.Tables[0].Rows[0]["数据表名称"].ToString();
            GNKeyFieldName = dsSysModule.Tables[0].Rows[0]["关键字段名称"].ToString();

            ApproveRecordDAO approveRecordBL = new ApproveRecordDAO();
            // Only the first approval-record row is examined, and the same unguarded Rows[0] rule
            // applies.
            DataSet dsApp = approveRecordBL.GetDataSetFromApproveRecord(workFlowSign);
            // An exact string match selects the free-workflow branch; any other value, including
            // an empty one, takes the preset branch.
            if (dsApp.Tables[0].Rows[0]["流程类型"].ToString() == "自由工作流")
            {
                FreeRuntimeWFGetRemindContent(dsApp, dsSysModule);
            }
            else
            {
                RuntimeWFGetRemindContent(dsApp);
            }               
        }

        /// <summary>
        /// 已预置的工作流获取流程提醒信息
        /// </summary>
        /// <param name="dsApp">审批记录数据集合</param>
        private void RuntimeWFGetRemindContent(DataSet dsApp)
        {
            workFlowTemplateID = dsApp.Tables[0].Rows[0]["流程编号"].ToString();
            RemindBuilder.RemindBuilder remind = new RemindBuilder.RemindBuilder();
            // Content is built from the function ID and the record key value, with an empty third
            // argument.
            RemindContent = remind.GetRemindInfo(workFlowSign.Gnid, workFlowSign.KeyFieldValue,"");
        }

        /// <summary>
        /// Returns the configured remind-content field for funID from the first CommonModelDAO
        /// configuration row, or an empty string when that field is empty or DBNull, whose ToString
        /// is empty.
        /// </summary>
        private string GetRemindString(int funID)
        {
            string ret = "";
            CommonModelDAO dal = new CommonModelDAO();
            string remindString = dal.GetSysConfigForWF(funID).Tables[0].Rows[0]["提醒内容字段"].ToString();
            if (!string.IsNullOrEmpty(remindString))
            {
                ret = remindString;
            }
            return ret;
        }
        
        /// <summary>
        /// 自由工作流获取流程提醒信息
        /// </summary>
        /// <param name="dsApp">审批记录数据集合</param>
        /// <param name="dsSysModule">系统配置功能右数据集合</param>
        private void FreeRuntimeWFGetRemindContent(DataSet dsApp, DataSet dsSysModule)
        {
            RemindBuilder.RemindBuilder remind = new RemindBuilder.RemindBuilder();
            // Unlike the preset path, the builder receives the module configuration that is
            // already loaded rather than the function ID; dsApp is not read.
            RemindContent = remind.GetRemindInfo(dsSysModule, workFlowSign.KeyFieldValue,"");
        }

        /// <summary>
        /// 进行创建提醒操作
        /// </summary>
        /// <param name="remindType">提醒类型(<code>RemindConstant</code>)</param>
        /// <param name="remindTitle">标题</param>
        /// <param name="reminderIDList">制提醒人帐号的列表</param>
        /// <param name="appRecordIDList">审批记录id列表</param>
        /// <param name="appEmpId">审批人ID</param>
        /// <param name="canDel">是否允许删除</param>
        public void AddRemind(string remindType, string remindTitle, string reminderIDList, 
            string appRecordIDList, string appEmpId, bool canDel)
        {
            // Forwards unchanged to the base implementation; the other remind wrappers below do
            // the same.
            base.AddRemind(remindType, remindTitle, reminderIDList, appRecordIDList, appEmpId, canDel);
        }

        /// <summary>
        /// 进行创建提醒操作
        /// </summary>
        public void AddRemind(string remindType, string remindTitle, string reminderIDList, 
            bool canDel)
        {
            base.AddRemind(remindType,remindTitle, reminderIDList, canDel);
        }

        /// <summary>
        /// 进行删除提醒操作
        /// </summary>
        public void RemoveRemind(string appRecordID, string approveUserID)
        {
            base.RemoveRemind(appRecordID ,approveUserID);
        }

        /// <summary>
        /// 进行删除提醒操作
        /// </summary>
        public void RemoveRemind(string appRecordID)
        {
            base.RemoveRemind(appRecordID);
        }

        /// <summary>
        /// 删除流程节点中的提醒
        /// </summary>
        public void RemoveRemindForDelFlowStep()
        {
            base.RemoveRemindForDelFlowStep();
        }

        /// <summary>
        /// Saves the WorkFlowRemind's DSRemind without a transaction.
        /// </summary>
        public void UpdateRemind()
        {
            WFRemind.UpdateRemind();
        }

        /// <summary>
        /// 一条提醒，多个人接受相同提醒内容的方法(参数：审批记录)
        /// </summary>
        /// <param name="remindType">提醒类型</param>
        /// <param name="remindTitle">标题</param>
        /// <param name="reminderIDList">制提醒人帐号的列表</param>
        /// <param name="appRecordID">审批记录id</param>
        /// <param name="appEmp">审批人员</param>
        /// <param name="canDel">是否能删除</param>
        public void AddSameRemindToMultiEmp(string remindType, string remindTitle,
            string reminderIDList, string appRecordID, string appEmp, bool canDel)
        {
            base.AddSameRemindToMultiEmp(remindType, remindTitle, reminderIDList, 
                appRecordID, appEmp, canDel);
        }

        /// <summary>
        /// 根据当前节点重新起工作流(abstract)
        /// </summary>
        /// <param name="AppExpline">起动工作流理由</param>
        public override void ReApproveByActiveNode(string AppExpline)
        {
            // This class supports only reminder operations, so this override and every other
            // workflow-control override throws NotSupportedException instead of acting.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 挂起(abstract)
        /// </summary>
        public override void HangWorkFlow()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 解挂(abstract)
        /// </summary>
        public override void RenewWorkFlow()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 执行审批
        /// </summary>
        /// <param name="approveResult"></param>
        /// <param name="mind"></param>
        /// <param name="appText"></param>
        /// <param name="annex"></param>
        /// <param name="annexName"></param>
        /// <param name="modifyLimit"></param>
        /// <param name="stopWF"></param>
        /// <param name="flowNodeState">下一节点状态</param>
        /// <param name="finalResult">审批状态</param>
        /// <param name="xmlEmpInfo">节点审批人相关xml信息</param>
        public override void ExecuteApproveMoot(string approveResult, string mind, string appText,
            byte[] annex, string annexName, int modifyLimit, bool stopWF, out string flowNodeState,
            out string finalResult, out string xmlEmpInfo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 流程完成(Abstract)
        /// </summary>
        public override void FinishWorkFlow()
        {
            throw new NotSupportedException();
        }


        /// <summary>
        /// 拒绝
        /// </summary>
        public override void RefuseApprove()
        {
            throw new NotSupportedException();
          
        }

        /// <summary>
        /// 根据记录删除审批
        /// </summary>
        /// <param name="appRecordId">审批记录 id</param>
        public override void DeleteAppMoot(string appRecordId)
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// 重新发起审批流程,指定岗位
        /// </summary>
        /// <param name="appEmpIdList">岗位人员对应列表</param>
        /// <param name="appPostIdList">岗位列表</param>
        public override void ReStartUpWorkFlow(String appEmpIdList, String appPostIdList)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 流程跳转
        /// </summary>
        public override void DeleteFlowStep()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 保存审批报告
        /// </summary>
        protected override void SaveAppResultReport()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
