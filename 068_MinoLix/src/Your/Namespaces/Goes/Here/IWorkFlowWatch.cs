using RemObjects.SDK;

namespace Your.Namespaces.Goes.Here
{
    /// <summary>
    /// Remote contract for watching and controlling approval workflows: changing run status, forced
    /// reassignment, time limits and rejecting change requests. Most operations take a single XML
    /// string whose structure is defined outside this interface, so any caller and server must
    /// agree on that shape. Failure text goes to errMsg alongside the false return. RejectAppChange
    /// is different: it takes its identifiers as separate string arguments instead of one XML
    /// payload. GetBindData's value parameter keeps the spelling vlaue, and callers binding by
    /// parameter name must use that exact name.
    /// </summary>
    public interface IWorkFlowWatch : IROService
    {
        /// <summary>
        /// 更更改订单的状态(强制执行,开始执行,暂停执行)
        /// </summary>
        /// <param name="xml">传进来的数据(详细看Xml数据结构)</param>
        /// <param name="errMsg">操作失败返回的提醒信息</param>
        /// <returns></returns>
        bool UpdateRunStatus(string xml, out string errMsg);
        /// <summary>
        /// 获取工作流订单审批记录
        /// </summary>
        /// <param name="xml">传进来的数据(详细看Xml数据结构)</param>
        /// <param name="dataXml">返回的数据集</param>
        /// <param name="errMsg">操作失败返回的提醒信息</param>
        /// <returns></returns>
        bool GetApproveRecords(string xml,out string dataXml,out string errMsg);
        /// <summary>
        /// 强制转办
        /// </summary>
        /// <param name="xml">传进来的数据(详细看Xml数据结构)</param>
        /// <param name="errMsg">操作失败返回的提醒信息</param>
        /// <returns></returns>
        bool UpdateApproveUser(string xml, out string errMsg);

        /// <summary>
        /// 获取工作流对象类型类表
        /// </summary>
        /// <param name="dataXml">返回的数据集</param>
        /// <param name="errMsg">操作失败返回的提醒信息</param>
        /// <returns></returns>
        bool GetApproveModuleList(out string dataXml,out string errMsg);
        /// <summary>
        /// 审批设置统计时限
        /// </summary>
        /// <param name="xml">传进来的数据(详细看Xml数据结构)</param>
        /// <param name="errMsg">操作失败返回的提醒信息</param>
        /// <returns></returns>
        bool UpdateTimeLimit(string xml, out string errMsg);
        /// <summary>
        /// 模糊查询(用于界面展示)
        /// </summary>
        /// <param name="field">字段</param>
        /// <param name="vlaue">值</param>
        /// <param name="errMsg">失败提示信息</param>
        /// <param name="dataXml">返回数据集</param>
        /// <param name="table">表</param>
        /// <returns></returns>
        bool GetBindData(string field,string vlaue,string table,out string dataXml, out string errMsg);

        /// <summary>
        /// 核查更改申请(不显示撤销的申请,显示审批完的申请)
        /// </summary>
        /// <param name="xml">传进来的数据(详细看Xml数据结构)</param>
        /// <param name="dataXml">返回的数据集</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetAppChangeApplication(string xml, out string dataXml, out string errMsg);

        /// <summary>
        /// 驳回更改
        /// </summary>
        /// <param name="appChangeID"></param>
        /// <param name="rejectSay"></param>
        /// <param name="flowInstanceID"></param>
        /// <param name="approveID"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool RejectAppChange(string appChangeID,string rejectSay,string flowInstanceID,string approveID,out string errMsg);
    }
}
