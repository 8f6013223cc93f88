/*
 * Wraps remote workflow, employee and approval-record services behind one client object whose
 * methods each return a success flag with their results and error text in out parameters. The
 * constructor builds a single TCP channel and compressed binary message from the TcpPort and
 * RoServerIP app settings and creates the engine, assistant, mode and employee proxies on them, so
 * it must complete before any other member is used. Most methods turn a WorkFlowHandleParameter
 * into a RemWorkFlowSign through ConvertRemWFSign, call one proxy and return its flag unchanged. A
 * few do more: the image and PDF methods turn a returned Binary into a byte array,
 * GetWorkFlowOperateState copies the remote state and permission flags onto local types, and
 * GetUseableWorkFlowMode reads through a local data-access class instead of a proxy.
 */
using System;
using System.Linq;
using MinoLix.Rem.WorkFlow;
using RemObjects.SDK;
using RemObjects.SDK.Types;
using MinoLix.Rem.Employee;
using MinoLix.DataModel.WorkFlow;
using MinoLix.WorkFlowMode;
using System.Configuration;
using System.IO;
using MinoLix.Rem.CommonModel;
using NLog;
using System.ServiceModel;

/// <summary>
/// 工作流客户端调用
/// </summary>
public class WorkFlowClientAdapter
{
    /// <summary>
    /// Set once in the constructor and passed to every proxy this class creates, including those
    /// returned by the public Get* factory methods, so all of them talk to the same host and port.
    /// </summary>
    private IpTcpClientChannel TcpChannel;
    /// <summary>
    /// Shared by every proxy alongside TcpChannel; its compression and size limits apply to every
    /// call made through this adapter.
    /// </summary>
    private BinMessage RemMessage;
    //工作流服务调用
    private IWorkFlowRemEngine workFlowRemEngine;
    //工作流客户端服务助理
    private IWorkFlowRemAssistant workFlowRemAssistant;
    //工作流模式
    private IEMWorkFlowMode workFlowMode;
    //人员服务
    private IEmpRemService empRemService;


    /// <summary>
    /// Obtained from WFAccessROServer rather than built on TcpChannel and RemMessage here.
    /// GetAssistanceData is its only user.
    /// </summary>
    private IApproveRecordService ApproveRecordService;
    /// <summary>
    /// 构造函数
    /// </summary>
    public WorkFlowClientAdapter()
    {
        // Construction never throws; a failure is only logged. If any step throws, the fields assigned before it
        // stay set and the rest stay null, so a later call on a null proxy throws
        // NullReferenceException.
        try
        {
            // This is the constructor's first step, so if it throws, the channel, message and
            // every proxy field stay null.
            ApproveRecordService = new WFAccessROServer().ApproveRecordService();
            #region 实例化服务

            TcpChannel = new IpTcpClientChannel();
            RemMessage = new BinMessage();

            // Compression is set on the shared message, so every proxy created below sends and
            // receives compressed payloads.
            RemMessage.UseCompression = true;
            // 1024 * 1024 * 50 = 52,428,800 bytes. The same value is used for the decompressed
            // limit on the next line, so a large XML result, workflow image or PDF over 50 MB on
            // either side of compression cannot pass.
            RemMessage.MaxMessageSize = 1024 * 1024 * 50;
            RemMessage.MaxDecompressedMessageSize = 1024 * 1024 * 50;
            // int.Parse throws ArgumentNullException when the TcpPort setting is missing and
            // FormatException when it is not numeric. The constructor's catch absorbs it, leaving
            // the channel created but every proxy field null.
            TcpChannel.Port = int.Parse(ConfigurationManager.AppSettings["TcpPort"]);
            // Both settings are read only here, so a configuration change reaches only adapters
            // constructed afterwards.
            TcpChannel.Hostname = ConfigurationManager.AppSettings["RoServerIP"];

            // The engine proxy carries the state-changing flow calls such as start, execute, hang,
            // renew, finish, insert and delete, plus the expert and finance opinion calls.
            workFlowRemEngine = CoWorkFlowRemEngine.Create(RemMessage, TcpChannel);
            // The assistant proxy carries mostly lookups, such as approval results, logs,
            // templates and status, plus the opinion-template and change-record writes.
            workFlowRemAssistant = CoWorkFlowRemAssistant.Create(RemMessage, TcpChannel);
            // Goes through the private helper, which builds the proxy on the same message and
            // channel as the lines around it.
            workFlowMode = GetWorkFlowModeInterface();
            // The employee proxy is used only by GetEmpInfoByPostID and GetApproveTimeLimit.
            empRemService = CoEmpRemService.Create(RemMessage, TcpChannel);

            #endregion 实例化服务
        }
        catch (Exception e)
        {
            // The logger is fetched inside the catch, and the exception is neither rethrown nor
            // kept, so callers cannot tell that construction failed until a proxy call throws.
            NLog.LogManager.GetCurrentClassLogger().Error(e);
        }
    }

    #region 特别实例化方法

    /// <summary>
    /// 获取工作流模式接口
    /// </summary>
    /// <returns></returns>
    private IEMWorkFlowMode GetWorkFlowModeInterface()
    {
        // Called only from the constructor, after RemMessage and TcpChannel have been configured.
        return CoEMWorkFlowMode.Create(RemMessage, TcpChannel);
    }

    /// <summary>
    /// Creates a new common-model proxy on each call instead of caching one. It shares the
    /// configured message and channel, so it fails the same way the field proxies do if
    /// construction failed.
    /// </summary>
    public ICommonModelRem GetCommonModel()
    {
        return CoCommonModelRem.Create(RemMessage, TcpChannel);
    }

    /// <summary>
    /// Returns a new assistant proxy separate from the workFlowRemAssistant field but bound to the
    /// same message and channel. Callers get their own reference and can call the remote service
    /// directly.
    /// </summary>
    public MinoLix.Rem.WorkFlow.IWorkFlowRemAssistant GetWorkFlowAssistantRefer()
    {
        return CoWorkFlowRemAssistant.Create(RemMessage, TcpChannel);
    }


    /// <summary>
    /// Returns a new employee proxy separate from the empRemService field, bound to the same shared
    /// message and channel.
    /// </summary>
    public MinoLix.Rem.Employee.IEmpRemService GetEmpService()
    {
        return CoEmpRemService.Create(RemMessage, TcpChannel);
    }
    #endregion

    #region 私有方法

    /// <summary>
    /// Copies exactly six fields, renaming three of them: GNID becomes Gnid, PKInfo becomes
    /// KeyFieldValue and PrincipalID becomes Principal. Any other data on the parameter object is
    /// not sent. A null wfhp throws NullReferenceException here, before any remote call is made.
    /// </summary>
    private RemWorkFlowSign ConvertRemWFSign(WorkFlowHandleParameter wfhp)
    {
        RemWorkFlowSign remWFSign = new RemWorkFlowSign()
        {
            Gnid = wfhp.GNID,
            KeyFieldValue = wfhp.PKInfo,
            UserID = wfhp.UserID,
            Principal = wfhp.PrincipalID,
            PostId = wfhp.PostId,
            AheadFinishWF = wfhp.AheadFinishWF
        };
        // A new sign is built on every call and never cached, so changes to wfhp between calls are
        // always sent.
        return remWFSign;
    }

    #endregion

    /// <summary>
    /// 获取工作流模式
    /// </summary>
    /// <param name="WFMode"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetWorkFlowMode(out string WFMode, out string errMsg)
    {
        // Asks the remote mode proxy. GetUseableWorkFlowMode below answers a similar question from
        // a local data-access class, so the two can disagree.
        return workFlowMode.GetWorkFlowMode(out WFMode, out errMsg);
    }

    /// <summary>
    /// 获取可用的工作流模板
    /// </summary>
    /// <param name="wfhp">工作流相关参数</param>
    /// <param name="resultXml">可用的工作流模板数据集XML</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>是否获取成功</returns>
    public bool GetUsuableWFTempable(WorkFlowHandleParameter wfhp, out string resultXml, out string errorInfo)
    {
        // The template list comes back as XML in resultXml. Its shape is decided by the remote
        // side, and this method does not parse or check it.
        return workFlowRemEngine.GetUsuableWFTempable(ConvertRemWFSign(wfhp), out resultXml, out errorInfo);
    }

    /// <summary>
    /// 选择工作流模板 获取所选取工作流模板中的审批节点信息
    /// </summary>
    /// <param name="workFlowTemplateID">工作流模板</param>
    /// <param name="resultXml">工作流模板中的审批节点信息Xml</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>获取是否成功</returns>
    public bool GetFlowStepByTemplate(string workFlowTemplateID, out string resultXml, out string errorInfo)
    {
        // Takes the template id directly rather than a workflow sign, so no GNID or key value
        // reaches the server for this lookup.
        return workFlowRemEngine.GetFlowStepByTemplate(workFlowTemplateID, out resultXml, out errorInfo);
    }

    /// <summary>
    /// 修改至相应工作流
    /// </summary>
    /// <param name="gnid">功能节点</param>
    /// <param name="oldWFID">旧工作流模板Id</param>
    /// <param name="newWFID">新工作流模板Id</param>
    /// <param name="sourceID">当前操作的编号</param>
    /// <param name="errMsg">错误信息</param>
    /// <returns>是否修改成功</returns>
    public bool UpdateChangeWorkFlow(int gnid, string oldWFID, string newWFID, string sourceID, out string errMsg)
    {
        // The public name differs from the remote one: UpdateChangeWorkFlow forwards to
        // ChooseReviseWorkFlow, passing gnid, old id, new id and source id in that order.
        return workFlowRemEngine.ChooseReviseWorkFlow(gnid, oldWFID, newWFID, sourceID, out errMsg);
    }

    /// <summary>
    /// 启动工作流
    /// </summary>
    /// <param name="wfhp">工作流参数</param>
    /// <param name="appEmpIdList">所选人员（该节点的审核人员姓名以","号隔开）</param>
    /// <param name="appPostIdList">岗位编号（该节点的审核岗位编号以","号隔开）</param>
    /// <param name="workFlowTemplateID">工作流模板ID</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>启动是否成功</returns>
    public bool StartUpFixWorkFlow(WorkFlowHandleParameter wfhp, string appEmpIdList, string appPostIdList, 
        string workFlowTemplateID, out string errorInfo)
    {
        // The comma-separated person and post lists go through unchanged. Any splitting or
        // validation happens on the remote side.
        return workFlowRemEngine.StartUpFixWorkFlow(ConvertRemWFSign(wfhp), appEmpIdList
            , appPostIdList, workFlowTemplateID, out errorInfo);
    }

    /// <summary>
    /// 重新启动工作流
    /// </summary>
    /// <param name="wfhp">工作流相关参数</param>
    /// <param name="appEmpIdList">所选人员（该节点的审核人员姓名以","号隔开）</param>
    /// <param name="appPostIdList">岗位编号</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>启动是否成功</returns>
    public bool ReStartUpWorkFlow(WorkFlowHandleParameter wfhp, string appEmpIdList, string appPostIdList,
        out string errorInfo)
    {
        // Unlike StartUpFixWorkFlow, no template id is passed, so the remote side chooses which
        // flow to restart from the sign alone.
        return workFlowRemEngine.ReStartUpWorkFlow(ConvertRemWFSign(wfhp), appEmpIdList
            , appPostIdList, out errorInfo);
    }

    /// <summary>
    /// 获取下一审核节点人员信息
    /// </summary>
    /// <param name="wfhp">工作流相关参数</param>
    /// <param name="xmlStaffInfo">下一审核节点人员信息XML</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool GetWFNextNodeStaffInfo(WorkFlowHandleParameter wfhp, out string xmlStaffInfo,
        out bool bolNeedCHooseEmp, out string errorInfo)
    {
        // The public name says Staff while the remote call says Emp. Out values arrive in the
        // order XML, flag, error, which matches the remote signature.
        return workFlowRemEngine.GetWFNextNodeEmpInfo(ConvertRemWFSign(wfhp), out xmlStaffInfo, out bolNeedCHooseEmp, out errorInfo);
    }


    /// <summary>
    /// 执行自由流程的创建性节点
    /// </summary>
    /// <param name="wfhp">工作流相关参数</param>
    /// <param name="approverIDList">节点人员编号列表</param>
    /// <param name="note">批复信息</param>
    /// <param name="timeLimit">审核时限</param>
    /// <param name="remindPersonList">发信人编号列表</param>
    /// <param name="remindContext">短信内容</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool CreateFreeWorkFlowNode(WorkFlowHandleParameter wfhp, string appType, string approverIDList,
        string note, string timeLimit, string remindPersonList, string remindContext,
        out string errorInfo)
    {
        // appType is passed through even though the XML doc above leaves it undocumented. All
        // seven inputs are forwarded in declared order.
        return workFlowRemEngine.CreateFreeWorkFlowNode(ConvertRemWFSign(wfhp), appType, approverIDList,
            note, timeLimit, remindPersonList, remindContext, out errorInfo);
    }

    /// <summary>
    /// 执行工作流节点 审核通过时 批文时限 信息可以为空
    /// </summary>
    /// <param name="approveResult">审批意见</param>
    /// <param name="mind">意见,提交审核与批复权限时需录入</param>
    /// <param name="appText">批复文本</param>
    /// <param name="annex">批复文件</param>
    /// <param name="annexName">文件名称</param>
    /// <param name="modifyLimit">允许修改次数</param>
    /// <param name="temp">暂存状态</param>
    /// <param name="wfhp">工作流相关参数</param>
    /// <param name="flowNodeState">流程节点状态</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool ExecuteWorkFlowNode(string approveResult, string mind, string appText, 
        string annex, string annexName, int modifyLimit, bool temp,
        WorkFlowHandleParameter wfhp, out string flowNodeState, out string finalResult, 
        out string xmlStaffInfo, out string errorInfo)
    {
        // The sign goes after temp here, matching the remote signature. Several adjacent string
        // parameters would still compile if swapped, so keep this order exactly when editing.
        return workFlowRemEngine.ExecuteWorkFlowNode(approveResult, mind, appText, annex, annexName,
            modifyLimit, temp, ConvertRemWFSign(wfhp), out flowNodeState, out finalResult,
            out xmlStaffInfo, out errorInfo);
    }

    /// <summary>
    /// 挂起工作流
    /// </summary>
    /// <param name="wfhp">工作流相关参数</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool HangWorkFlow(WorkFlowHandleParameter wfhp, out string errorInfo)
    {
        // Only the converted sign is sent. Hang, renew and finish differ only in which remote
        // operation they call.
        return workFlowRemEngine.HangWorkFlow(ConvertRemWFSign(wfhp), out errorInfo);
    }

    /// <summary>
    /// 撤销挂起工作流
    /// </summary>
    /// <param name="wfhp">工作流相关参数</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool RenewWorkFlow(WorkFlowHandleParameter wfhp, out string errorInfo)
    {
        // Renew takes the same input as HangWorkFlow and forwards to the engine's RenewWorkFlow.
        return workFlowRemEngine.RenewWorkFlow(ConvertRemWFSign(wfhp), out errorInfo);
    }

    /// <summary>
    /// 结束工作流
    /// </summary>
    /// <param name="wfhp">工作流相关参数</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool FinishWorkFlow(WorkFlowHandleParameter wfhp, out string errorInfo)
    {
        // Finishing uses the same sign. Whether AheadFinishWF on wfhp affects the result is
        // decided remotely, since ConvertRemWFSign copies it into the sign.
        return workFlowRemEngine.FinishWorkFlow(ConvertRemWFSign(wfhp), out errorInfo);
    }

    /// <summary>
    /// 获取审批节点批复结果信息
    /// </summary>
    /// <param name="wfhp">工作流相关参数</param>
    /// <param name="appResultXml">批复结果XML</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool GetApproveResult(WorkFlowHandleParameter wfhp, out string appResultXml, out string errorInfo)
    {
        // Served by the assistant proxy rather than the engine, like the other read-only approval
        // queries here.
        return workFlowRemAssistant.GetApproveResult(ConvertRemWFSign(wfhp), out appResultXml,out errorInfo);
    }

    /// <summary>
    /// 插批
    /// </summary>
    /// <param name="wfhp">工作流相关参数</param>
    /// <param name="insertNodeInfo">插批节点信息数据集Xml</param>
    /// <param name="insertPosition">插批位置</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool InsertNode(WorkFlowHandleParameter wfhp, string insertNodeInfo, bool insertPosition, out string errorInfo)
    {
        // insertPosition is a plain bool sent as-is. insertNodeInfo is an XML data set string that
        // is not examined here.
        return workFlowRemEngine.InsertNode(ConvertRemWFSign(wfhp), insertNodeInfo, insertPosition,out errorInfo);
    }

    /// <summary>
    /// 获取工作流图片
    /// </summary>
    /// <param name="workFlowTemplateID">工作流模板Id</param>
    /// <param name="WFImage">工作流图片 byte[]形式</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool GetWorkFLowImage(string workFlowTemplateID, out byte[] WFImage, out string errorInfo)
    {
        // Both locals start as null so that WFImage is assigned on the failure path as well, which
        // an out parameter requires.
        Binary binWFImage = null;
        WFImage = null;
        // On failure, WFImage stays null and errorInfo carries whatever the remote call wrote.
        if (workFlowRemAssistant.GetWorkFLowImage(workFlowTemplateID, out binWFImage,out errorInfo) == false)
        {
            return false;
        }
        else
        { 
         // Turns the SDK Binary stream into a byte array. This relies on the remote call supplying
         // a Binary whenever it reports success.
         WFImage= binWFImage.ToArray();
         return true;
        }
    }

    /// <summary>
    /// 工作流图表转化成html格式 
    /// </summary>
    /// <param name="wfid">工作流模板编号</param>
    /// <param name="htmlstr">返回的html格式流程图 用document.write写入即可</param>
    /// <param name="errmsg">错误信息</param>
    /// <returns>是否转换成功</returns>
    public bool GetWFChartHTMLByWFID(string wfid, out string htmlstr, out string errmsg)
    {
        // Per the doc comment, the HTML comes back ready for document.write. This method passes it
        // through without changes.
        return workFlowRemAssistant.GetWFChartHTMLByWFID(wfid, out htmlstr, out errmsg);
    }

    /// <summary>
    /// 获取流程发起人编号
    /// </summary>
    /// <param name="GNID"></param>
    /// <param name="keyValue"></param>
    /// <param name="PrincipalId"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetPrincipalId(int GNID, string keyValue, out string PrincipalId, out string errMsg)
    {
        // Forwards to the engine's GetPrincipal. The GNID and key value identify the record
        // directly, with no sign built.
        return workFlowRemEngine.GetPrincipal(GNID, keyValue, out PrincipalId, out errMsg);
    }

    /// <summary>
    /// 获取批各结果报表数据XML
    /// </summary>
    /// <param name="wfhp">流程的相关参数实体</param>
    /// <param name="resultXml">流程的批复信息报表结果数据集</param>
    /// <param name="errorInfo">返回错误信息</param>
    /// <returns></returns>
    public bool GetApprovedResultReport(WorkFlowHandleParameter wfhp, out string resultXml, out string errorInfo)
    {
        // Report data comes from the assistant as an XML string, unlike GetApproveResult, which
        // uses the same proxy for per-node results.
        return workFlowRemAssistant.GetApprovedResultReport(ConvertRemWFSign(wfhp), out resultXml, out errorInfo);
    }

    /// <summary>
    /// 取得审批记录
    /// </summary>
    /// <param name="wfhp">工作流</param>
    /// <param name="resultXml">审批记录XML</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>是否成功</returns>
    public bool GetApproveLog(WorkFlowHandleParameter wfhp, out string resultXml, out string errorInfo)
    {
        // The approval log is fetched through the assistant proxy using the converted sign.
        return workFlowRemAssistant.GetApproveLog(ConvertRemWFSign(wfhp), out resultXml, out errorInfo);
    }

    /// <summary>
    /// 拒绝批复
    /// </summary>
    /// <param name="wfhp">工作流参数</param>
    public bool RefuseApprove(WorkFlowHandleParameter wfhp, out string errorInfo)
    {
        // The refusal is recorded by the engine. Only the sign is sent, so no reason text is
        // carried by this call.
        return workFlowRemEngine.RefuseApprove(ConvertRemWFSign(wfhp), out errorInfo);
    }

    /// <summary>
    /// 由当前节点继续向下批复（上一节点不通过 强制向下批）
    /// </summary>
    /// <param name="wfhp"></param>
    /// <param name="appExpline"></param>
    /// <param name="errorInfo"></param>
    /// <returns></returns>
    public bool ReApproveByActiveNode(WorkFlowHandleParameter wfhp, string appExpline, out string errorInfo)
    {
        // appExpline is the only input besides the sign, and it is forwarded unchanged to
        // ReApproveByActiveNode.
        return workFlowRemEngine.ReApproveByActiveNode(ConvertRemWFSign(wfhp), appExpline, out errorInfo);
    }

    /// <summary>
    /// 添加个人意见模板
    /// </summary>
    /// <param name="userID">当前用户的编号</param>
    /// <param name="mindType">意见类型</param>
    /// <param name="mind">批复意见模板数据</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>添加是否成功</returns>
    public bool AddMindTemplateData(string userID, string mindType, string mind, out string errorInfo)
    {
        // Opinion templates are keyed by userID and mindType. Duplicate handling, if any, is done
        // remotely.
        return workFlowRemAssistant.AddMindTemplateData(userID, mindType, mind, out errorInfo);
    }

    /// <summary>
    /// 取得指定用户的模板数据
    /// </summary>
    /// <param name="userID">当前用户的编号</param>
    /// <param name="mindTemplateData">返回的模板数据集XML</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>取得模板数据集是否成功</returns>
    public bool GetMindTemplateData(string userID, out string mindTemplateData, out string errorInfo)
    {
        // Returns all templates for the user as one XML data set string.
        return workFlowRemAssistant.GetMindTemplateData(userID, out mindTemplateData, out errorInfo);
    }

    /// <summary>
    /// 修改模板数据
    /// </summary>
    /// <param name="mindId">批复意见模板编号</param>
    /// <param name="mind">批复意见</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>修改是否成功</returns>
    public bool ModifyMindTemplateData(int mindId, string mindType, string mind, out string errorInfo)
    {
        // Identifies the template by its numeric mindId, so a caller needs an id from
        // GetMindTemplateData first.
        return workFlowRemAssistant.ModifyMindTemplateData(mindId, mindType, mind, out errorInfo);
    }

    /// <summary>
    /// 删除指定编号的模板数据
    /// </summary>
    /// <param name="mindId">批复意见模板编号</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns>删除是否成功</returns>
    public bool DeleteMindTemplateData(int mindId, out string errorInfo)
    {
        // Deletes by numeric id only. The user is not checked at this level.
        return workFlowRemAssistant.DeleteMindTemplateData(mindId, out errorInfo);
    }

    /// <summary>
    /// 获取所有可用岗位
    /// </summary>
    /// <param name="postInfo"></param>
    /// <returns></returns>
    public bool GetAllUseAblePostInfo(out string postInfo, out string errorInfo)
    {
        // Needs no input. The returned post data is an XML string from the assistant.
        return workFlowRemAssistant.GetAllUseAblePostInfo(out postInfo, out errorInfo);
    }

    /// <summary>
    /// 根据岗位信息获取人员信息
    /// </summary>
    /// <param name="postInfo">岗位信息数据集XML</param>
    /// <param name="EmpInfo">返回的人员信息数据集XML</param>
    /// <returns>获取人员信息是否成功</returns>
    public bool GetEmpInfoByPostID(string userID,string postInfo, out string EmpInfo, out string errorInfo)
    {
        // One of only two uses of the employee proxy. userID and postInfo XML are forwarded
        // together.
        return empRemService.GetEmpInfoByPostID(userID, postInfo, out EmpInfo, out errorInfo);
    }

    /// <summary>
    /// 获取与当前情况相类似的与重走 的工作流会像
    /// </summary>
    /// <param name="gnid"></param>
    /// <param name="sourceID"></param>
    /// <param name="approverID"></param>
    /// <param name="principalID"></param>
    /// <param name="wfID"></param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetSimilarWF(int gnid, string sourceID, string approverID, string principalID, string wfID, out string dataXml, out string errMsg)
    {
        // The public name GetSimilarWF maps to the remote GetChangeWF, with all five identifiers
        // forwarded in order.
        return workFlowRemAssistant.GetChangeWF(gnid, sourceID, approverID, principalID, wfID, out dataXml, out errMsg);
    }

    /// <summary>
    /// 获取办理人员的平均办理时限
    /// </summary>
    /// <param name="userIDList">人员编号</param>
    /// <param name="dataXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetApproveTimeLimit(string userIDList, out string dataXml, out string errMsg)
    {
        // userIDList is a single string forwarded unchanged. Splitting, if any, happens remotely.
        return empRemService.GetApproveTimeLimit(userIDList,out dataXml,out errMsg);
    }

    /// <summary>
    /// 获取审批操作状态
    /// </summary>
    /// <param name="wfhp">工作流基本参数</param>
    /// <param name="workFlowOperateState">当前操作状态</param>
    /// <param name="execOperation">审批操作权限等扩展状态</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool GetWorkFlowOperateState(WorkFlowHandleParameter wfhp,
        out WorkFlowOperateState workFlowOperateState, out ExecOperation execOperation,
        out string workFlowType, out string NextNodeEmpInfo, out string wfTempId, out string errorInfo)
    {
        // These initial values are replaced by the out arguments of the remote call below.
        RemWorkFlowOperateState remWorkFlowOperateState = RemWorkFlowOperateState.NoneOperate;
        RemExecOperation remExecOperation = new RemExecOperation();
        // Created before the remote call, so callers always receive a non-null ExecOperation even
        // when bolRet is false.
        execOperation = new ExecOperation();
        // The copying that follows runs whether or not this call succeeds, so on failure the
        // caller gets whatever values the remote side put in the out arguments.
        bool bolRet = workFlowRemAssistant.GetWorkFlowOperateState(ConvertRemWFSign(wfhp),
            out remWorkFlowOperateState, out remExecOperation, out workFlowType, 
            out NextNodeEmpInfo, out wfTempId, out errorInfo);
        // Explicit enum cast by numeric value, which relies on both enums using the same
        // numbering. For example, a remote value of 2 becomes the local member whose value is 2,
        // and an undefined value is cast without error.
        workFlowOperateState = (WorkFlowOperateState)remWorkFlowOperateState;
        // The same numeric cast is used for both insert-position permissions, from the remote type
        // into EnumInsertNode.
        execOperation.IsAbleInsertPre = (EnumInsertNode)remExecOperation.IsAbleInsertPre;
        execOperation.IsAbleInsertAft = (EnumInsertNode)remExecOperation.IsAbleInsertAft;
        execOperation.IsAbleConsultMind = remExecOperation.IsAbleConsultMind;
        execOperation.IsSpecialNode = remExecOperation.IsSpecialNode;
        execOperation.IsAbleLookInnerFlow = remExecOperation.IsAbleLookInnerFlow;
        execOperation.IsAbleSuBmitAppMoot = remExecOperation.IsAbleSuBmitAppMoot;
        execOperation.IsAbleSuBmitApp = remExecOperation.IsAbleSuBmitApp;
        execOperation.IsAbleSuBmitMoot = remExecOperation.IsAbleSuBmitMoot;
        execOperation.IsAbleResumeFlow = remExecOperation.IsAbleResumeFlow;
        execOperation.IsAbleReSrartFlow = remExecOperation.IsAbleReSrartFlow;
        execOperation.IsAbleContinueFlow = remExecOperation.IsAbleContinueFlow;
        execOperation.IsAbleDeleteApp = remExecOperation.IsAbleDeleteApp;
        execOperation.IsAbleDeleteMoot = remExecOperation.IsAbleDeleteMoot;
        execOperation.IsAbleFinishFlow = remExecOperation.IsAbleFinishFlow;
        execOperation.IsAbleChangeAppEmp = remExecOperation.IsAbleChangeAppEmp;
        execOperation.IsShowExpMindHistory = remExecOperation.IsShowExpMindHistory;
        execOperation.IsCollateralApp = remExecOperation.IsCollateralApp;
        execOperation.IsCanChangeFlow = remExecOperation.IsCanChangeFlow;
        execOperation.IsCanAgainst = remExecOperation.IsCanAgainst;
        // The property names differ in spelling: remote SubmitExpline feeds local SubmintExpline.
        execOperation.SubmintExpline = remExecOperation.SubmitExpline;
        execOperation.IsInsertAppNode = remExecOperation.IsInsertAppNode;
        execOperation.IsMoveAppPerson = remExecOperation.IsMoveAppPerson;
        execOperation.NextMootNode = remExecOperation.NextMootNode;
        // The source member is lower-case isChangeFreeWF while the target is IsChangeFreeWF. Keep
        // this mapping when regenerating either type.
        execOperation.IsChangeFreeWF = remExecOperation.isChangeFreeWF;
        execOperation.EnableSubmitToNextNode = remExecOperation.EnableSubmitToNextNode;
        // Returns the remote flag, so callers should check it before trusting the copied
        // permissions.
        return bolRet;
    }

    /// <summary>
    /// 执行提交、提交审核或提交批示操作
    /// </summary>
    /// <param name="wfhp">工作流</param>
    /// <param name="approverIDList">审核人员IDlist</param>
    /// <param name="approverPostList">审批岗位列表</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool CreateWorkFlowNode(WorkFlowHandleParameter wfhp, string approverIDList, string approverPostList, out string errorInfo)
    {
        // Both list strings are forwarded unchanged with the sign to the engine.
        return workFlowRemEngine.CreateWorkFlowNode(ConvertRemWFSign(wfhp), approverIDList, approverPostList, out errorInfo);
    }
    
    /// <summary>
    /// 获取下一节点人员信息
    /// </summary>
    /// <param name="workFlowTemplateID"></param>
    /// <param name="UserID"></param>
    /// <param name="firstUserID"></param>
    /// <param name="GNID"></param>
    /// <param name="keyFieldValue"></param>
    /// <param name="bolChooseEmp"></param>
    /// <param name="xmlStaffInfo"></param>
    /// <param name="errorInfo"></param>
    /// <returns></returns>
    public bool GetWFfirstNodeEmpInfo(string workFlowTemplateID, string UserID, string firstUserID, int GNID, string keyFieldValue, 
                                                        out bool bolChooseEmp, out string xmlStaffInfo, out string errorInfo)
    {
        // Takes explicit ids instead of a sign, because it is used before a flow instance exists.
        // All five inputs go straight to the engine.
        return workFlowRemEngine.GetWFfirstNodeEmpInfo(workFlowTemplateID, UserID, firstUserID, GNID, keyFieldValue, out bolChooseEmp, out xmlStaffInfo, out errorInfo);
    }

    /// <summary>
    /// 获取重走人员信息
    /// </summary>
    /// <param name="wfhp"></param>
    /// <param name="bolChooseEmp"></param>
    /// <param name="xmlStaffInfo"></param>
    /// <param name="errorInfo"></param>
    /// <returns></returns>
    public bool ReGetWFfirstNodeEmpInfo(WorkFlowHandleParameter wfhp, out bool bolChooseEmp, out string xmlStaffInfo,
        out string errorInfo)
    {
        // The restart variant takes a sign, so the existing instance is identified by the GNID and
        // key value inside it.
        return workFlowRemEngine.ReGetWFfirstNodeEmpInfo(ConvertRemWFSign(wfhp), out bolChooseEmp, out xmlStaffInfo, out errorInfo);
    }

    /// <summary>
    /// 征求意见
    /// </summary>
    /// <param name="wfhp">工作流</param>
    /// <param name="consultedStaffIDList">被征求者列表</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool ConsultMind(WorkFlowHandleParameter wfhp, string consultedStaffIDList, out string errorInfo)
    {
        // consultedStaffIDList is forwarded as one string. Parsing it is left to the engine.
        return workFlowRemEngine.ConsultMind(ConvertRemWFSign(wfhp), consultedStaffIDList, out errorInfo);
    }

    /// <summary>
    /// 表述查看意见
    /// </summary>
    /// <param name="wfhp">工作流</param>
    /// <param name="mind">意见</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool ExpressMind(WorkFlowHandleParameter wfhp, string mind, out string errorInfo)
    {
        // The opinion text is sent with the sign to the engine's ExpressMind.
        return workFlowRemEngine.ExpressMind(ConvertRemWFSign(wfhp), mind, out errorInfo);
    }

    /// <summary>
    /// 获取意见历史
    /// </summary>
    /// <param name="wfhp">工作流</param>
    /// <param name="xmlMindHistory">XML数据集</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool GetMindHistory(WorkFlowHandleParameter wfhp, out string xmlMindHistory, out string errorInfo)
    {

        // The opinion history is read through the assistant, unlike ExpressMind, which writes
        // through the engine.
        return workFlowRemAssistant.GetMindHistory(ConvertRemWFSign(wfhp), out xmlMindHistory, out errorInfo);
    }

    /// <summary>
    /// 删除审核与批复
    /// </summary>
    /// <param name="wfhp">工作流</param>
    /// <param name="appRecordId">记录Id字符串</param>
    /// <param name="errorInfo">错误信息</param>
    /// <returns></returns>
    public bool DeleteAppMoot(WorkFlowHandleParameter wfhp, string appRecordId, out string errorInfo)
    {
        // appRecordId is a record id string forwarded unchanged.
        return workFlowRemEngine.DeleteAppMoot(ConvertRemWFSign(wfhp), appRecordId, out errorInfo);
    }

    /// <summary>
    /// 拐弯处删除流程节点
    /// </summary>
    /// <param name="GNID"></param>
    /// <param name="KeyFieldValue"></param>
    /// <param name="UserId"></param>
    /// <param name="errorInfo"></param>
    /// <returns></returns>

    public bool DeleteFlowStep(int GNID, string KeyFieldValue, string UserId, out string errorInfo)
    {
        // Uses explicit GNID, key value and user id rather than a sign.
        return workFlowRemEngine.DeleteFlowStep(GNID, KeyFieldValue, UserId,out errorInfo);
    }

    /// <summary>
    /// 拒绝第三方删除审批节点的申请
    /// </summary>
    /// <param name="GNID"></param>
    /// <param name="KeyFieldValue"></param>
    /// <param name="UserId"></param>
    /// <param name="regectID"></param>
    /// <param name="regectRemind"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool rejectDeleteStep(int GNID, string KeyFieldValue, string UserId, string regectID, string regectRemind, out string errMsg)
    {
        // The method name starts lower-case here and matches the assistant's method of the same
        // name.
        return workFlowRemAssistant.rejectDeleteStep(GNID, KeyFieldValue, UserId, regectID, regectRemind,out errMsg);
    }

    /// <summary>
    /// 取得流程模式
    /// </summary>
    /// <param name="workFlowMode"></param>
    /// <param name="errorInfo"></param>
    /// <returns></returns>
    public bool GetUseableWorkFlowMode(WorkFlowHandleParameter wfhp, out string workFlowMode, out string errorInfo)
    {
        try
        {
            // Assigned first so that the success path leaves errorInfo empty.
            errorInfo = "";
            // A new data-access object is created on every call, and no remote proxy is involved.
            WorkFlowClientAdapterDAL dal = new WorkFlowClientAdapterDAL();
            // Only GNID is read from wfhp. A null wfhp throws NullReferenceException, which the
            // catch below turns into a false result.
            workFlowMode = dal.GetWFMode(wfhp.GNID);
            return true;
        }
        catch (Exception e)
        {
            // The literal "none" is the fallback mode reported on any failure, together with the
            // exception message.
            workFlowMode = "none";
            errorInfo = e.Message;
            // Apart from the constructor, this is the only place in the class that logs. Remote failures elsewhere are
            // reported only through the out message.
            NLog.LogManager.GetCurrentClassLogger().Error(e);
            return false;
        }
    }

    /// <summary>
    /// 审批人变动后升批
    /// </summary>
    /// <param name="wfhp"></param>
    /// <param name="empId"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool AfterChangeAppEmp(WorkFlowHandleParameter wfhp, string empId, out string errMsg)
    {
        // empId is the newly assigned approver, forwarded with the sign to the engine.
        return workFlowRemEngine.AfterChangeAppEmp(ConvertRemWFSign(wfhp), empId, out errMsg);
    }

    /// <summary>
    /// 获取发向人员列表
    /// </summary>
    /// <param name="userId"></param>
    /// <param name="remindInfo"></param>
    /// <param name="errorInfo"></param>
    /// <returns></returns>
    public bool GetRemindInfo(string userId, out string remindInfo, out string errorInfo)
    {
        // The recipient list is looked up by user id alone through the assistant.
        return workFlowRemAssistant.GetRemindInfo(userId, out remindInfo, out errorInfo);
    }

    /// <summary>
    /// 获取废弃的申请单
    /// </summary>
    /// <param name="wfhp"></param>
    /// <param name="outXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetNotDelExpSPHQ(WorkFlowHandleParameter wfhp, out string outXml, out string errMsg)
    {
        // Result XML from the assistant, keyed by the converted sign.
        return workFlowRemAssistant.GetNotDelExpSPHQ(ConvertRemWFSign(wfhp), out outXml, out errMsg);
    }

    /// <summary>
    /// Same shape as GetNotDelExpSPHQ but calls GetAllExpSPHQApplay on the assistant.
    /// </summary>
    public bool GetAllExpSPHQApplay(WorkFlowHandleParameter wfhp, out string outXml, out string errMsg)
    {
        return workFlowRemAssistant.GetAllExpSPHQApplay(ConvertRemWFSign(wfhp), out outXml, out errMsg);
    }

    /// <summary>
    /// 添加删除信息到删除表中
    /// </summary>
    /// <param name="wfhp"></param>
    /// <param name="deleteType"></param>
    /// <param name="flowStepID"></param>
    /// <param name="note"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool AddDeleteFlowStep(WorkFlowHandleParameter wfhp, string deleteType, string flowStepID, string note, out string errMsg)
    {
        // deleteType, flowStepID and note are strings passed through unchanged with the sign.
        return workFlowRemAssistant.AddDeleteFlowStep(ConvertRemWFSign(wfhp), deleteType, flowStepID, note, out errMsg);
    }

    /// <summary>
    /// flowStepID is an int here, while AddDeleteFlowStep takes it as a string. isHQ comes back
    /// from the assistant.
    /// </summary>
    public bool GetSPHQNodeType(WorkFlowHandleParameter wfhp, int flowStepID, out bool isHQ, out string errMsg)
    {
        return workFlowRemAssistant.GetSPHQNodeType(ConvertRemWFSign(wfhp),flowStepID, out isHQ, out errMsg);
    }

    /// <summary>
    /// Records the GUID string remotely. It pairs with ValidateUrlIsUseAble, which checks the same
    /// value later.
    /// </summary>
    public bool RecordWFUrlSign(string strGUID, out string errMsg)
    {
        return workFlowRemAssistant.RecordWFUrlSign(strGUID, out errMsg);
    }

    /// <summary>
    /// The return value reports whether the call succeeded, while isUseable carries the answer
    /// itself, so callers need to check both.
    /// </summary>
    public bool ValidateUrlIsUseAble(string strGUID, out bool isUseable, out string errMsg)
    {
        return workFlowRemAssistant.ValidateUrlIsUseAble(strGUID, out isUseable, out errMsg);
    }

    /// <summary>
    /// 征求经理意见
    /// </summary>
    /// <param name="workFlowSign"></param>
    /// <param name="userIdList"></param>
    /// <param name="userNameList"></param>
    /// <param name="explain"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool AddExpertMindRec(WorkFlowHandleParameter workFlowSign, string userIdList, string userNameList, string explain, double timeSpan,
        string remindType, string remindAnnexName, string remindAnnexGuid,
        out string errMsg)
    {
        // timeSpan is a double and the three remind values are strings. All eight inputs follow
        // the sign in the order the engine expects.
        return workFlowRemEngine.AddExpertMindRec(ConvertRemWFSign(workFlowSign), userIdList, userNameList, explain,timeSpan,
            remindType,remindAnnexName,remindAnnexGuid,
            out errMsg);
    }

    /// <summary>
    /// 表示经理意见
    /// </summary>
    /// <param name="workFlowSign"></param>
    /// <param name="recordId"></param>
    /// <param name="mindContent"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool ExpressExpertMind(WorkFlowHandleParameter workFlowSign, string recordId, string mindContent,
        string annexGuid, string fileName,
        out string errMsg)
    {
        // The attachment GUID and file name are sent alongside the opinion content.
        return workFlowRemEngine.ExpressExpertMind(ConvertRemWFSign(workFlowSign), recordId, mindContent,annexGuid,fileName, out errMsg);
    }

    /// <summary>
    /// 获取经理意见征求记录
    /// </summary>
    /// <param name="workFlowSign"></param>
    /// <param name="outXml"></param>
    /// <param name="errMsg"></param>
    /// <returns></returns>
    public bool GetExpertMindInfo(WorkFlowHandleParameter workFlowSign, out string outXml, out string errMsg)
    {
        // Expert opinion records come back as XML from the engine.
        return workFlowRemEngine.GetExpertMindInfo(ConvertRemWFSign(workFlowSign), out outXml, out errMsg);
    }

    /// <summary>
    /// Same shape as GetExpertMindInfo, calling the engine's special variant.
    /// </summary>
    public bool GetSpecialExpertMindInfo(WorkFlowHandleParameter workFlowSign, out string outXml, out string errMsg)
    {
        return workFlowRemEngine.GetSpecialExpertMindInfo(ConvertRemWFSign(workFlowSign), out outXml, out errMsg);
    }

    /// <summary>
    /// span arrives as a double from the assistant.
    /// </summary>
    public bool GetTimeSpanByPostId(string postId, out double span, out string errMsg)
    {
        return workFlowRemAssistant.GetTimeSpanByPostId(postId, out span, out errMsg);
    }

    /// <summary>
    /// Looks up attachments by record id through the engine.
    /// </summary>
    public bool GetAnnexByRecordId(string recordId, out string outXml, out string errMsg)
    {
        return workFlowRemEngine.GetAnnexByRecordId(recordId, out outXml, out errMsg);
    }

    /// <summary>
    /// Same sign-based XML lookup, calling GetAllExpertMindInfoByUId.
    /// </summary>
    public bool GetAllExpertMindInfoByUId(WorkFlowHandleParameter workFlowSign, out string outXml, out string errMsg)
    {
        return workFlowRemEngine.GetAllExpertMindInfoByUId(ConvertRemWFSign(workFlowSign), out outXml, out errMsg);
    }

    /// <summary>
    /// IsShowEndBtn is filled from the assistant's answer for the given GNID.
    /// </summary>
    public bool GetAbleEndFlowInFree(int GNID, out bool IsShowEndBtn, out string errMsg)
    {
        return workFlowRemAssistant.GetAbleEndFlowInFree(GNID, out IsShowEndBtn, out errMsg);
    }

    /// <summary>
    /// Looks up approval attachments by approval id through the engine.
    /// </summary>
    public bool GetApproveAnnex(string approveID, out string dataXml, out string errMsg)
    {
        return workFlowRemEngine.GetApproveAnnex(approveID, out dataXml, out errMsg);
    }

    /// <summary>
    /// Has no error out parameter, so a false result carries no reason.
    /// </summary>
    public bool SendRemind(WorkFlowHandleParameter workFlowSign, string remindList, string remindContent)
    {
        return workFlowRemEngine.SendRemind(ConvertRemWFSign(workFlowSign), remindList, remindContent);
    }

    /// <summary>
    /// The public name maps to the remote GetDataSetByID, and the out order is errMsg before
    /// dataXml, the reverse of most methods here.
    /// </summary>
    public bool GetRemindByID(string remindID, out string errMsg, out string dataXml)
    {
        return workFlowRemAssistant.GetDataSetByID(remindID, out errMsg, out dataXml);
    }

    /// <summary>
    /// Returns three separate strings, the workflow name and two XML data sets, from one assistant
    /// call.
    /// </summary>
    public bool GetWFRunImage(int gnid, string sourceID, out string WFName, out string dsAppXml, out string dsWFStep, out string errMsg)
    {
        return workFlowRemAssistant.GetWFRunImage(gnid, sourceID, out WFName, out dsAppXml, out dsWFStep, out errMsg);
    }

    /// <summary>
    /// Finance opinions come back as XML from the engine for the converted sign.
    /// </summary>
    public bool GetFinanceExpertMindInfo(WorkFlowHandleParameter workFlowSign, out string outXml, out string errMsg)
    {
        return workFlowRemEngine.GetFinanceExpertMindInfo(ConvertRemWFSign(workFlowSign), out outXml, out errMsg);
    }

    /// <summary>
    /// The parameter ananexGuid is forwarded in the attachment GUID position.
    /// </summary>
    public bool ExpressFinanceMind(WorkFlowHandleParameter workFlowSign, string recordId, string mindContent, string ananexGuid, string fileName, out string errMsg)
    {
        return workFlowRemEngine.ExpressFinanceMind(ConvertRemWFSign(workFlowSign), recordId, mindContent, ananexGuid, fileName, out errMsg);
    }

    /// <summary>
    /// The engine returns all finance opinions for the sign as XML.
    /// </summary>
    public bool GetAllFinanceMind(WorkFlowHandleParameter workFlowSign, out string dataXml, out string errMsg)
    {
        return workFlowRemEngine.GetAllFinanceMind(ConvertRemWFSign(workFlowSign), out dataXml, out errMsg);
    }

    /// <summary>
    /// The instance lookup uses explicit Gnid, source and workflow ids rather than a sign.
    /// </summary>
    public bool GetWFInstanceInfo(int Gnid, string sourceID, string WFID, out string dataXml, out string errMsg)
    {
        return workFlowRemAssistant.GetWFInstanceInfo(Gnid, sourceID, WFID, out dataXml, out errMsg);
    }

    /// <summary>
    /// Returns the remote string directly, with no success flag or error message.
    /// </summary>
    public string GetSPRecord(int GNID, string SourceID)
    {
        return workFlowRemAssistant.GetSPRecord(GNID, SourceID);
    }

    /// <summary>
    /// strXml is sent unchanged. Building it is the caller's job.
    /// </summary>
    public bool InsertChangeApp(string strXml, out string errMsg)
    {
        return workFlowRemAssistant.InsertChangeApp(strXml, out errMsg);
    }

    /// <summary>
    /// Takes query XML and returns result XML, both unchanged here.
    /// </summary>
    public bool GetChangeAppData(string strXml, out string dataXml, out string errMsg)
    {
        return workFlowRemAssistant.GetChangeAppData(strXml, out dataXml, out errMsg);
    }

    /// <summary>
    /// Has no error message out parameter, only the status string and the flag.
    /// </summary>
    public bool GetFlowRunStatus(string WFInstanceID, out string runStatus)
    {
        return workFlowRemAssistant.GetFlowRunStatus(WFInstanceID, out runStatus);
    }

    public bool CreateWFAppHistoryPdf(int gnid, string sourceID, out byte[] bytes, out string errMsg)
    {
        // The new Binary is replaced by the out argument of the remote call.
        Binary binary = new Binary();
        // A space before errMsg is the only difference from other calls. The out argument is still
        // assigned by the remote method.
        if (workFlowRemAssistant.CreateWFAppHistoryPdf(gnid, sourceID, out binary, out  errMsg))
        {
            // Converts the returned Binary to a byte array only on success.
            bytes = binary.ToArray();
            return true;
        }
        // On failure, bytes is null and errMsg holds the remote message.
        bytes = null;
        return false;
    }

    public bool CanStartApp(int gnid, string sourceID, string currentUserID, out string errMsg)
    {
        // The flag itself is the answer. errMsg presumably explains a refusal, but that is set
        // remotely.
        return workFlowRemAssistant.CanStartApp(gnid, sourceID, currentUserID, out errMsg);
    }

    /// <summary>
    /// Two post lists come back as separate strings for the given workflow and step.
    /// </summary>
    public bool GetWFMootNodePosts(string workFlowID, int flowStep, out string WFStepPost, out string WFUsingPost, out string errMsg)
    {
        return workFlowRemAssistant.GetWFMootNodePosts(workFlowID, flowStep, out WFStepPost, out WFUsingPost, out errMsg);
    }

    /// <summary>
    /// gnid is a string here, unlike the int gnid used by most other methods.
    /// </summary>
    public bool ModifyMootNodePostion(string workFlowID, int flowStep, 
        string postionList, string postionNameList, string gnid, string sourceID, out string errMsg)
    {
        // All six inputs go through in declared order to the assistant's ModifyMootNodePostion.
        return workFlowRemAssistant.ModifyMootNodePostion(workFlowID, flowStep, postionList, postionNameList, gnid, sourceID, out errMsg);
    }

    /// <summary>
    /// The only method using ApproveRecordService. If the constructor failed before or at its first
    /// step, that field is null and this call throws.
    /// </summary>
    public bool GetAssistanceData(int GNID, string SourceID, string userID, out string dataXml, out string errMsg)
    {
        return ApproveRecordService.GetAssistanceData(GNID, SourceID, userID, out dataXml, out errMsg);
    }

}
