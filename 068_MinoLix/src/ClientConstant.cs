/*
 * Shared constants for the workflow client: a workflow URL prefix, approval result values, handler
 * names, hidden field ids, lookup key names, page URLs and prompt messages. Only the approval
 * result values come from application configuration; everything else is a compile-time constant.
 * Because those four values are read from the appSettings section, the config file must define
 * them before any code touches them.
 */
using System.Configuration;


/// <summary>
///客户端调用流程使用的常量类型。
/// </summary>
public static class ClientConstant
{
    /// <summary>
    /// The prefix uses the "~/" app-relative form and ends with a slash, so appending a name after
    /// it gives a path under the WorkFlow/WorkFlow/ folder.
    /// </summary>
    public const string WORKFLOW_URL_PREFIX = "~/WorkFlow/WorkFlow/";

    /// <summary>
    /// 操作审批结果静态类型
    /// </summary>
    public static class OperateAppResult
    {
        /// <summary>
        /// 同意
        /// </summary>
        public static string Agree;
        /// <summary>
        /// 审批修改
        /// </summary>
        public static string Edit;
        /// <summary>
        /// 不同意
        /// </summary>
        public static string DisAgree;
        /// <summary>
        /// 不同意结束流程
        /// </summary>
        public static string DisMootAgree;

        /// <summary>
        /// The static constructor runs once, before the first access to any of the four fields. If
        /// a key is missing, the indexer gives null and ToString throws. The runtime then wraps
        /// that in a TypeInitializationException, and every later access to this class fails the
        /// same way for the rest of the app domain.
        /// </summary>
        static OperateAppResult()
        {
            // Each field takes the string stored under one appSettings key. The values are loaded
            // only once, so later changes to the config are not seen until the app domain
            // restarts.
            Agree = ConfigurationSettings.AppSettings["AppAgree"].ToString();
            Edit = ConfigurationSettings.AppSettings["AppEdit"].ToString();
            DisAgree = ConfigurationSettings.AppSettings["AppDisAgree"].ToString();
            DisMootAgree = ConfigurationSettings.AppSettings["AppMootDisAgree"].ToString();
        }
    }

    /// <summary>
    /// 各WorkFlow使用的Handler名。
    /// </summary>
    public static class HandlerName
    {
        /// <summary>
        /// 启动Workflow的Handler名。
        /// </summary>
        public const string WORKFLOW_LAUNCH_HANDLER = "WorkFlowLaunchHandler";
        /// <summary>
        /// 执行Workflow操作Handler名。
        /// </summary>
        public const string WORKFLOW_EXECUTE_HANDLER = "WorkFlowExecuteHandler";
        /// <summary>
        /// 查看Workflow历史信息Handler名。
        /// </summary>
        public const string WORKFLOW_HISTORY_HANDLER = "WorkFlowHistoryHandler";
        
        /// <summary>
        /// 撤回业务记录的Handler名
        /// </summary>
        public const string HAND_OVER_BIZ_RECLOG = "HandOverBizRecLog";

        /// <summary>
        /// 修订历史版本的Handler名
        /// </summary>
        public const string HISTORY_VERSION_FOR_BIZRECMODIFY = "HistoryVersionForBizRecModify";
        /// <summary>
        /// 错误处理页面Handler名
        /// </summary>
        public const string ERROR_HANDLER = "ErrorHandler";
    }

    /// <summary>
    /// 使用的各隐藏域Id名。
    /// </summary>
    public static class HiddenFieldName
    {
        /// <summary>
        /// 功能节点Id隐藏域名。
        /// </summary> 
        public const string HID_GNID = "HidGNID";
        /// <summary>
        /// 主键Id隐藏域名。
        /// </summary> 
        public const string HID_PKINFO = "HidPKInfo";
        /// <summary>
        /// 当前用户Id隐藏域名。
        /// </summary> 
        public const string HID_USER_INFO = "HidUserID";
        /// <summary>
        /// 当前用户主身份Id隐藏域名。
        /// </summary> 
        public const string HID_PRINCIPAL_ID = "HidPrincipalID";
        /// <summary>
        /// 当前用户岗位Id隐藏域名。
        /// </summary> 
        public const string HID_POST_ID = "HidPostID";
    }

    /// <summary>
    /// Each key here matches a HiddenFieldName id once its "Hid" prefix is dropped, for example
    /// GNID and HidGNID, or USER_ID ("UserID") and HID_USER_INFO ("HidUserID").
    /// </summary>
    public static class KeyName
    {
        public const string GNID = "GNID";
        public const string PKINFO = "PKInfo";
        public const string USER_ID = "UserID";
        public const string PRINCIPAL_ID = "PrincipalID";
        public const string POST_ID = "PostID";
        public const string ERROR_INFO = "ErrorInfo";
        public const string PROMPT_INFO = "PromptInfo";
        public const string WORKFLOW_OPERATE_STATE = "WorkFlowOperateState"; //流程的参与状态
        public const string WORKFLOW_TYPE = "WorkFlowType"; //流程的类型
        public const string WORKFLOW_NEXTNODE_EMPINFO = "WorkFlowNextNodeEmpInfo"; //下一节点员工信息
        public const string EXEC_OPERATION = "ExecOperation";  // 执行流程操作
        public const string URL_Sign = "urlSign";
        public const string ID = "urlSign"; // 和上条一样
        public const string SUBMITEXPLIN = "SUBMITEXPLIN";// 转发说明
    }

    /// <summary>
    /// 各页面url。
    /// </summary>
    public static class PageUrl
    {
        /// <summary>
        /// These page paths sit directly under ~/WorkFlow/. They do not start with
        /// WORKFLOW_URL_PREFIX, which adds a second WorkFlow/ segment.
        /// </summary>
        public const string ERROR_PAGE_URL = "~/WorkFlow/ErrorMsg.aspx";
        public const string PROMPT_PAGE_URL = "~/WorkFlow/PromptInfo.aspx";
        public const string ASSOCIATE_PAGE_URL = "~/WorkFlow/AssociateInfo.aspx";
    }

    /// <summary>
    /// 提示信息。
    /// </summary>
    public static class PromptInfo
    {
        /// <summary>
        /// 执行完毕字符串。
        /// </summary>
        public const string EXECUTE_SCCUESS = "执行完毕";
        /// <summary>
        /// 非法进入。
        /// </summary>
        public const string VALIDATE_FAILE = "非法进入!";
    }

}
