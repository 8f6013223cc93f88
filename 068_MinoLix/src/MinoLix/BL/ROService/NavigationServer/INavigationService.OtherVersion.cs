using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.NavigationServer
{
    /// <summary>
    /// Flow navigation tabs, icons and control positions.
    /// </summary>
    public interface INavigationService : RemObjects.SDK.IROService
    {
        bool GetFlowNavTabSheet(out string dataXml, out string errMsg);

        bool GetControlInfo(int tabSheetId, out string dataXml, out string errMsg);

        bool GetOtherIcon(int tabSheetId, out string dataXml, out string errMsg);

        bool GetAllFlowControlPos(out string dataXml, out string errMsg);

        bool GetFlowControlById(int id, out string dataXml, out string errMsg);

        bool GetEMFlowView(out string dataXml, out string errMsg);

        /// <summary>
        /// Adds a function icon to tab tabId.
        /// </summary>
        bool AddFlowFun(int funId, string picName, int tabId, out string errMsg);

        /// <summary>
        /// keyVal identifies the existing row being updated.
        /// </summary>
        bool UpdateFlowFunList(int funId, string picName, int tabId, int keyVal, out string errMsg);

        bool UpdateFlowTab(string caption, string tabId, out string errMsg);

        bool SaveFlowTab(string caption, out string errMsg);

        bool DeleteFlowTab(string tabSheetId, out string errMsg);

        bool SaveFlowControlPos(string dataXml, out string errMsg);

        bool DeleteFlowControlPos(int id, out string errMsg);

        bool GetFlowControlByTabId(int tabId, out string dataXml, out string errMsg);

        /// <summary>
        /// 复原导航窗格默认配置
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool ResumeNavConfig(string dataXml, out string errMsg);

    }
}
