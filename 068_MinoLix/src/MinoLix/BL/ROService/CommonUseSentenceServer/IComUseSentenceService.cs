/*
 * Declares a RemObjects SDK service for common sentences. It lists a user's sentences for a GNID
 * and sponsor, reads a base data dictionary entry, and loads, updates, deletes and inserts single
 * sentences by guid.
 */
using System.ServiceModel;
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.CommonUseSentenceServer
{
    /// <summary>
    /// 该服务是为针对常用语句功能而增加的，主要是当前是API多加入了当前GNID，故而加相应服务，
    /// 用于版本或用户在使用时，重新获取数据或更新数据；主要用于因为加入GNID字段后造成存储过程参数变化
    /// </summary>
    public interface IComUseSentenceService : RemObjects.SDK.IROService
    {
        bool GetCurrentUserSentence(int gNId, string userId, string sponsor, out string dataXml, out string errMsg);

        bool GetBaseDataDict(string id, out string dataXml, out string errMsg);


        /// <summary>
        /// Load方法用于该常用语句时，不修改历史记录数据，修改该记录时
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        bool Load(string guid, out string dataXml, out string errMsg);

        bool Update(string guid, bool isPublic, string sponsor, string description, string remark, out string errMsg);

        bool Delete(string guid, out string errMsg);

        /// <summary>
        /// Insert takes gNId as a string, whereas GetCurrentUserSentence takes it as an int. Insert
        /// also places remark before description, the reverse of Update, so positional callers must
        /// keep the two apart.
        /// </summary>
        bool Insert(string gNId, string userId, bool isPublic, string sponsor, string remark, string description, out string errMsg);
    }
}
