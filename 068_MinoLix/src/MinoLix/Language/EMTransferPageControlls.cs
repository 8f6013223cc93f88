namespace MinoLix.Language
{
    /// <summary>
    /// 多语言控件编号：页面按编号取其控件的多语言文字(GetEMLanguageRef)与提示(EMLanguageRemindInfo)。
    /// The code tells none of their numbers: they take the next free IDs after the other page caption IDs
    /// (MenCodeConstInt), in one run, so the lists do not overlap (one page adds ids of two lists to one remind list).
    /// </summary>
    public static class EMTransferPageControlls
    {
        /// <summary>
        /// 通用控件
        /// </summary>
        public enum CommonTransferPageEMControllsValue
        {
            FlowStepIDInfo = 9811160,
            WorkFlowIDInfo,
            NodeClassInfo,
            NodeNameInfo,
            CheckPostIDInfo,
            CheckPostNameInfo,
            NotifyPost,
            SynNodeSetting,
            Save,
            Close,
            Choose,
            PostID,
            PostName,
            OK,
            processOne,
            processTwo,
            processThree,
            processFour,
            nextName,
            OnWorking
        }

        /// <summary>
        /// 工作流配置页面的控件
        /// </summary>
        public enum WorkflowTransferPageEMControllsValue
        {
            EditFlowStep = CommonTransferPageEMControllsValue.OnWorking + 1,
            ChekInfo,
            Check,
            Sign,
            seekOpnion,
            ParaCheck,
            MiddleNode,
            ExecuteCondition,
            NoConditionExec,
            ConditionNotAgree,
            insertBefore,
            ISModifyAppUser,
            AppLimit,
            ISPostionApp,
            ISChangeWf,
            ISAppUserBalck,
            ISUserPostion,
            ShowUserByPostion,
            ChooseAlikeNode,
            AllUserInfo,
            AppStage,
            PositionIsNull
        }

        /// <summary>
        /// 业务协助页面(DisplayRecord)的控件
        /// </summary>
        public enum AssistanceControls
        {
            assistance = WorkflowTransferPageEMControllsValue.PositionIsNull + 1,
            isdelete,
            isAssUp,
            isDuty,
            strAddass,
            strEditAssis
        }
    }
}
