/*
 * Turns a contract category's license settings into a one-column table of required license type
 * ids. It queries the settings rows for the category, takes the comma-separated detail field of
 * the first row, and writes each piece as a row under 分类编号, the column that Check reads.
 */
using System;
using System.Data;
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.EMValidation
{
    public class ContractLicenseConfigureBLL
    {
        private IEMDataAccess m_DataAccess;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataAccess"></param>
        public ContractLicenseConfigureBLL(IEMDataAccess dataAccess)
        {
            m_DataAccess = dataAccess;
            if (m_DataAccess == null)
            {
                throw new ArgumentNullException("MinoLix.DataBaseClient.IEMDataAccess DataAccess 数据访问对象为空");
            }
        }

        /// <summary>
        /// 根据合同类别编号取合同分类下的资质文件类型
        /// </summary>
        /// <param name="contractTypeId"></param>
        /// <returns></returns>
        public DataTable GetLicenseTypeListByContractTypeId(string contractTypeId)
        {
            string sql = SqlUtil.GetSelSql("*", "资质审查设置表", "合同类别=@合同类别");

            EMParameterList parameters = new EMParameterList();
            parameters.Add("@合同类别", contractTypeId);

            DataSet ds = m_DataAccess.GetDBDataSet(sql, parameters);
            // No settings row and an empty detail field both give null, which
            // ConfigureContractLicenseTypeBLL takes as a cue to try the parent category.
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return null;
            }
            if (!string.IsNullOrEmpty(ds.Tables[0].Rows[0]["所需资质文件明细"].ToString()))
            {
                //取所需资质文件明细
                string licenseList = ds.Tables[0].Rows[0]["所需资质文件明细"].ToString();
                DataTable dataTableLiceseList = new DataTable("所需资质文件明细");
                dataTableLiceseList.Columns.Add("分类编号");
                DataRow dr;
                // Pieces are not trimmed and empty ones are kept, so 'A, B' gives 'A' and ' B',
                // and each must match an uploaded type exactly.
                string[] str = licenseList.Split(',');
                foreach (string value in str)
                {
                    dr = dataTableLiceseList.NewRow();
                    dr[0] = value;
                    dataTableLiceseList.Rows.Add(dr);
                }
                return dataTableLiceseList;
            }
            return null;
        }

    }
}
