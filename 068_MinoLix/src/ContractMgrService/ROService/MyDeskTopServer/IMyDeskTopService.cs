using RemObjects.SDK.Server;


namespace ContractMgrService.ROService.MyDeskTopServer
{
    /// <summary>
    /// Personal desktop layout, widgets and reminders.
    /// </summary>
    public interface IMyDeskTopService : RemObjects.SDK.IROService
    {
        bool GetFlowNavData(out string dataXml, out string errMsg);

        bool GetRemindCaption(out string dataXml, out string errMsg);

        bool GetEMPersonalityConfig(string userID, out string dataXml, out string errMsg);
        
        /// <summary>
        /// 获取综合提醒提醒
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSynthesisRemind(string projectName, out string dataXml, out string errMsg);

        /// <summary>
        /// 通过softName是否为空判断运行EC or OA动态Sql
        /// </summary>
        /// <param name="applySoftName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetSynthesisRemindBySoftName(string applySoftName, out string dataXml, out string errMsg);

        bool GetEMSysRemind(out string dataXml, out string errMsg);

        bool GetFlowNavTabSheet(out string dataXml, out string errMsg);

        /// <summary>
        /// 流程导航，根据标签的ID获取标签的控件
        /// </summary>
        /// <param name="tabID">标签ID</param>
        /// <param name="dataXml">返回的数据集</param>
        /// <param name="errMsg">返回的错误信息</param>
        /// <returns></returns>
        bool GetFlowControlPos(string tabID, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据页码索引获取信息
        /// </summary>
        /// <param name="iReader"></param>
        /// <param name="pageCount"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetRemindInfoByPageIndex(string userId,int iReader, int currentPage,  out int pageCount, out string dataXml, out string errMsg);

        /// <summary>
        /// 获取个人桌面布局可用的容器
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetLayOutContainers(out string dataXml, out string errMsg);

        /// <summary>
        /// 根据userId获取对应配置的所有小控件
        /// </summary>
        /// <param name="UserID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetUserWidgets(string UserID, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据用户ID获取配置的某一个小控件
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="widgetID"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool GetUserWidget(string userID, string widgetID, out string dataXml, out string errMsg); 
        
        /// <summary>
        /// 保存布局的设置
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="strXMLConfig"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveLayOutConfig(string UserId, string strXMLConfig, out string dataXml, out string errMsg);

        /// <summary>
        /// 删除已经保存的布局配置信息
        /// </summary>
        /// <param name="UserId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool DeleteUserConfig(string UserId, out string errMsg);

        bool GetWidget(string WidgetId, out string dataXml, out string errMsg);
    }
}
