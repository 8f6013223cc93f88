/*
 * Pass-through layer for related-table calculated fields. Each method forwards its arguments
 * unchanged to EMCalculateFieldDal and adds no handling of its own.
 */
using System.Data;
using MinoLix.DAL.CalculateField;

namespace MinoLix.BL.CalculateField
{
    /// <summary>
    /// 关联表计算字段业务类：the calculation configuration and the sums and updates it names, through EMCalculateFieldDal.
    /// </summary>
    public class EMCalculateFieldBll
    {
        private EMCalculateFieldDal dal = new EMCalculateFieldDal();

        public DataSet GetCalculateConfigData(int funId)
        {
            return dal.GetCalculateConfigData(funId);
        }

        /// <summary>
        /// This is the same configuration lookup as above, keyed by a GUID string instead of the
        /// function id.
        /// </summary>
        public DataSet GetCalculateConfigData(string GUID)
        {
            return dal.GetCalculateConfigData(GUID);
        }

        public object GetCalculateResult(string sql, string[] paraName, object[] paraValue)
        {
            return dal.GetCalculateResult(sql, paraName, paraValue);
        }

        /// <summary>
        /// Returns the DAL's count as it is; this layer adds no check on it.
        /// </summary>
        public int UpdateDestVal(string sql, string[] paraName, object[] paraValue)
        {
            return dal.UpdateDestVal(sql, paraName, paraValue);
        }
    }
}
