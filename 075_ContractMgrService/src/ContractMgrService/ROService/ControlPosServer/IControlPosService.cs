using System;

using MinoLix.DataBaseClient;
using RemObjects.SDK;

namespace ContractMgrService.ROService.ControlPosServer
{
    /// <summary>
    /// Removing a saved layout and saving a new one are separate calls, both keyed by funId.
    /// </summary>
    public interface IControlPosService : IROService
    {
        /// <summary>
        /// 删除原来保存的控件位置XML
        /// </summary>
        /// <returns></returns>
        bool DeleteControlPos(Int32 funId, out string errMsg);
        /// <summary>
        /// 保存控件位置XML
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="controlPosXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool SaveControlPos(Int32 funId, string controlPosXml, out string errMsg);
        /// <summary>
        /// 创建设计界面的控件
        /// </summary>
        /// <param name="emgnid"></param>
        /// <param name="language"></param>
        /// <param name="ieVersion"></param>
        /// <param name="createType"></param>
        /// <param name="dataVindicateXml"></param>
        /// <param name="controlState"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        bool CreateDesignController(Int32 emgnid, String language, string ieVersion, string createType, String dataVindicateXml,
            Boolean controlState, out String serializedFormControls, out string errMsg);
    }

}
