/*
 * Declares the navigation contract used for RemObjects SDK remote calls, with every method marked
 * ROMethod. Each method reports success as its bool result and puts any error text in errMsg, and
 * read methods return their data as an XML string in dataXml.
 */
#region
namespace MinoLix.BL.ROService.NavigationServer
{

    using RemObjects.SDK;
#endregion



    /// <summary>
    /// The interface definition for the Service Service service.
    /// </summary>
    public interface INavigationService:IROService
    {
        #region Methods
        [RemObjects.SDK.ROMethod()]
        bool GetFlowNavTabSheet(out string dataXml, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool GetControlInfo(int tabSheetId, out string dataXml, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool GetOtherIcon(int tabSheetId, out string dataXml, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool GetAllFlowControlPos(out string dataXml, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool GetFlowControlById(int id, out string dataXml, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool GetEMFlowView(out string dataXml, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool AddFlowFun(int funId, string picName, int tabId, out string errMsg);
        /// <summary>
        /// Takes the same values as AddFlowFun plus keyVal.
        /// </summary>
        [RemObjects.SDK.ROMethod()]
        bool UpdateFlowFunList(int funId, string picName, int tabId,int keyVal, out string errMsg);
        /// <summary>
        /// tabId is a string here and in DeleteFlowTab, while the other methods take tab ids as
        /// int.
        /// </summary>
        [RemObjects.SDK.ROMethod()]
        bool UpdateFlowTab(string caption, string tabId, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool SaveFlowTab(string caption, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool DeleteFlowTab(string tabSheetId, out string errMsg);
        /// <summary>
        /// Methods that change data return only errMsg and no dataXml.
        /// </summary>
        [RemObjects.SDK.ROMethod()]
        bool SaveFlowControlPos(string dataXml, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool DeleteFlowControlPos(int id, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool GetFlowControlByTabId(int tabId, out string dataXml, out string errMsg);
        [RemObjects.SDK.ROMethod()]
        bool ResumeNavConfig(string dataXml, out string errMsg);
        #endregion
    }
}
