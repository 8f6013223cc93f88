using System;
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer
{
    /// <summary>
    /// Load and Update exchange the whole button configuration as one XML string. LoadPagination
    /// takes the page wanted in currentPage and returns the total through allPageCount. No page
    /// size is passed, so the implementation fixes it.
    /// </summary>
    public interface IButtonTileConfigService : IROService
    {
        /// <summary>
        /// 加载按钮显示配置
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Load(out String dataXml, out string errMsg);

        /// <summary>
        /// 修改按钮显示配置
        /// </summary>
        /// <param name="updateXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool Update(String updateXml, out string errMsg);

        /// <summary>
        /// 分页加载
        /// </summary>
        /// <param name="currentPage"></param>
        /// <param name="allPageCount"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        bool LoadPagination(Int32 currentPage,out Int32 allPageCount, out String dataXml, out string errMsg);
    }
}
