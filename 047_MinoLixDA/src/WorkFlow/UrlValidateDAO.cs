/*
 * Stores workflow URL signs with their creation time in EMWorkFlowUrlSecurityValidate. A sign can
 * be recorded, looked up, deleted by value, or purged by DeleteExpireWFValidateUrl once it is more
 * than three days old. Every method clears the parameter list before adding its own values.
 */
using System;
using System.Data;

using MinoLix.DataBaseClient;
using MinoLix.Util.Str;


namespace MinoLix.DA.WorkFlow
{
    public class UrlValidateDAO : DAOBase
    {
        /// <summary>
        /// Stores the sign with the current local time and returns the number of rows inserted.
        /// </summary>
        public int RecordWFUrlSign(string strGUID)
        {
            string strSQL = SqlUtil.GetInsertsql( "EMWorkFlowUrlSecurityValidate",
                "UrlValidateSign,CreateTime",
                "@UrlValidateSign,@CreateTime" ); 

            ParamList.Clear();
            ParamList.Add( "@UrlValidateSign", strGUID );
            ParamList.Add( "@CreateTime", DateTime.Now );

            return DaoService.ExecuteNonQuery( CommandType.Text, strSQL, this.ParamList );
        }

        /// <summary>
        /// Returns every stored row that has this sign; the result is empty when the sign is
        /// unknown or already removed.
        /// </summary>
        public DataSet GetWFUrlValidateInfo(string strGUID)
        {
            string strSQL = SqlUtil.GetSelSql( "*",
                                              "EMWorkFlowUrlSecurityValidate",
                                               "UrlValidateSign = @UrlValidateSign" );

            ParamList.Clear();
            ParamList.Add( "@UrlValidateSign", strGUID );
            
            return this.DaoService.GetDBDataSet( strSQL, this.ParamList );
        }

        /// <summary>
        /// Deletes this sign and returns how many rows went, which is 0 when it was not stored.
        /// </summary>
        public int LogoutWFSign( string strGUID )
        {
            string strSQL = SqlUtil.GetDelsql( "EMWorkFlowUrlSecurityValidate",
                                               "UrlValidateSign = @UrlValidateSign" );
            ParamList.Clear();
            ParamList.Add( "@UrlValidateSign", strGUID );

            return this.DaoService.ExecuteNonQuery( CommandType.Text, strSQL, ParamList );
        }

        public void DeleteExpireWFValidateUrl()
        {
            string strSQL = SqlUtil.GetDelsql("EMWorkFlowUrlSecurityValidate", "CreateTime < @ExpireDate" );

            ParamList.Clear();
            // Example: a call at 10:00 removes signs created before 10:00 three days earlier.
            // Local time is used, matching the time stamp written by RecordWFUrlSign.
            ParamList.Add( "@ExpireDate", DateTime.Now.AddDays( -3 ) );

            this.DaoService.ExecuteNonQuery( CommandType.Text, strSQL, ParamList );
        }
    }
}
