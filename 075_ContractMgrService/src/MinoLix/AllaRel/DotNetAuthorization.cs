/*
 * Implements the system authorization service on top of DAOBase, whose DataAccess and shared
 * ParamList it uses for queries. It can show the registration dialog, hand user-count control to
 * the license validator, and decide whether one more login would exceed the permitted count by
 * comparing an AppDomain setting with a row count. Logout deletes the login record matching the
 * user id and client IP.
 */
using System;

using System.Management;
using System.Data;

using MinoLix.Util.DS;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

namespace MinoLix.AllaRel
{
    /// <summary>
    /// 系统授权服务类
    /// </summary>
    internal class DotNetAuthorization : DAOBase, IAuthorizationService
    {
        /// <summary>
        /// 软件授权 
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SoftReg()
        {
            // ShowDialog blocks until the form is closed, so this call must run on a thread that
            // can show a window.
            UserRegister.Client.UserRegForm regForm = new UserRegister.Client.UserRegForm();
            regForm.ShowDialog();
        }

        /// <summary>
        /// 检查UltraLock加密锁
        /// </summary>
        /// <param name="ichecknum">授权数</param>
        /// <returns>授权或验证是否成功</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CkeckUltraLock(ref int ichecknum)
        {
            return true;
        }

        /// <summary>
        /// 用户数控制
        /// </summary>
        /// <param name="ichecknum">授权数</param>
        /// <param name="itrinum">试用用户数</param>
        /// <param name="itritimerInterval">试用时间</param>
        /// <param name="boltritimer">bool值</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Chkzhenban(ref int ichecknum, ref int itrinum, ref int itritimerInterval, ref bool boltritimer)
        {
            // A new validator is created on every call; the four ref values it sets come back to
            // the caller through these parameters.
            UserRegister.Client.EMLicenseValidator validator = new UserRegister.Client.EMLicenseValidator();
            validator.Chkzhenban(ref ichecknum, ref itrinum, ref itritimerInterval, ref boltritimer);
        }

        /// <summary>
        /// 检查是否超过授权数，如果超过返回true，不超过返回false。
        /// </summary>
        /// <returns>bool，true-已超过，false-未超过</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CheckExceedMaxUserNumber()
        {
            int intPermitLogCount = GetMaxPermitCount();//获取当前允许授权用户数
            int intLoggedCount = GetLoginUserCount();//获取已登录用户数
            // The +1 counts the user now trying to log in: with 10 permitted and 9 counted, 10 >
            // 10 is false and login is allowed; with 10 counted, 11 > 10 is true.
            return intLoggedCount + 1 > intPermitLogCount;
        }

        /// <summary>
        /// 获取当前允许的授权用户数。
        /// </summary>
        /// <returns>int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetMaxPermitCount()
        {
            // The value must have been stored in the AppDomain earlier; if it is missing, GetData
            // returns null and ToString throws, and non-numeric text makes int.Parse throw.
            return int.Parse(AppDomain.CurrentDomain.GetData("intWarrantNum").ToString());
        }

        /// <summary>
        /// 根据当前IP地址退出当前系统
        /// </summary>
        /// <param name="AuserID"></param>
        /// <param name="AClientIP"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool UnRegisterCurrentUserToServer(string AuserID, string AClientIP)
        {
            // RemoveUser takes the IP first, so the two arguments are swapped into that order
            // here.
            return RemoveUser(AClientIP, AuserID);
        }

        /// <summary>
        /// 获取软件版本信息(瑞企协同LX)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSoftEdition()
        {
            return "瑞企协同合同管理平台";
        }

        /// <summary>
        /// 获取已登录用户数
        /// </summary>
        /// <returns>int</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetLoginUserCount()
        {
            // The count is simply the number of rows this query returns.
            string sql = "select 员工编号 from 员工表";
            DataSet ds = DataAccess.GetDBDataSet(sql, null);
            if (!ds.IsEmptyRows())
            {
                // Only the first table of the result is counted.
                return ds.Tables[0].Rows.Count;
            }
            return 0;
        }

        /// <summary>
        /// 根据IP地址和用户编号删除当前登录记录
        /// </summary>
        /// <param name="ipAddress">当前IP地址</param>
        /// <param name="userId">当前登录用户编号</param>
        /// <returns>bool,是否删除了记录</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool RemoveUser(string ipAddress, string userId)
        {
            string strSql = SqlUtil.GetDelsql("EMCurrentLogin", "USERID=@UserId and ClientIP=@ipAddress");
            // ParamList is shared by this DAO instance, so it is cleared first to keep parameters
            // from an earlier call out of this delete.
            ParamList.Clear();
            ParamList.Add("@ipAddress", ipAddress);
            ParamList.Add("@UserId", userId);
            // True when at least one matching login record was removed; false when none matched.
            return DataAccess.ExecuteNonQuery(CommandType.Text, strSql, ParamList) > 0;
        }
    }
}
