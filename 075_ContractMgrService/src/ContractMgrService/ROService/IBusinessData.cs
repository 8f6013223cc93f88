/*
 * Pairs one main DataSet with a DataSetCollection of detail data sets, both settable.
 */
using System.Data;

namespace ContractMgrService.ROService
{
    public interface IBusinessData
    {
        DataSet MainDataSet
        {
            get;
            set;
        }
        DataSetCollection DetailDataSets
        {
            get;
            set;
        }
    }
}
