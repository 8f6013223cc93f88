/*
 * Declares a RemObjects SDK service for a goods item's unit conversions. Rows are listed and added
 * by GoodsID, but updated and deleted by their own ID.
 */
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.GoodsUnitConversionServer
{
    public interface IGoodsUnitConversionService : RemObjects.SDK.IROService
    {
        bool GetGoodsUnitInfo(string GoodsID, out string outXml, out string ErrMsg);

        bool AddInfoToTable(string GoodsID, string Unit, string UnitChange, out string ErrMsg);

        bool UpdateTableByGoodsID(string ID, string Unit, string UnitChange, out string ErrMsg);

        bool DelGoodsUnitInfoByID(string ID, out string ErrMsg);
    }

}
