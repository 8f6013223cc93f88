using RemObjects.SDK.Server;
using RemObjects.SDK;
using System.Data.SqlClient;

namespace ContractMgrService.ROService.ImportDataServer
{
    /// <summary>
    /// 选择历史数据时获取的数据类别；GetMainTableData 获取主表数据；
    /// GetSubTableData 获取子表数据；GetMainTableAndSubTableData 获取主子表数据
    /// </summary>
    [Remotable]
    public enum GetDataType
    {
        /// <summary>
        /// The values are Remotable and so travel to clients, which means reordering or inserting
        /// members can break clients that rely on the numbering.
        /// </summary>
        GetMainTableData,
        GetSubTableData,
        GetMainTableAndSubTableData
    }

    /// <summary>
    /// Imports data from history records into the current import screen.
    /// </summary>
    public interface IImportHistoryDataService : RemObjects.SDK.IROService
    {
        /// <summary>
        /// The data items returned depend on language and userID.
        /// </summary>
        bool GetDataItem(int funId, string language, string userID, out string dataXml, out string errMsg);

        /// <summary>
        /// 根据选择的历史数据，获取需要Add、Update、Delete的数据
        /// </summary>
        /// <param name="sourceMasterTableGNID">历史数据所对应的主表Gnid</param>
        /// <param name="sourceTableKeyFieldValue">历史数据的Key值</param>
        /// <param name="destTableGNID">导入数据界面所对应的Gnid</param>
        /// <param name="getDataType">枚举值：主表数据、子表数据，主子表数据</param>
        /// <param name="isValidateData">是否验证数据的有效性：true为验证；false为不验证</param>
        /// <param name="masterTableMapFieldData">主表映射过来的数据</param>
        /// <param name="detailTableMapFieldData">子表映射过来的数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool GetImportData(int sourceMasterTableGNID, string sourceTableKeyFieldValue, int destTableGNID, GetDataType getDataType,
            bool isValidateData, out string masterTableMapFieldData, out string detailTableMapFieldData, out string errMsg);

        /// <summary>
        /// 选择来源单据。获取可以当作来源单据的第一个备查类产品清单
        /// </summary>
        /// <param name="mainFunId">主功能ID；本例为产品清单</param>
        /// <param name="citeFunId">备查功能ID；本例为仓储调拨单综合资源项目清单</param>
        /// <param name="dataXml">返回的数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool GetCiteBillInfo(int mainFunId, int citeFunId, out string dataXml, out string errMsg);
    }
}
