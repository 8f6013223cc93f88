/*
 * Before-insert hook that carries the main DataSet, a list of detail DataSets and funId for use by
 * an override of DoAppentEvent. Execute only forwards to that method, which is empty here.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace GarlaNex.BeforeInsert
{
    public class BeforeInsertFunTo2002 : MinoLix.SelriVio.IBeforeInsert
    {
        private DataSet _MainDataSet = null;
        /// <summary>
        /// This is null by default rather than an empty list, so overrides must check it before
        /// iterating.
        /// </summary>
        private List<DataSet> _DetailDataSets = null;
        private int _funId = 0;

        public DataSet MainDataSet { get { return _MainDataSet; } set { _MainDataSet = value; }}
        public List<DataSet> DetailDataSets { get { return _DetailDataSets; } set { _DetailDataSets = value; } }
        public int funId { get { return _funId; } set { _funId = value; } }

        /// <summary>
        /// Does nothing unless a subclass overrides DoAppentEvent, because this class is concrete
        /// and its own hook is empty.
        /// </summary>
        public void Execute()
        {
            DoAppentEvent();
        }

        public virtual void DoAppentEvent()
        {
        }

    }
}
