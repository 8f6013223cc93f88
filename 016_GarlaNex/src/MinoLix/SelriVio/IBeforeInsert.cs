using System.Collections.Generic;
using System.Data;

namespace MinoLix.SelriVio
{
    /// <summary>
    /// A module's before-insert event: the server hands over the main and detail data sets about to be
    /// saved, then runs Execute.
    /// </summary>
    public interface IBeforeInsert
    {
        int funId { get; set; }

        DataSet MainDataSet { get; set; }

        List<DataSet> DetailDataSets { get; set; }

        void Execute();
    }
}
