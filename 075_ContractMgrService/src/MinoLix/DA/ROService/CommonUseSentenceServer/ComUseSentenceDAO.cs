/*
 * Data access for stored common phrases and for one lookup in SysBaseDataDict. Each method builds
 * SQL text with SqlUtil, refills the inherited paraList with named parameters and runs the
 * statement through dataAccessIntf. Queries return a DataSet, and writes return the affected row
 * count from ExecuteNonQuery. Every method on an instance shares paraList, so each one clears it
 * before adding its own values.
 */
using System;
using System.Data;
using ContractMgrService.ROService.Common;
using MinoLix.Util.Str;

namespace MinoLix.DA.ROService.CommonUseSentenceServer
{
    /// <summary>
    /// 常用语数据访问
    /// </summary>
    public class ComUseSentenceDAO : DataAccessBase
    {
        /// <summary>
        /// 获得当前用户的常用语
        /// </summary>
        /// <param name="gNId">功能号Id</param>
        /// <param name="userId">用户Id</param>
        /// <param name="sponsor">登记人</param>
        /// <returns>当前用户的常用语数据集</returns>
        public DataSet GetCurrentUserSentence(int gNId, string userId, string sponsor)
        {
            // A phrase is returned when both its function Id and its sponsor match, and it either
            // belongs to userId or is public. For example, gNId 5, sponsor "A" and userId "u1"
            // return u1's phrases for that pair plus every public phrase for that pair.
            string sql = SqlUtil.GetSelSql("EMGuid,EMRemark,EMBZ", "常用语表", "(EMGNID=@gNId  and EMSponsor=@sponsor) and (EMUserId=@userId or EMIsPublic=@isPublic)");
            paraList.Clear();
            paraList.Add("@gNId", gNId);
            paraList.Add("@userId", userId);
            paraList.Add("@sponsor", sponsor);
            // Public rows are matched by EMIsPublic equal to 1, the same value Update writes for
            // true.
            paraList.Add("@isPublic", 1);
            return dataAccessIntf.GetDBDataSet(sql, paraList);
        }
        /// <summary>
        /// 获得当前常用语
        /// </summary>
        /// <param name="guid">唯一标识</param>
        /// <returns></returns>
        public DataSet Load(string guid)
        {
            string sql = SqlUtil.GetSelSql("*", "常用语表", "EMGuid=@guid");
            // The list is cleared first, so only @guid is sent.
            paraList.Clear();
            paraList.Add("@guid", guid);
            return dataAccessIntf.GetDBDataSet(sql, paraList);

        }
        /// <summary>
        /// 更新常用语
        /// </summary>
        /// <param name="guid">唯一标识</param>
        /// <param name="isPublic">是否公共</param>
        /// <param name="sponsor">拥有者</param>
        /// <param name="description">备注内容</param>
        /// <param name="remark">常用语内容</param>
        /// <returns></returns>
        public int Update(string guid, bool isPublic, string sponsor, string description, string remark)
        {
            string sql = SqlUtil.GetUpdatesql("常用语表",
                "EMSponsor=@sponsor,EMIsPublic=@isPublic,EMRemark=@remark,EMBZ=@description ", "EMGuid=@guid");
            paraList.Clear();
            paraList.Add("@guid", guid);
            paraList.Add("@sponsor", sponsor);
            // The flag is stored as 1 or 0, so a row made public here compares equal to the value
            // 1 that GetCurrentUserSentence searches for.
            paraList.Add("@isPublic", isPublic ? 1 : 0);
            paraList.Add("@description", description);
            paraList.Add("@remark", remark);

            // Returns the number of rows changed, so 0 means no phrase had that EMGuid.
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
        }
        /// <summary>
        /// 删除常用语
        /// </summary>
        /// <param name="guid">唯一标识符</param>
        /// <returns></returns>
        public int Delete(string guid)
        {
            // Rows are removed only by exact EMGuid match. The return value is the count deleted,
            // and 0 means no row had that guid.
            string sql = SqlUtil.GetDelsql("常用语表", "EMGuid=@guid");
            paraList.Clear();
            paraList.Add("@guid", guid);
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
        }
        /// <summary>
        /// 增加常用语 
        /// </summary>
        /// <param name="gnid">功能ID</param>
        /// <param name="userId">登记人ID</param>
        /// <param name="isPublic">是否公用</param>
        /// <param name="sponsor">拥有者</param>
        /// <param name="remark">常用语内容</param>
        /// <param name="description">备注</param>
        /// <returns></returns>
        public int Insert(string gnid, string userId, bool isPublic, string sponsor, string remark, string description)
        {
            string sql = SqlUtil.GetInsertsql("常用语表",
                "EMGuid,EMGNID,EMUserID,EMIsPublic,EMSponsor,EMRemark,EMBZ",
                "@guid,@gnid,@userId,@isPublic,@sponsor,@remark,@description");
            paraList.Clear();
            // A new GUID is generated for each insert, so the caller cannot choose the key and
            // repeated calls add separate rows.
            paraList.Add("@guid", Guid.NewGuid().ToString());
            paraList.Add("@gnid", gnid);
            paraList.Add("@userId", userId);
            // Here the bool is passed as it is, while Update converts it to 1 or 0 before sending.
            paraList.Add("@isPublic", isPublic);
            paraList.Add("@sponsor", sponsor);
            paraList.Add("@remark", remark);
            paraList.Add("@description", description);
            return dataAccessIntf.ExecuteNonQuery(CommandType.Text, sql, paraList);
        }
        /// <summary>
        /// 查找窗体数据源
        /// </summary>
        /// <param name="id">数据字典ID</param>
        /// <returns></returns>
        public DataSet GetBaseDataDict(string id)
        {
            // Selects the dictionary table name and key field stored under the given ID.
            string sql = SqlUtil.GetSelSql("数据字典表名,关键字段", "SysBaseDataDict", "ID=@id");
            paraList.Clear();
            paraList.Add("@id", id);
            return dataAccessIntf.GetDBDataSet(sql, paraList);
        }
    }
}
