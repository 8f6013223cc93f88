/*
 * Remoting contract that stores and fetches dataset XML by key, returning success and putting any
 * failure text in errorMsg.
 */
using RemObjects.SDK;

namespace ContractMgrService.ROService.TempDataStore
{
    /// <summary>
    /// 临时数据存储服务：按键保存和读取数据集 XML
    /// </summary>
    public interface ITempDataStoreService : IROService
    {
        bool LoadDataSet(string key, out string dataXml, out string errorMsg);

        bool SaveDataSet(string key, string dataXml, out string errorMsg);
    }
}
