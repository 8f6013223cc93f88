/*
 * Returns DataSets looked up by a guid or by a foreign key through EMSOADAL, creating a new DAL
 * for each call. Both methods check the key first: a null or empty key returns a new DataSet with
 * no tables and never reaches the DAL, so callers get an empty set instead of null in that case.
 */
namespace PririRo.EM.SOA
{
    #region 系统 / 第三方命名空间
    using System.Data;
    #endregion

    /// <summary>
    /// 销售合同执行通知单业务逻辑层
    /// </summary>
    public class EMSOABLL
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public EMSOABLL()
        {
        }
        #endregion

        #region 方法定义
        /// <summary>
        /// 得到签约原因表数据
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet GetSOAData(string sguid)
        {
            DataSet result = new DataSet();

            if (string.IsNullOrEmpty(sguid))
            {
                return result;
            }

            EMSOADAL Dal = new EMSOADAL();
            result = Dal.GetSOAData(sguid);

            return result;
        }

        /// <summary>
        /// 得到签约原因表数据
        /// </summary>
        /// <returns></returns>
        public DataSet GetSOADataByFK(string FK)
        {
            DataSet result = new DataSet();

            if (string.IsNullOrEmpty(FK))
            {
                return result;
            }

            EMSOADAL Dal = new EMSOADAL();
            result = Dal.GetSOADataByFK(FK);
            return result;
        }
        #endregion
    }
}
