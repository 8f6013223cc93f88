/*
 * Reads contract and 承兑汇票 data and changes the state of rows in 承兑汇票登记表.
 * GetModifyContractBalanceConfig picks one of two detail views by function number and returns only
 * the lines that carry a registration number. Each of the two Modify methods updates one
 * registration row by its 承兑汇票登记号. One marks the row 背书 with a next holder name and the current
 * time; the other assigns a contract code and marks the row 可用. All methods share the inherited
 * ParamList.
 */
using System;
using System.Data;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;
namespace MinoLix.DAL.EMContractBalanceDetail
{
    public class EditContractBalanceDAO : MinoLix.DA.DAOBase
    {
        public DataSet GetModifyContractBalanceConfig(string contractCode, int funId)
        {
            string viewName = "合同付款单明细视图";
            // Any funId other than 2916 reads 合同付款单明细视图; only 2916 switches to 合同收款单明细视图.
            if (funId == 2916)
            {
                viewName = "合同收款单明细视图";
            }

            // Rows with a null 承兑汇票登记号 are filtered out, so only detail lines tied to a
            // registration come back.
            string sql = SqlUtil.GetSelSql("*", viewName, "合同编号=@contractCode and 承兑汇票登记号 is not null");
            ParamList.Clear();
            ParamList.Add("@contractCode", contractCode);

            return DaoService.GetDBDataSet(sql, ParamList);

        }

        public DataSet GetContractData(string contractCode)
        {
            string sql = SqlUtil.GetSelSql("*", "合同视图", "合同编号=@contractCode");
            ParamList.Clear();
            ParamList.Add("@contractCode", contractCode);
            return DaoService.GetDBDataSet(sql, ParamList);
        }

        /// <summary>
        /// 修改承兑汇票客户名称，使用日期，标志状态为背书
        /// </summary>
        /// <param name="custmercode"></param>
        /// <param name="keyVal"></param>
        /// <returns></returns>
        public int ModifyMoneyRegister(string custmercode, string keyVal,string customertName)
        {
            string sql = SqlUtil.GetUpdatesql("承兑汇票登记表", "下一手公司名称=@customertName,使用日期=@useDate,使用状态=@strState"
                , "承兑汇票登记号=@keyVal");
            ParamList.Clear();
            ParamList.Add("@custmercode", custmercode);
            ParamList.Add("@customertName", customertName);
            // 使用日期 is taken from the clock of the process running this code at call time, not from
            // the database.
            ParamList.Add("@useDate", DateTime.Now);
            ParamList.Add("@strState", "背书");
            ParamList.Add("@keyVal", keyVal);
            // Returns the number of rows updated, which is 0 when keyVal matches no registration.
            return DaoService.ExecuteNonQuery(CommandType.Text,sql, ParamList);
        }

        /// <summary>
        /// 修改承兑汇票对应合同编号,设置状态为“可用”
        /// </summary>
        /// <param name="htcode"></param>
        /// <param name="keyVal"></param>
        /// <returns></returns>
        public int ModifyAcceptanceBillInfo(string htcode, string keyVal)
        {
            string sql = SqlUtil.GetUpdatesql("承兑汇票登记表", "合同编号=@htcode,使用状态=@strState"
                    , "承兑汇票登记号=@keyVal");
                ParamList.Clear();
                ParamList.Add("@htcode", htcode);
                ParamList.Add("@strState", "可用");
                ParamList.Add("@keyVal", keyVal);
           
            // Like ModifyMoneyRegister, this touches only the registration whose number equals
            // keyVal.
            return DaoService.ExecuteNonQuery(CommandType.Text,sql, ParamList);
        }
    }
}
