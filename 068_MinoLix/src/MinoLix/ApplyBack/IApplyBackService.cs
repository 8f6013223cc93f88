/*
 * Declares a RemObjects SDK service for apply-back records. It inserts records and their content
 * as XML, deletes by several related ids, reads selection types and record info, and returns an
 * image field as Binary.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK.Types;

namespace MinoLix.ApplyBack
{
    public interface IApplyBackService : RemObjects.SDK.IROService
    {
        bool InsertApplyBack(string xml, out string errMsg);

        bool InsertApplyBackMindContent(string xml, out string errMsg);

        bool GetSelType(string field, string table, out string dataXml, out string errMsg);

        /// <summary>
        /// A delete needs the record's own id plus sourceID, Gnid, ReminderID and ApproveID.
        /// </summary>
        bool DeleteApplyBack(string applyBackID, string sourceID, int Gnid, string ReminderID, string ApproveID, out string errMsg);

        /// <summary>
        /// Besides the XML data, GetApplyBackInfo returns two ints, FKNum and FKRowIndex.
        /// </summary>
        bool GetApplyBackInfo(string ManID, int gnid, string sourceID, out string dataXml, out int FKNum, out int FKRowIndex, out string errMsg);

        /// <summary>
        /// 获取任意字段图像类型数据
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="imageField">图像</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        bool GetImageField(string guid, out Binary imageField, out string errMsg);
    }
}
