/*
 * Exposes business-cooperation operations as a RemObjects SDK service named CooperationService.
 * Calls that take request XML and a cooperation type build a new CooperationManager from that pair
 * and forward to it, so no state carries over between calls. The remaining calls forward in the
 * same way to a fresh BusinessHasten, BusinessHelper or DataChecker. Methods with out parameters
 * pass the helper's values straight back and return its result unchanged.
 */
using System.ComponentModel;
using System.Web;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;


namespace ContractMgrService.ROService.BusinessCooperation
{
    /// <summary>
    /// 业务协作服务类
    /// </summary>
    [StandardClassFactory]
    [Service(Name = "CooperationService", InvokerClass = typeof(CooperationService_Invoker), ActivatorClass = typeof(CooperationService_Activator))]
    public class CooperationService : Service, ICooperationService, RemObjects.SDK.IROService
    {
        private System.ComponentModel.Container components = null;

        public CooperationService()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing">是否需要释放非托管资源</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// 获取当前申请人ID和姓名用于画面下拉框支持
        /// </summary>
        /// <param name="receiveXml">接受非常规参数的XML数据</param>
        /// <param name="cooperationType">业务协作类型</param>
        /// <returns>填充好的XML数据</returns>
        public virtual string GetPrincipal(string receiveXml, string cooperationType)
        {
            // The manager is built per call, so every request is handled from its own XML and type
            // alone.
            CooperationManager coperMgr = new CooperationManager(receiveXml, cooperationType);
            return coperMgr.GetPrincipal();
        }

        /// <summary>
        /// 审核按钮可见性的判定
        /// </summary>
        /// <param name="receiveXml">接受非常规参数的XML数据</param>
        /// <param name="cooperationType">业务协作类型</param>
        /// <returns>0为不可见 1为可见</returns>
        public virtual int PopedomToClick(string receiveXml, string cooperationType)
        {
            CooperationManager coperMgr = new CooperationManager(receiveXml, cooperationType);
            return coperMgr.PopedomToClick();
        }

        /// <summary>
        /// 响应协作
        /// </summary>
        /// <param name="receiveXml">接受非常规参数的XML数据</param>
        /// <param name="cooperationType">业务协作类型</param>
        /// <returns>bool值表示是否成功</returns>
        public virtual bool ResponseCooperation(string receiveXml, string cooperationType)
        {
            // ResponseCooperation and ResponeseCooperation below both reach
            // CooperationManager.ResponseCooperation, so either name gives the same result.
            CooperationManager coperMgr = new CooperationManager(receiveXml, cooperationType);
            return coperMgr.ResponseCooperation();
        }

        /// <summary>
        /// 生成按钮页面代码
        /// </summary>
        /// <param name="receiveXml">接受非常规参数的XML数据</param>
        /// <param name="type">业务协作类型</param>
        /// <returns>页面代码字符</returns>
        public virtual string GenerateButton(string receiveXml, string type)
        {
            CooperationManager coperMgr = new CooperationManager(receiveXml, type);
            return coperMgr.GenerateButton();
        }

        /// <summary>
        /// 删除协作记录
        /// </summary>
        /// <param name="receive">接受非常规参数的XML数据</param>
        /// <param name="type">业务协作类型</param>
        /// <returns>布尔值表示是否成功</returns>
        public virtual bool DeleteCooperationHistory(string receive, string type)
        {
            // Deletion goes through CooperationManager.DeleteCooperation, so this is the only
            // place where the parameter names receive and type differ from the other methods.
            CooperationManager coperMgr = new CooperationManager(receive, type);
            return coperMgr.DeleteCooperation();
        }

        /// <summary>
        /// 得到显示数据
        /// </summary>
        /// <returns>XML化数据</returns>
        public virtual string ObtainCooperationHistory(string receiveXml, string type)
        {
            // Returns the manager's XML form of the cooperation history without further
            // processing.
            CooperationManager coperMgr = new CooperationManager(receiveXml, type);
            return coperMgr.ObtainCooperationHistory();
        }

        /// <summary>
        /// 发送反馈消息
        /// </summary>
        /// <returns>成功返回true 失败返回false</returns>
        public virtual bool ResponeseCooperation(string receiveXml, string type)
        {
            CooperationManager coperMgr = new CooperationManager(receiveXml, type);
            return coperMgr.ResponseCooperation();
        }

        /// <summary>
        /// 发送协助
        /// </summary>
        /// <returns>成功返回true 失败返回false</returns>
        public virtual bool ApplyForCooperation(string receiveXml, string type)
        {
            // Starts a cooperation, such as an audit request, through
            // CooperationManager.ApplyForCooperation.
            CooperationManager coperMgr = new CooperationManager(receiveXml, type);
            return coperMgr.ApplyForCooperation();
        }

        #region 催办相关协助

        /// <summary>
        /// 催办资质限制验证
        /// </summary>
        /// <returns></returns>
        public virtual bool ValidateHastenQualifiaction(string receiveXml)
        {
            // Hasten qualification is checked by BusinessHasten on the XML alone; no cooperation
            // type is involved.
            BusinessHasten cooPerartionHastenManager = new BusinessHasten(receiveXml);
            return cooPerartionHastenManager.HastenQualifiactionValidate();
        }

        #endregion

        /// <summary>
        /// 获取催办类型
        /// </summary>
        /// <returns></returns>
        public virtual bool GetHastenType(out string dataXml, out string errMsg)
        {
            // A new BusinessHelper serves each call. The return value is the helper's success
            // flag, and the data and any message arrive through the out parameters.
            BusinessHelper formDataHelper = new BusinessHelper();
            return formDataHelper.GetHastenType(out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取分享反馈类型
        /// </summary>
        /// <returns></returns>
        public virtual bool GetShareFeedBackType(out string dataXml, out string errMsg)
        {
            BusinessHelper formDataHelper = new BusinessHelper();
            return formDataHelper.GetShareFeedBackType(out dataXml, out errMsg);
        }


        /// <summary>
        /// 判断是否已经发起了审核
        /// </summary>
        /// <param name="num">单据ID</param>
        /// <param name="isChecked">bool值</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>判断是否执行成功</returns>
        public virtual bool HasChecked(string num, out bool isChecked, out string errMsg)
        {
            BusinessHelper formDataHelper = new BusinessHelper();
            return formDataHelper.HasChecked(num, out isChecked, out errMsg);
        }

        /// <summary>
        /// 判断是否已经发起了阅知
        /// </summary>
        /// <param name="num">单据ID</param>
        /// <param name="isReaded">bool值</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>判断是否执行成功</returns>
        public virtual bool HasReaded(string num, out bool isReaded, out string errMsg)
        {
            // Mirrors HasChecked: a new helper answers through isReaded and errMsg.
            BusinessHelper formDataHelper = new BusinessHelper();
            return formDataHelper.HasReaded(num, out isReaded, out errMsg);
        }

        /// <summary>
        /// 用于申请审核界面的关闭过滤
        /// </summary>
        /// <param name="sourceCode">源单据ID</param>
        /// <param name="funId">来源功能ID</param>
        /// <param name="userId">操作员ID</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns>返回申请审核的单据</returns>
        public virtual bool IsExecCheckedShowBtn(string sourceCode, int funId, string userId, out string errMsg)
        {
            // funId is passed both to the DataChecker constructor and to IsCheckedShowBtn. errMsg
            // is whatever the checker sets.
            ContractMgrService.ROService.CheckDataServer.DataChecker checker = new CheckDataServer.DataChecker(funId);
            bool isChecked = checker.IsCheckedShowBtn(sourceCode, funId, userId, out errMsg);
            return isChecked;
        }
    }
}
