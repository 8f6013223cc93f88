/*
 * For one contract, updates the acceptance-bill records listed in its balance write-back
 * configuration. The contract row decides whether the customer or the supplier is the
 * counterparty. Each configuration row that has a bill number then updates either the funds
 * register or the supply-chain bill information.
 */
using System;
using System.Data;
using MinoLix.Util.DS;

namespace MinoLix.DAL.EMContractBalanceDetail
{
    public class EditContractBalanceBLL
    {
        public void EditContractBalanceDetailData(string contractCode, int funId)
        {
            EditContractBalanceDAO dao = new EditContractBalanceDAO();
            //获取合同相关信息
            DataSet contractInfoDS = dao.GetContractData(contractCode);
            //如果合同信息为空，则返回
            if (DataSetUtil.IsEmptyRows(contractInfoDS)) return;
            //获取反写合同余额配置对应的配置信息
            DataSet halforderDS = dao.GetModifyContractBalanceConfig(contractCode, funId);
            //取合同信息的相关字段值
            DataRow contractDr = contractInfoDS.Tables[0].Rows[0];
            string shouOrFu = contractDr["收付方向"].ToString();
            // Direction "收款" selects the customer fields; any other value selects the supplier
            // fields.
            string companyCode = shouOrFu == "收款" ? contractDr["客户编号"].ToString() : contractDr["供应商编号"].ToString();
            string companyName = shouOrFu == "收款" ? contractDr["客户名称"].ToString() : contractDr["供应商名称"].ToString();
            //遍历反写合同余额配置数据集
            foreach (DataRow dr in halforderDS.Tables[0].Rows)
            {
                // Configuration rows without a bill number are skipped.
                if (dr["承兑汇票登记号"] != DBNull.Value)
                {
                    //如果收付方向是付款，则修改资金管理-承兑汇票登记，否则修改供应链-银行承兑汇票信息
                    if (dr["收付方向"].ToString() == "付款")
                    {
                        // The branch follows the configuration row's own direction, not the
                        // contract's.
                        dao.ModifyMoneyRegister(companyCode, dr["承兑汇票登记号"].ToString(), companyName);
                    }
                    else
                    {
                        // This path uses only the contract code and the bill number, not the
                        // counterparty.
                        dao.ModifyAcceptanceBillInfo(contractCode, dr["承兑汇票登记号"].ToString());
                    }
                }
            }
        }
    }
}
