/*
 * Finds the license types required for a contract category, falling back up the category tree.
 * GetConfigureLicenseTypeList loads the whole category table once. GetList then asks
 * ContractLicenseConfigureBLL for the current id's settings and, when none come back, moves to the
 * parent id found by GetParentId. The result is the first non-empty list met on the way up, or
 * null or an empty table when none is found.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.EMValidation
{
    public class ConfigureContractLicenseTypeBLL
    {
        private IEMDataAccess m_DataAccess;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataAccess"></param>
        public ConfigureContractLicenseTypeBLL(IEMDataAccess dataAccess)
        {
            m_DataAccess = dataAccess;
            if (m_DataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess DataAccess 数据访问对象为空");
            }
        }

        /// <summary>
        /// 取得已经配置的 合同分类下的资质文件类别
        /// </summary>
        /// <param name="contractTypeId">合同分类</param>
        /// <returns></returns>
        public DataTable GetConfigureLicenseTypeList(string contractTypeId)
        {
            //获取合同分类表
            DataTable contractTypeTable = GetContractTypeData();
            // With no category rows at all, null is returned and no requirement applies.
            if (contractTypeTable != null)
            {
                return GetList(contractTypeTable, contractTypeId);
            }
            return null;
        }

        /// <summary>
        /// 此函数的目的是如果当前合同分类没有设置资质则自动取当前合同分类的上级分类的配置
        /// </summary>
        /// <param name="table"></param>
        /// <param name="contractTypeId"></param>
        /// <returns></returns>
        private DataTable GetList(DataTable table, string contractTypeId)
        {
            DataTable licenseTypelist = new DataTable();
            bool success = false;
            // The loop ends through one of its breaks: a non-empty list, or a category whose
            // parent cannot be found or is empty.
            while (!success && !string.IsNullOrEmpty(contractTypeId) || !string.IsNullOrEmpty(contractTypeId.Trim()).Equals("-1"))
            {
                licenseTypelist = GetLicenseTypeListByContractType(contractTypeId);
                if (licenseTypelist != null && licenseTypelist.Rows.Count > 0)
                {
                    success = true; break;
                }
                success = false;
                // For example, if category C has no settings and its parent P holds 'A,B', the
                // next pass queries P and returns rows A and B.
                contractTypeId = GetParentId(table, contractTypeId);
                if (string.IsNullOrEmpty(contractTypeId))
                {
                    break;
                }
            }
            return licenseTypelist;
        }

        /// <summary>
        /// 取得上级合同分类编号
        /// </summary>
        /// <param name="table"></param>
        /// <param name="contractTypeId"></param>
        /// <returns></returns>
        private string GetParentId(DataTable table, string contractTypeId)
        {
            DataView dView = table.DefaultView;
            // The id is looked up in the preloaded category table and quoted the same way as a
            // filter literal; an unknown id yields an empty string, which ends the climb.
            dView.RowFilter = Const.CONTRACT_TYPE_ID + "='" + (contractTypeId ?? string.Empty).Replace("'", "''") + "'";
            if (dView.Count > 0)
            {
                return dView[0][Const.PARENT_CONTRACT_TYPE_ID].ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 根据合同分类编号取合同分类下的资质文件类型
        /// </summary>
        /// <param name="contractTypeId"></param>
        /// <returns></returns>
        private DataTable GetLicenseTypeListByContractType(string contractTypeId)
        {
            ContractLicenseConfigureBLL licenseBLL = new ContractLicenseConfigureBLL(m_DataAccess);
            return licenseBLL.GetLicenseTypeListByContractTypeId(contractTypeId);  
            
        }

        /// <summary>
        /// 获取全部的合同分类，供GetList调用
        /// </summary>
        /// <returns></returns>
        private DataTable GetContractTypeData()
        {
            // Every row is read so that GetParentId can walk the parents without further queries.
            string sql = SqlUtil.GetSelSql("*", "合同分类表");
            DataSet ds = m_DataAccess.GetDBDataSet(sql, null);
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return null;
            }
            return ds.Tables[0];
        }
    }
}
