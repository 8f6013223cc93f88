/*
 * Checks whether a current-login record exists for a user ID and client IP. It queries
 * EMCURRENTLOGIN with both values as parameters and returns true only when the first result table
 * has at least one row.
 */
using System.Data;
using MinoLix.Util.Str;
using System.Data.SqlClient;

namespace MinoLix.PermissionsManager.JudgeToken
{
    public class JudgeTokenDAL:MinoLix.DA.DAOBase
    {
        /// <summary>
        /// 判断Token是否有效
        /// </summary>
        /// <returns></returns>
        public  bool IsJudgeToken( string UserID,string UserIP)
        {
            bool Str=false;
            string selSql = SqlUtil.GetSelSql("userid", "EMCURRENTLOGIN", "clientIP=@clientIP and  UserID=@UserID");
            // ParamList is an inherited list, so it is cleared before this query's parameters are
            // added.
            this.ParamList.Clear();
            this.ParamList.Add("@clientIP", UserIP);
            this.ParamList.Add("@UserID", UserID);

            DataSet ds = DataAccess.GetDBDataSet(selSql, ParamList);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                Str = true;
                    
            }
            else
            {
                Str = false;
            }

            return Str;
        }
    }
}
