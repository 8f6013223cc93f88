/*
 * Keeps GUID signs for URLs in EMWorkFlowUrlSecurityValidate. It can record a sign, look it up,
 * delete it, and purge rows whose CreateTime is more than three days old. There is no exception
 * handling, so database errors reach the caller.
 */
using System;
using MinoLix.DataBaseClient;
using MinoLix.Util.Str;
using System.Data;
using System.Data.Common;
using MinoLix.Util.DS;

namespace MinoLix.DA.FormatDraft
{
    public class UrlValidateDAO:DAOBase
    {
        public int RecordContractDraftUrlSign(string strGUID )
        {
            // Only the sign column is written, so CreateTime, which the purge compares against, is
            // not set by this call.
            string strSql = SqlUtil.GetInsertsql("EMWorkFlowUrlSecurityValidate", "UrlValidateSign", "@UrlValidateSign");

            ParamList.Clear();

            ParamList.Add("@UrlValidateSign", strGUID);

            return DaoService.ExecuteNonQuery (CommandType.Text, strSql, ParamList);
        }

        public DataSet GetContractDraftUrlValidateInfo(string strGUID)
        {
            string strSql = SqlUtil.GetSelSql( "*","EMWorkFlowUrlSecurityValidate", "UrlValidateSign = @UrlValidateSign");

            ParamList.Clear();

            ParamList.Add("@UrlValidateSign", strGUID);

            return DaoService.GetDBDataSet(strSql,ParamList);
        }

        public int LogoutContractDraftSign(string strGUID)
        {
            string strSql = SqlUtil.GetDelsql("EMWorkFlowUrlSecurityValidate", "UrlValidateSign = @UrlValidateSign");

            ParamList.Clear();

            ParamList.Add("@UrlValidateSign", strGUID);

            return  DaoService.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }

        public int DeleteExpireContractDraftValidateUrl()
        {
            string strSql = SqlUtil.GetDelsql("EMWorkFlowUrlSecurityValidate","CreateTime < @ExpireDate");

            ParamList.Clear();

            // The cutoff is the local time three days ago. For example, a purge run on day 10 at
            // 09:00 deletes rows created before day 7 at 09:00.
            ParamList.Add("@ExpireDate", DateTime.Now.AddDays(-3));

            return DaoService.ExecuteNonQuery(CommandType.Text, strSql, ParamList);
        }
    }
}
