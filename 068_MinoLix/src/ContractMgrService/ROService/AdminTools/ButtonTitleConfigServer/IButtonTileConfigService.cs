/*
 * Remote contract for button-title settings: Load and Update exchange the whole set as XML, while
 * LoadPagination takes a page number and also returns the total page count.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.AdminTools.ButtonTitleConfigServer
{
    /// <summary>
    /// 按钮标题配置服务接口
    /// </summary>
    public interface IButtonTileConfigService : IROService
    {
        bool Load(out string dataXml, out string errMsg);
        bool Update(string updateXml, out string errMsg);
        bool LoadPagination(int currentPage, out int allPageCount, out string dataXml, out string errMsg);
    }
}
