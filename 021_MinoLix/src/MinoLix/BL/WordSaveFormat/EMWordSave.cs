using System.IO;
using Aspose.Words;

namespace MinoLix.BL.WordSaveFormat
{
    /// <summary>
    /// One conversion task of the queue: the Word document in a record's field saved as its text.
    /// </summary>
    public class EMWordSave
    {
        /// <summary>
        /// The format the saves queue their fields in (BusinessDataManager.SaveData hands 2 to AddQueue); the
        /// queue rows do not keep it.
        /// </summary>
        private const int QueuedFormatType = 2;

        /// <summary>
        /// 队列编号
        /// </summary>
        public string QueueId { get; set; }

        /// <summary>
        /// 功能编号
        /// </summary>
        public int Gnid { get; set; }

        /// <summary>
        /// 存放Word文档的字段
        /// </summary>
        public string SourceFieldName { get; set; }

        /// <summary>
        /// 记录的主键值
        /// </summary>
        public string SourceId { get; set; }

        /// <summary>
        /// Reads the document from the record's field and saves its text in its place of EMWordSaveFormat,
        /// which also removes the queue entry; an empty field saves an empty text.
        /// </summary>
        public void Save(WordSaveFormatBLL bll)
        {
            byte[] buffer = bll.GetBuffer(Gnid, SourceId, SourceFieldName);
            string content = string.Empty;
            if (buffer != null)
            {
                using (MemoryStream stream = new MemoryStream(buffer))
                {
                    content = new Document(stream).GetText();
                }
            }
            bll.SaveForat(Gnid, QueueId, SourceId, QueuedFormatType, content, SourceFieldName);
        }
    }
}
