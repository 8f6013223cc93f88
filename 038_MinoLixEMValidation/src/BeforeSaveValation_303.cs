/*
 * Runs a before-save check on payment records. ExecuteValidate reads the supplier and contract
 * category from the first master row. Valid then loads the category's required license types and
 * the supplier's uploaded licenses, and Check with IsExists confirms that every required type
 * appears among the uploads. The dataAccess property must be set before ExecuteValidate, because
 * Valid passes it to the BLL constructors, which throw on null. Receipts skip the check entirely.
 */
using MinoLix.DataBaseClient;
using MinoLix.Util.DS;
using System;
using System.Data;

namespace MinoLix.EMValidation
{
    /// <summary>
    /// 用于验证支出审计时供应商是否上传了合同类型相关的资质文件
    /// </summary>
    public class BeforeSaveValation_303 : IBeforeSaveValidateLib
    {
        IEMDataAccess m_DataAccess;
        public IEMDataAccess dataAccess
        {
            get { return m_DataAccess; }
            set { m_DataAccess = value; }
        }

        public BeforeSaveValation_303()
        {
        }
        
        private bool Valid(string supplierId, string contractTypeId)
        {
            //获取资质审查设置信息，找出其中的合同类别为contractTypeId的记录，取到该记录的“所需资质文件类型”
            ConfigureContractLicenseTypeBLL BLL = new ConfigureContractLicenseTypeBLL(m_DataAccess);
            // This may return null when the contract category table is empty; Check then treats
            // the category as having no requirements and passes.
            DataTable configureTable = BLL.GetConfigureLicenseTypeList(contractTypeId);
            //根据传入的supplierId获取该供应商已经上传的资质文件列表
            SupplierUploadLicenseBLL uploadLicenseBLL = new SupplierUploadLicenseBLL(m_DataAccess);
            DataTable upLoadTable = uploadLicenseBLL.GetUploadLicenseList(supplierId);
            //对比资质类别，看上传的是否包括了设置的
            return Check(upLoadTable, configureTable);
        }

        /// <summary>
        /// 检查是否有必填的资质文件没有上传
        /// </summary>
        /// <param name="upLoadTable"></param>
        /// <param name="configureTable"></param>
        /// <returns>false 表示有必填文件没有上传，true表示上传了所有必填资质文件</returns>
        private bool Check(DataTable upLoadTable, DataTable configureTable)
        {
            // With no configured requirement the check passes even if nothing is uploaded, but any
            // requirement meets a null or empty upload list with an immediate failure.
            if (configureTable == null || configureTable.Rows.Count <= 0) { return true; }
            if (upLoadTable == null || upLoadTable.Rows.Count <= 0) { return false; }

            bool isOk = true;
            // The loop stops at the first missing type; for example, with A and B required and
            // only A uploaded, it fails on B.
            foreach (DataRow dr in configureTable.Rows)
            {
                //资质必须的资质文件分类编号
                //合同需要的是资质文件类型
                if (!IsExists(upLoadTable, dr[Const.LICENSE_TYPE_ID].ToString()))
                {
                    isOk = false;
                    break;
                }
            }
            return isOk;
        }

        /// <summary>
        /// 判断上传的资质文件中是否有指定的资质文件类型存在
        /// </summary>
        /// <param name="table"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsExists(DataTable table, string value)
        {
            // Setting RowFilter on DefaultView changes the table's shared default view; single
            // quotes are doubled so the value stays one string literal in the filter expression.
            DataView dataview = table.DefaultView;
            dataview.RowFilter = "资质文件类别='" + (value ?? string.Empty).Replace("'", "''") + "'";
            return dataview.Count > 0;
        }

        public int funId { get; set; }

        public object PrimaryKeyFieldValue { get; set; }

        public DataSet MasterData { get; set; }

        public object DetailData { get; set; }

        //保存前验证供应商是否已经上传了合同类别中设置的资质文件
        public bool ExecuteValidate(out string errMsg)
        {
            errMsg = "";
            if (DataSetUtil.IsEmptyRows(MasterData))
            {
                errMsg = "验证数据为空";
                return false;
            }

            // Only the first row of the first table is read, and these columns must exist or the
            // indexer throws.
            string supplierId = MasterData.Tables[0].Rows[0]["供应商编号"].ToString();
            string clientId = MasterData.Tables[0].Rows[0]["客户编号"].ToString();
            string contractTypeId = MasterData.Tables[0].Rows[0]["分类编号"].ToString();
            // Receipts return true before the supplier and category checks, so they pass even with
            // empty ids.
            if (MasterData.Tables[0].Rows[0]["收付方向"].ToString() == "收款")
            {
                return true;//收款，不验证
            }
            if (string.IsNullOrEmpty(supplierId))
            {
                errMsg = "供应商编号为空";
                return false;
            }
            if (string.IsNullOrEmpty(contractTypeId))
            {
                errMsg = "合同类别为空";
                return false;
            }
            bool pass = Valid(supplierId, contractTypeId);
            if (!pass)
            {
                errMsg = "当前供应商缺少本合同类别必须上传的资质文件";
            }
            return pass;
        }

    }


}
