/*
 * Manages validation codes for contract text download links in the EMWorkFlowUrlSecurityValidate
 * table. A code is inserted per link, looked up by exact match, deleted on logout, and removed in
 * bulk once it is older than three days. Each method clears the inherited ParamList, binds its own
 * parameter, and runs the SQL through the inherited DaoService, so calls on one instance share
 * that list.
 */
namespace MinoLix.DA.FormatDraft
{
    using System;
    using System.Data;
    using MinoLix.DataBaseClient;
    using MinoLix.Util.Str;

    /// <summary>
    /// 登陆安全性验证
    /// </summary>
    public class UrlValidateDAO : DAOBase
    {
        /// <summary>
        /// 插入合同文本下载访问安全性验证码
        /// </summary>
        /// <param name="strGUID"></param>
        /// <returns></returns>
        public int RecordContractDraftUrlSign(string strGUID)
        {
            // Only UrlValidateSign is written here; the expiry purge filters on CreateTime, which
            // this insert does not set.
            string sql = SqlUtil.GetInsertsql("EMWorkFlowUrlSecurityValidate", "UrlValidateSign", "@UrlValidateSign");
            this.ParamList.Clear();
            this.ParamList.Add("@UrlValidateSign", strGUID);
            int iResult = this.DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
            return iResult;
        }

        /// <summary>
        /// 获取合同文本下载访问安全性验证码 
        /// </summary>
        /// <param name="strGUID"></param>
        /// <returns></returns>
        public DataSet GetContractDraftUrlValidateInfo(string strGUID)
        {
            string sql = SqlUtil.GetSelSql(
                "*", "EMWorkFlowUrlSecurityValidate", "UrlValidateSign = @UrlValidateSign");
            this.ParamList.Clear();
            this.ParamList.Add("@UrlValidateSign", strGUID);
            // Returns every column of the matching rows. A DataSet with no rows means the code is
            // not in the table.
            DataSet ds = this.DaoService.GetDBDataSet(sql, this.ParamList);
            return ds;
        }

        /// <summary>
        /// 在登出审核页面时，清除对应的Sign数据
        /// </summary>
        /// <param name="strGUID"></param>
        /// <returns></returns>
        public int LogoutContractDraftSign(string strGUID)
        {
            string sql = SqlUtil.GetDelsql("EMWorkFlowUrlSecurityValidate", "UrlValidateSign = @UrlValidateSign");
            this.ParamList.Clear();
            this.ParamList.Add("@UrlValidateSign", strGUID);
            // Returns the number of deleted rows, which is 0 if the code is no longer present.
            int iResult = this.DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
            return iResult;
        }

        /// <summary>
        /// 每隔一段时间，都将过期url删除
        /// </summary>
        /// <returns></returns>
        public int DeleteExpireContractDraftValidateUrl()
        {
            string sql = SqlUtil.GetDelsql("EMWorkFlowUrlSecurityValidate", "CreateTime < @ExpireDate");
            this.ParamList.Clear();
            // The cutoff is the local time now minus three days: run at noon, it removes rows
            // created before noon three days earlier.
            this.ParamList.Add("@ExpireDate", DateTime.Now.AddDays(-3));
            int iResult = this.DaoService.ExecuteNonQuery(CommandType.Text, sql, this.ParamList);
            return iResult;
        }
    }
}
