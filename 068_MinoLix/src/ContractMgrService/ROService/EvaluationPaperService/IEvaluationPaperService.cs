using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.EvaluationPaperService
{
    /// <summary>
    /// 测评试卷服务
    /// </summary>
    public interface IEvaluationPaperService : IROService
    {
        /// <summary>
        /// 获取问题数据
        /// </summary>
        /// <param name="idString">问题ID列表字符串</param>
        /// <param name="dataXml">返回值：试题数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetQuestionsByIds(string idString, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取问题数据
        /// </summary>
        /// <param name="flag">标志</param>
        /// <param name="dataXml">返回值：试题数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetAllQuestions(bool flag, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取问题选项数据
        /// </summary>
        /// <param name="qId">问题ID</param>
        /// <param name="dataXml">返回值：试题数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetQuestionItemsByQId(string qId,out string dataXml, out string errMsg);

        /// <summary>
        /// 获取问题数据
        /// </summary>
        /// <param name="guid">查询guid</param>
        /// <param name="dataXml">返回值：试题数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetQuestionsByGUID(string guid, out string dataXml, out string errMsg);
        /// <summary>
        /// 获取试卷部分信息
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <param name="partId">部分ID</param>
        /// <param name="dataXml">返回值：试题数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetQuestionsByPartId(string paperId, string partId, out string dataXml, out string errMsg);
        /// <summary>
        /// 获取试卷部分信息
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <param name="dataXml">返回值：试题数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetQuestionsByPaperId(string paperId, out string dataXml, out string errMsg);
        /// <summary>
        /// 获取试卷部分信息及相应部分的问题信息
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <param name="partId">部分ID</param>
        /// <param name="dataXml">返回值：试卷部分及问题数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetPartAndQuestions(string paperId, string partId, out string dataXml, out string errMsg);

        /// <summary>
        /// 更新部分问题
        /// </summary>
        /// <param name="inputData">更新的部分及问题数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool UpdatePartQuestions(string inputData, out string errMsg);

        /// <summary>
        /// 删除部分问题
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <param name="partId">部分ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool DeletePartQuestions(string paperId,string partId, out string errMsg);
       
        /// <summary>
        /// 生成测评结果记录
        /// </summary>
        /// <param name="evalProjId">测评项目ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GenerateProjResult(string evalProjId, out string errMsg);

        /// <summary>
        /// 添加试卷部分
        /// </summary>
        /// <param name="inputData">输入数据</param>
        /// <param name="errMsg">异常信息</param>
        bool AddPaperPart(string inputData, out string errMsg);

        /// <summary>
        /// 获取试卷部分数据
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <param name="dataXml">输出结果</param>
        /// <param name="errMsg">异常信息</param>
        bool GetPartsByPaperId(string paperId, out string dataXml, out string errMsg);

        /// <summary>
        /// 删除部分及问题
        /// </summary>
        /// <param name="testID">试卷ID</param>
        /// <param name="partID">部分ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool DeletePartAndQuestion(string testID, string partID, out string errMsg);

        /// <summary>
        /// 获取测评试卷数据
        /// </summary>
        /// <param name="testID">测评试卷ID</param>
        /// <param name="partXml">部分信息</param>
        /// <param name="testXml">评估试卷信息</param>
        /// <param name="selectXml">未包含问题信息</param>
        /// <param name="errMsg">异常信息</param>
        bool GetTestContent(string testID, out string partXml, out string testXml, out string selectXml, out string errMsg);
        /// <summary>
        /// 更新测评结果
        /// </summary>
        /// <param name="itemID">测评项目ID</param>
        /// <param name="testID">测评试卷ID</param>
        /// <param name="userID">当前用户ID(若为专家，取专家ID)</param>
        /// <param name="testObj">测评对象(若为专家，取专业ID)</param>
        /// <param name="testRelation">自评还是专家评(取自评 目标，专家评 专家)</param>
        /// <param name="testCount">测评次数[自评时固定为1]</param>
        /// <param name="testObjName">测评对象名</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="resultDetailXml">测评结果XML</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool UpdateTestResult(string itemID, string testID, string userID, string testObj,
            string testRelation, int testCount, string testObjName,DateTime startTime,string resultDetailXml, out string errMsg);
        /// <summary>
        /// 更新部分信息
        /// </summary>
        /// <param name="testID">测评试卷ID</param>
        /// <param name="partXml">部分信息</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool UpdatePart(string testID, string partXml, out string errMsg);
        /// <summary>
        /// 获取测评标准信息
        /// </summary>
        /// <param name="testID">测评试卷ID</param>
        /// <param name="itemID">测评项目ID</param>
        /// <param name="dataXml">测评标准信息</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTestStandard(string testID, string itemID, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取测评项目、测评试卷基本信息,及测评对象信息
        /// </summary>
        /// <param name="itemID">测评项目ID</param>
        /// <param name="testID">测评试卷ID</param>
        /// <param name="userID">当前用户 自评：目标ID 专家评：专家ID</param>
        /// <param name="itemName">项目名称</param>
        /// <param name="userName">操作人姓名 </param>
        /// <param name="realUserID">创建人ID</param>
        /// <param name="targetGNID">机构范围 外评：6 自评：部门50015</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTestInfo(string itemID, string testID, string userID, out string itemName, out string userName, out string realUserID, out int targetGNID, out string errMsg);
 
        /// <summary>
        /// 获取专家管理-专家选择-测评对象信息
        /// </summary>
        /// <param name="itemID">测评项目ID</param>
        /// <param name="userID">当前用户ID</param>
        /// <param name="testID">测评试卷ID</param>
        /// <param name="dataXml">输出结果，结构为：<Schema><SchemaItem 卡片模式标题 ITEMID KPI KPMID 目标ID 结果 USERID 目标名称 /></Schema></param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTestObj(string itemID, string userID, string testID, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取测评结果
        /// </summary>
        /// <param name="testExecID">测评执行ID</param>
        /// <param name="dataXml">测评结果XML</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTestResult(string testExecID, out string dataXml, out string errMsg);

        /// <summary>
        /// 发送站内消息
        /// </summary>
        /// <param name="evalProjId">项目ID</param>
        /// <param name="sender">发送人</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool SendRemindMsg(string evalProjId, string sender, out string errMsg);

        /// <summary>
        /// 设置项目状态
        /// </summary>
        /// <param name="projId">项目id</param>
        /// <param name="status">状态</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool SetEvalProjStatus(string projId, bool status, out string errMsg);
        /// <summary>
        /// 获取评测结果ID
        /// </summary>
        /// <param name="evalProjId">测评项目ID</param>
        /// <param name="EvalPaperId">试题ID</param>
        /// <param name="targetId">测评目标</param>
        /// <param name="evalResultId">返回测评结果ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetEvalResultId(string evalProjId, string EvalPaperId, string targetId,out string evalResultId, out string errMsg);

        /// <summary>
        /// 删除站内消息
        /// </summary>
        /// <param name="sourceID">关联ID</param>
        /// <param name="userID">接收人</param>
        /// <param name="errMsg">异常</param>
        /// <returns>操作成功或失败</returns>
        bool DeleteEcecRemind(string sourceID, string userID, out string errMsg);

        /// <summary>
        /// 获取测试结果浏览
        /// </summary>
        /// <param name="itemID">项目ID</param>
        /// <param name="itemResultID">项目测试结果ID</param>
        bool GetTestResultBrowse(string itemID, string itemResultID, out string dataXml, out string errMsg);

        /// <summary>
        /// 检查能否启用项目
        /// </summary>
        /// <param name="itemID">项目ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetCheckProjectEnable(string itemID, out string errMsg);

        /// <summary>
        /// 获取可启用项目数据
        /// </summary>
        /// <param name="itemID">项目ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetEnabledProject(string itemID, out string errMsg);
        /// <summary>
        /// 获取所有外评专家
        /// </summary>
        /// <param name="dataXml">返回专家数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTestOutSidePerson(out string dataXml, out string errMsg);

        /// <summary>
        /// 获取所有技术人员及其评审时限
        /// </summary>
        /// <param name="dataXml">返回专家数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTimeLimitExpert(out string dataXml, out string errMsg);

        /// <summary>
        /// 获取设计人员
        /// </summary>
        /// <param name="dataXml">返回人员</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetModulePartakePerson(out string dataXml, out string errMsg);
        /// <summary>
        /// 检查执行项目是否完成
        /// </summary>
        /// <param name="evalProjId">项目ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool CheckEvalProjFinished(string evalProjId, out string errMsg);


        /// <summary>
        /// 获取主表和表关联关系
        /// </summary>
        /// <param name="ID">导出关联的字段对应关系主键</param>
        /// <param name="dataXml">返回关联表关系</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetEMExportAndSourceFieldRelate(int ID, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取评测项目以及分配的试题列表。
        /// </summary>
        /// <param name="evalProjId">测评项目ID</param>
        /// <param name="evalPaperId">试卷ID</param>
        /// <param name="dataXml">返回数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetEvalProjDetail(string evalProjId, string evalPaperId, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取测评执行ID
        /// </summary>
        /// <param name="projectID">项目ID</param>
        /// <param name="userID">对象ID</param>
        /// <param name="testID">试卷ID</param>
        /// <param name="objID">目标ID</param>
        /// <param name="testExecID">返回测评执行ID</param>
        /// <returns>成功返回true,失败返回false</returns>
        bool GetTestExecID(string projectID, string userID, string testID, string objID, out string testExecID);

        /// <summary>
        /// 获取测评项目的测评目标。
        /// </summary>
        /// <param name="evalProjId">测评项目ID</param>
        /// <param name="dataXml">返回数据</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetEvalTargets(string evalProjId, out string dataXml, out string errMsg);

        /// <summary>
        /// 检查该类型试题是否分配
        /// </summary>
        /// <param name="paperID">试卷ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool CheckPaperModifyEnable(string paperID, out string errMsg);

        /// <summary>
        /// 检查试题是否存在
        /// </summary>
        /// <param name="paperId">试卷ID</param>
        /// <param name="qIdString">试题ID，包含一个或多个，每个之间用"@"间隔</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool CheckPaperQuestionExist(string paperId, string qIdString, out string errMsg);

        /// <summary>
        /// 更改抽取项目的审核人员。
        /// </summary>
        /// <param name="principalID">抽取项目的责任人ID。</param>
        /// <param name="projectID">审核任务ID</param>
        /// <param name="GNID">抽取项目的表GNID</param>
        /// <param name="userIDList">人员ID列表</param>
        /// <param name="userNameList">人员名称列表</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool ModifyReviewUser(string principalID, string projectID, int GNID, string userIDList, string userNameList, out string errMsg);

        /// <summary>
        /// 获得抽取项目的审核人员。
        /// </summary>
        /// <param name="projectID">项目ID</param>
        /// <param name="dataXml">返回审核人员</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetExeUserByProjectID(string projectID, out string dataXml, out string errMsg);

        /// <summary>
        /// 数据锁定。
        /// </summary>
        /// <param name="GNID">表GNID</param>
        /// <param name="sourceID">数据ID</param>
        /// <param name="userID">锁定者ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool LockReviewUser(int GNID, string sourceID, string userID, out string errMsg);

        /// <summary>
        /// 获得该项目和目标的测评执行信息。
        /// </summary>
        /// <param name="testID">测评卷ID</param>
        /// <param name="itemID">项目ID</param>
        /// <param name="userID">被考试人的ID</param>
        /// <param name="itemName">返回项目名称</param>
        /// <param name="userName">返回被考试人名称</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool GetTestExecInfo(string testID, string itemID, string userID, out string itemName, out string userName, out string errMsg);

        /// <summary>
        /// 生成并保存试卷
        /// </summary>
        /// <param name="testID">试卷ID</param>
        /// <param name="execPaperID">执行试卷ID</param>
        /// <param name="userID">操作人ID</param>
        /// <param name="itemID">项目ID</param>
        /// <param name="questionXml">题目ID</param>
        /// <param name="count">题数</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool reviewTestPaper(string testID, string execPaperID, string userID, string itemID, string questionXml, int count, out string errMsg);

        /// <summary>
        /// 字段解锁
        /// </summary>
        /// <param name="sourceID">锁定者sourceID</param>
        /// <param name="userID">锁定者userID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool DeleteLockForReview(string sourceID, string userID, out string errMsg);

        /// <summary>
        /// 获取结果是否完成
        /// </summary>
        /// <param name="projID">项目ID</param>
        /// <param name="paperID">试卷ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool CheckEvalProjDetailFinished(string projID, string paperID, out string errMsg);

        /// <summary>
        /// 更新试卷状态
        /// </summary>
        /// <param name="paperID">试卷ID</param>
        /// <param name="status">状态</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>操作成功或失败</returns>
        bool UpdatePaperStatus(string paperID, int status, out string errMsg);
    }
}
