using RemObjects.SDK;

namespace ContractMgrService.ROService.ImportDataServer {
  /// <summary />
  public interface IImportHistoryDataService : IROService {
    /// <remarks>
    /// [ServiceOperation]
    /// </remarks>
    /// <summary>获取导入的栏位信息</summary>
    /// <param name="funId">目的模块ID</param>
    /// <param name="language">语言</param>
    /// <param name="userID">用户名</param>
    bool GetDataItem(int funId, string language, string userID, out string dataXml, out string errMsg);

    /// <remarks>
    /// [ServiceOperation]
    /// </remarks>
    /// <summary>获取导入的数据</summary>
    bool GetImportData(int sourceMasterTableGNID, string sourceTableKeyFieldValue, int destTableGNID, GetDataType getDataType, bool isValidateData, out string masterTableMapFieldData, out string detailTableMapFieldData, out string errMsg);

    /// <remarks>
    /// [ServiceOperation]
    /// </remarks>
    /// <summary>获取历史被引用单据信息</summary>
    bool GetCiteBillInfo(int mainFunId, int citeFunId, out string dataXml, out string errMsg);
  }
}
