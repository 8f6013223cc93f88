/*
 * Fetches every license record uploaded for one supplier with a parameterized query, returning the
 * first result table, or null when the supplier has none.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.EMValidation
{
    public class SupplierUploadLicenseBLL
    {
        private IEMDataAccess m_DataAccess;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataAccess"></param>
        public SupplierUploadLicenseBLL(IEMDataAccess dataAccess)
        {
            m_DataAccess = dataAccess;
            if (m_DataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess DataAccess 数据访问对象为空");
            }
        }

        /// <summary>
        /// 根据选中的供应商，取已经上传的资质文件列表
        /// </summary>
        /// <param name="supplierId"></param>
        /// <returns></returns>
        public DataTable GetUploadLicenseList(string supplierId)
        {
            string sql = SqlUtil.GetSelSql("*", "资质文件信息表", "供应商编号=@供应商编号");
            EMParameterList parameters = new EMParameterList();
            parameters.Add("@供应商编号", supplierId);
            DataSet ds = m_DataAccess.GetDBDataSet(sql, parameters);
            // Null here makes Check fail whenever the category requires any license, since there
            // is nothing to match against.
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return null;
            }
            // IsExists later filters these rows by their 资质文件类别 column.
            return ds.Tables[0];
        }
    }
}
