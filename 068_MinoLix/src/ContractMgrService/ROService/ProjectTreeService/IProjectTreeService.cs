/*
 * Declares a RemObjects SDK service that loads tree data from a named table and field, returning
 * both the searched subset and the full data set.
 */
using RemObjects.SDK.Server;
using System.Runtime.CompilerServices;
using System.Data.Common;

namespace ContractMgrService.ROService.ProjectTreeService
{
    public interface IProjectTreeService : RemObjects.SDK.IROService
    {
        bool GetTreeDSByTableAndGUID(string searchGUID, string SearchField, string SearchTableName, out string SearchDataXml, out string AllDataXml, out string errMsg);
        bool GetAllTableData(string searchFields, string searchTableName, out string dataXml, out string errMsg);
        /// <summary>
        /// Both checks take no arguments and return only a bool, with no error text.
        /// </summary>
        bool IsExistParentContractId();
        bool IsExistParentProjId();
    }
}
