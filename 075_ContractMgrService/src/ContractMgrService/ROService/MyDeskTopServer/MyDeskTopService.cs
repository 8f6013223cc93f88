namespace ContractMgrService.ROService.MyDeskTopServer
{
    using ContractMgrService.ROService.Logic.MyDeskTopServer;
    using System.ComponentModel;

    /// <summary>
    /// MyDeskTopService
    /// </summary>
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    [RemObjects.SDK.Server.Service(InvokerClass = typeof(MyDeskTopService_Invoker), ActivatorClass = typeof(MyDeskTopService_Activator), Name = "MyDeskTopService")]
    public class MyDeskTopService : RemObjects.SDK.Server.Service, IMyDeskTopService, RemObjects.SDK.IROService
    {
        /// <summary>
        /// This container is disposed only if something assigns it. Nothing in this class does
        /// that, so Dispose depends on the null check below.
        /// </summary>
        private Container components;

        /// <summary>
        /// 桌面定义使用的类
        /// </summary>
        private DeskTop deskTopServer;

        /// <summary>
        /// 我的桌面
        /// </summary>
        private EmLayOutDal LayOutServer;

        /// <summary>
        /// Initializes a new instance of the MyDeskTopService class.
        /// </summary>
        public MyDeskTopService()
        {
            this.InitializeComponent();

            // Each service instance builds its own helpers. How many instances exist and how long
            // they live follows from the StandardClassFactory attribute on the class.
            this.deskTopServer = new DeskTop();

            this.LayOutServer = new EmLayOutDal();
        }

        private void InitializeComponent()
        {
        }

        protected override void Dispose(bool aDisposing)
        {
            // Owned members are released only on an explicit Dispose call. When aDisposing is
            // false, other managed objects must not be touched, so only the base cleanup runs.
            if (aDisposing && this.components != null)
            {
                this.components.Dispose();
            }

            // The base class releases its own state. This call must run on both paths, including
            // when components is null.
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// 获取流程快捷访问数据
        /// </summary>
        /// <param name="dataXml">返回数据</param>
        /// <param name="errMsg">返回错误</param>
        /// <returns>判断获取是否成功</returns>
        public virtual bool GetFlowNavData(out string dataXml, out string errMsg)
        {
            // Every call in this class passes its arguments and its out values (dataXml, errMsg,
            // pageCount) through unchanged. This layer adds no checks, so any validation or error
            // text comes from DeskTop or EmLayOutDal.
            return this.deskTopServer.GetFlowNavData(out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取待处理的事务标题的函数
        /// </summary>
        /// <param name="dataXml">返回数据</param>
        /// <param name="errMsg">返回错误</param>
        /// <returns>判断获取是否成功</returns>
        public virtual bool GetRemindCaption(out string dataXml, out string errMsg)
        {
            return this.deskTopServer.GetRemindCaption(out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取个性化配置的信息
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="dataXml">返回数据</param>
        /// <param name="errMsg">返回错误</param>
        /// <returns>判断获取是否成功</returns>
        public virtual bool GetEMPersonalityConfig(string userID, out string dataXml, out string errMsg)
        {
            return this.deskTopServer.GetEMPersonalityConfig(userID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取桌面定义数据
        /// </summary>
        /// <param name="projectName">项目名称</param>
        /// <param name="dataXml">返回数据XML</param>
        /// <param name="errMsg">返回错误</param>
        /// <returns>判断获取是否成功</returns>
        public virtual bool GetSynthesisRemind(string projectName, out string dataXml, out string errMsg)
        {
            return this.deskTopServer.GetSynthesisRemind(projectName, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取桌面定义数据
        /// </summary>
        /// <param name="applySoftName">应用软件名称</param>
        /// <param name="dataXml">返回数据XML</param>
        /// <param name="errMsg">返回错误</param>
        /// <returns>判断获取是否成功</returns>
        public virtual bool GetSynthesisRemindBySoftName(string applySoftName, out string dataXml, out string errMsg)
        {
            return this.deskTopServer.GetSynthesisRemindBySoftName(applySoftName, out dataXml, out errMsg);
        }

        /// <summary>
        /// 系统公告
        /// </summary>
        /// <param name="dataXml">返回数据XML</param>
        /// <param name="errMsg">返回错误</param>
        /// <returns>判断获取是否成功</returns>
        public virtual bool GetEMSysRemind(out string dataXml, out string errMsg)
        {
            return this.deskTopServer.GetEMSysRemind(out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取流程快捷访问的TabSheet
        /// </summary>
        /// <param name="dataXml">返回数据</param>
        /// <param name="errMsg">返回错误</param>
        /// <returns>判断获取是否成功</returns>
        public virtual bool GetFlowNavTabSheet(out string dataXml, out string errMsg)
        {
            return this.deskTopServer.GetFlowNavTabSheet(out dataXml, out errMsg);
        }

        /// <summary>
        /// 根据tabID获取tab页中包含的控件
        /// </summary>
        /// <param name="tabID">TAB控件多ID</param>
        /// <param name="dataXml">返回数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>判断获取是否成功</returns>
        public virtual bool GetFlowControlPos(string tabID, out string dataXml, out string errMsg)
        {
            return this.deskTopServer.GetFlowControlPos(tabID, out dataXml, out errMsg);
        }

        #region 取桌面信息---分页

        /// <summary>
        /// 根据页码获得信息 
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="iReader">列隔数</param>
        /// <param name="currentPage">当前页</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="dataXml">返回一个数据库XML类型</param>
        /// <param name="errMsg">返回执行错误消息</param>
        /// <returns>True is success,else false.</returns>
        public virtual bool GetRemindInfoByPageIndex(string userId, int iReader, int currentPage, out int pageCount, out string dataXml, out string errMsg)
        {
            // userId, iReader and currentPage reach the helper with no range or null checks here.
            // pageCount is only what the helper reports, so callers cannot assume currentPage is
            // within it.
            return this.deskTopServer.GetRemindInfoByPageIndex(userId, iReader, currentPage, out pageCount, out dataXml, out errMsg);
        }

        #endregion

        /// <summary>
        /// 取个性化桌面可用的控件
        /// </summary>
        /// <param name="dataXml">返回XML</param>
        /// <param name="errMsg">ERRMSG</param>
        /// <returns>true表示正确，false表示不正确</returns>
        public virtual bool GetLayOutContainers(out string dataXml, out string errMsg)
        {
            // Layout and widget calls go to LayOutServer, while the reminder and flow calls above
            // go to deskTopServer. A new method must be wired to the helper that holds its data.
            return this.LayOutServer.GetLayOutContainers(out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取个性化配置的widget
        /// </summary>
        /// <param name="UserID">用户UserID</param>
        /// <param name="dataXml">返回的XML</param>
        /// <param name="errMsg">ERRMSG</param>
        /// <returns>true表示正确，false表示不正确</returns>
        public virtual bool GetUserWidgets(string UserID, out string dataXml, out string errMsg)
        {
            return this.LayOutServer.GetUserWidgets(UserID, out dataXml, out errMsg);
        }

        /// <summary>
        /// 保存个性化布置
        /// </summary>
        /// <param name="UserId">用户ID</param>
        /// <param name="strXMLConfig">输入的XML参数</param>
        /// <param name="dataXml">输出的xml</param>
        /// <param name="errMsg">ERRMSG</param>
        /// <returns>true表示正确，false表示不正确</returns>
        public virtual bool SaveLayOutConfig(string UserId, string strXMLConfig, out string dataXml, out string errMsg)
        {
            // strXMLConfig is forwarded as received. This layer does not parse or validate it.
            return this.LayOutServer.SaveLayOutConfig(UserId, strXMLConfig, out dataXml, out errMsg);
        }

        /// <summary>
        /// 删除个性化桌面
        /// </summary>
        /// <param name="UserId">用户ID</param>
        /// <param name="errMsg">ERRMSG</param>
        /// <returns>true表示正确，false表示不正确</returns>
        public virtual bool DeleteUserConfig(string UserId, out string errMsg)
        {
            // The exposed name DeleteUserConfig is part of IMyDeskTopService and differs from the
            // helper's DeleteLayOut. Clients call the interface name, so keep it when renaming the
            // helper.
            return this.LayOutServer.DeleteLayOut(UserId, out errMsg);
        }

        /// <summary>
        /// 按照WidgetID取桌面定义
        /// </summary>
        /// <param name="WidgetId">桌面定义标识</param>
        /// <param name="dataXml">返回的XML</param>
        /// <param name="errMsg">ERRMSG</param>
        /// <returns>true表示正确，false表示不正确</returns>
        public virtual bool GetWidget(string WidgetId, out string dataXml, out string errMsg)
        {
            return this.LayOutServer.GetWidget(WidgetId, out dataXml, out errMsg);
        }

        /// <summary>
        /// 按照WidgetID取得用户自己的桌面定义
        /// </summary>
        /// <param name="userID">用户ID</param>
        /// <param name="widgetID">桌面定义标识</param>
        /// <param name="dataXml">返回的XML</param>
        /// <param name="errMsg">ERRMSG</param>
        /// <returns>true表示正确，false表示不正确</returns>
        public virtual bool GetUserWidget(string userID, string widgetID, out string dataXml, out string errMsg)
        {
            return this.LayOutServer.GetUserWidget(userID, widgetID, out dataXml, out errMsg);
        }
    }
}
