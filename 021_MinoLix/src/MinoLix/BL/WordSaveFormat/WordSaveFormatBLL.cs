using System.Data;
using System.Data.Common;
using MinoLix.DAL.WordSaveFormat;

namespace MinoLix.BL.WordSaveFormat
{
    /// <summary>
    /// Business layer of the Word save-format queue: a saved record whose module has Word fields configured
    /// is queued, and the queue is scanned for conversion.
    /// </summary>
    public class WordSaveFormatBLL
    {
        private readonly WordSaveFormatDal dal = new WordSaveFormatDal();

        /// <summary>
        /// Queues every Word field configured for the module, inside the caller's transaction.
        /// </summary>
        public void AddQueue(int GNID, string SourceId, int formatType, DbTransaction trans, DbConnection conn)
        {
            dal.AddQueue(GNID, SourceId, formatType, trans, conn);
        }

        public DataSet ScanQueue()
        {
            return dal.ScanQueue();
        }

        /// <summary>
        /// The Word document kept in the record's field of the function's table (null when empty).
        /// </summary>
        public byte[] GetBuffer(int GNID, string sourceId, string sourceField)
        {
            return dal.GetBuffer(GNID, sourceId, sourceField);
        }

        /// <summary>
        /// Saves the converted content of a record's field and removes its queue entry, in one transaction.
        /// </summary>
        public void SaveForat(int GNID, string queueID, string SourceId, int formatType, string Content, string sourceField)
        {
            dal.SaveForat(GNID, queueID, SourceId, formatType, Content, sourceField);
        }
    }
}
