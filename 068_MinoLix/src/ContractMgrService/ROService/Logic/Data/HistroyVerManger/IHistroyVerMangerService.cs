/*
 * Declares a RemObjects SDK service for record history. Load lists entries by function, key value
 * and part type; the other two methods take an id with the funId and return either modified data
 * or main and detail data separately.
 */
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.Logic.Data.HistroyVerManger
{
    public interface IHistroyVerMangerService : RemObjects.SDK.IROService
    {
        bool Load(int funId, string keyValue, string partType, out string dataXml, out string errMsg);

        bool LoadModifyData(string id, int funId, out string modifyDataXml, out string errMsg);

        bool LoadAllData(string id, int funId, out string mainDataXml, out string detailDataXml, out string errMsg);
    }

}
