using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.BussinessCooperation
{
    /// <summary>
    /// Collaboration rights on shared records. Each query returns its answer through an out flag,
    /// and the bool return only reports whether the call itself succeeded.
    /// </summary>
    public interface IAssistanceManagerService
    {
        /// <summary>
        /// 是否正在协作中
        /// </summary>
        /// <param name="num">编号</param>
        /// <param name="isCooperated">返回结果：是否正在协作中</param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool HasCooperated(string num, out bool isCooperated, out string errMsg);

        /// <summary>
        /// 修改权限
        /// </summary>
        /// <param name="sourceID">申请ID</param>
        /// <param name="funId">功能号</param>
        /// <param name="shareManID">共享人员ID</param>
        /// <param name="popedom">权限点的字符串组合,20150208修改此属性可以支持上传或下载</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool ModifyPopedom(string sourceID, int funId, string shareManID, string popedom, out string errMsg);

        /// <summary>
        /// 获取协作人员列表
        /// </summary>
        /// <param name="num">编号</param>
        /// <param name="dataXml">结果</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool GetAssistanceManList(string num, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取协作人员对应的权限属性
        /// </summary>
        /// <param name="sourceID">申请ID</param>
        /// <param name="funId">功能号</param>
        /// <param name="shareManID">共享人员ID</param>
        /// <param name="dataXml">结果</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool GetAssistancePopedomData(string sourceID, string funId, string shareManID, out string dataXml, out string errMsg);

        /// <summary>
        /// 是否已审批
        /// </summary>
        /// <param name="num">编号</param>
        /// <param name="isChecked">返回结果：是否已审批</param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool HasChecked(string num, out bool isChecked, out string errMsg);

        /// <summary>
        /// 是否已阅读
        /// </summary>
        /// <param name="num">编号</param>
        /// <param name="isReaded">返回结果：是否已阅读</param>
        /// <returns></returns>
        [InterfaceMethod(MessageType = MethodType.Request)]
        bool HasReaded(string num, out bool isReaded, out string errMsg);

    }

    // remove the InvokerClass attribute if you don't want compiler optimizations to increase service performance
    [Service(Name = "AssistanceManagerService", InvokerClass = typeof(AssistanceManagerService_Invoker), ActivatorClass = typeof(AssistanceManagerService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactoryAttribute()]
    public class AssistanceManagerService : Service, RemObjects.SDK.IROService, IAssistanceManagerService
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Every call is forwarded to this manager, which is created once per service instance.
        /// </summary>
        AssistanceManager assistanceMgr;
        public AssistanceManagerService()
        {
            InitializeComponent();
            assistanceMgr = new AssistanceManager();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }


        #region 是否正在协作中
        public virtual bool HasCooperated(string num, out bool isCooperated, out string errMsg)
        {
            return assistanceMgr.HasCooperated(num, out isCooperated, out errMsg);
        }
        #endregion

        #region 修改权限
        /// <summary>
        /// funId is an int here but a string in GetAssistancePopedomData, so clients pass the same
        /// function number as different types on the two calls.
        /// </summary>
        public virtual bool ModifyPopedom(string sourceID, int funId, string shareManID, string popedom, out string errMsg)
        {
            return assistanceMgr.ModifyPopedom(sourceID, funId, shareManID, popedom, out errMsg);
        }
        #endregion

        #region 获取协作人员列表
        public virtual bool GetAssistanceManList(string num, out string dataXml, out string errMsg)
        {
            return assistanceMgr.GetAssistanceManList(num, out dataXml, out errMsg);
        }
        #endregion

        #region 获取协作人员对应的权限属性

        /// <summary>
        /// sourceID, funId and shareManID together pick the permission row; the same triple
        /// identifies the row that ModifyPopedom changes.
        /// </summary>
        public virtual bool GetAssistancePopedomData(string sourceID, string funId, string shareManID, out string dataXml, out string errMsg)
        {
            return assistanceMgr.GetAssistancePopedomData(sourceID, funId, shareManID, out dataXml, out errMsg);
        }

        #endregion

        #region 是否已审批
        public virtual bool HasChecked(string num, out bool isChecked, out string errMsg)
        {
            return assistanceMgr.HasChecked(num, out isChecked, out errMsg);
        }
        #endregion

        /// <summary>
        /// Sits outside any region, unlike its neighbours, but is published in the interface the
        /// same way.
        /// </summary>
        public virtual bool HasReaded(string num, out bool isReaded, out string errMsg)
        {
            return assistanceMgr.HasReaded(num, out isReaded, out errMsg);
        }

    }
}
