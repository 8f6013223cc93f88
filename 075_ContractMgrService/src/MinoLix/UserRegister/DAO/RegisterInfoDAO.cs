/*
 * Reads and replaces registration rows in SysEMR, keyed by the column pair sc and sb, through the
 * inherited DaoService and ParamList. Every statement clears the shared ParamList, adds its own
 * parameters and then runs, so the methods must not interleave on one instance. A DataException
 * from the database is rethrown as the nested RegisterInfoDAOException, with a message for that
 * step and the original kept as the inner exception.
 */
using System;
using System.Data;
using MinoLix.UserRegister.Entity;
using MinoLix.Util.DS;
using MinoLix.DA;

namespace MinoLix.UserRegister.DAO
{
    /// <summary>
    /// 用户注册信息的DAO
    /// </summary>
    public class RegisterInfoDAO:DAOBase
    {
        /// <summary>
        /// 获得用户注册信息
        /// </summary>
        /// <returns>
        /// 如果能够找到则返回用户注册信息
        /// 没有找到则返回NULL
        /// </returns>
        public UserRegisterInfo GetUserRegInfo(string usercodeC, string companyName)
        {
            // Only null is rejected. Empty strings pass through and query for rows whose sc or sb
            // is empty.
            if (usercodeC == null || companyName == null)
            {
                throw new RegisterInfoDAOException("用户码C以及公司名称不能为空", null);
            }
            UserRegisterInfo userRegInfo = new UserRegisterInfo();
            // There is no ORDER BY, so when several rows share sc and sb, which one TOP 1 returns
            // is not fixed.
            String sql = "Select top 1  xh,ra,rb,rc,sa,sc from SysEMR where sc=@sc and sb=@sb";
            this.ParamList.Clear();
            this.ParamList.Add("@sc", usercodeC);
            this.ParamList.Add("@sb", companyName);
            DataSet ds = new DataSet();
            try
            {
                ds = this.DaoService.GetDBDataSet(sql, ParamList);
            }
            catch (DataException ex)
            {
                throw new RegisterInfoDAOException("数据库操作失败", ex);                 
            }
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return null;
            }
            // Rows[0] is read only after the empty-rows check above.
            DataRow row = ds.Tables[0].Rows[0];
            // UserCodeB is filled from the companyName argument, because sb is used as a filter
            // but not selected.
            userRegInfo = new UserRegisterInfo()
            {
                AuthNum = row.EMGet<int>("xh"),
                UserCodeB = companyName,
                UserCodeC = row.EMGet<string>("sc"),
                RegCodeA = row.EMGet<string>("ra"),
                RegCodeB = row.EMGet<string>("rb"),
                RegCodeC = row.EMGet<string>("rc")
            };
            return userRegInfo;
        }

        /// <summary>
        /// 存储用户注册信息
        /// </summary>
        /// <param name="userRegInfo"></param>
        public void SaveUserRegInfo(UserRegisterInfo userRegInfo)
        {
            // A null argument is ignored without error.
            if (userRegInfo == null)
            {
                return;
            }
            // Saving is delete-then-insert. Any row with the same sc and sb is removed first, so
            // repeated saves for one key leave a single row written by this method.
            String sql = "delete from SysEMR where sc=@sc and sb=@sb";
            string errMsg = "删除原有注册信息失败";
            this.ParamList.Clear();
            // The delete converts UserCodeB and UserCodeC the same way as the insert below, so the
            // inserted row carries the key that was just deleted.
            this.ParamList.Add("@sb", userRegInfo.UserCodeB.EMTo<string>(string.Empty));
            this.ParamList.Add("@sc", userRegInfo.UserCodeC.EMTo<string>(string.Empty));
            this.execNonQuery(sql, errMsg);

            //插入注册信息
            sql = "insert into SysEMR (xh,ra,rb,rc,sa,sc,sb) values (@xh,@ra,@rb,@rc,@sa,@sc,@sb)";
            errMsg = "插入注册信息失败";
            this.ParamList.Clear();
            this.ParamList.Add("@xh", userRegInfo.AuthNum);
            this.ParamList.Add("@ra", userRegInfo.RegCodeA.EMTo<string>(string.Empty));
            this.ParamList.Add("@rb", userRegInfo.RegCodeB.EMTo<string>(string.Empty));
            this.ParamList.Add("@rc", userRegInfo.RegCodeC.EMTo<string>(string.Empty));
            this.ParamList.Add("@sa", userRegInfo.UserCodeA.EMTo<string>(string.Empty));
            this.ParamList.Add("@sb", userRegInfo.UserCodeB.EMTo<string>(string.Empty));
            this.ParamList.Add("@sc", userRegInfo.UserCodeC.EMTo<string>(string.Empty));
            this.execNonQuery(sql, errMsg);
        }
        /// <summary>
        /// Only DataException is wrapped, with the caller's step message; any other exception from
        /// ExecuteNonQuery propagates unchanged.
        /// </summary>
        private void execNonQuery(String sqlTxt, string errMsg)
        {
            try
            {
                this.DaoService.ExecuteNonQuery(CommandType.Text, sqlTxt, this.ParamList);
            }
            catch (DataException ex)
            {
                throw new RegisterInfoDAOException(errMsg, ex);  
            }
        
        }

        /// <summary>
        /// 用户注册信息DAO异常
        /// </summary>
        public class RegisterInfoDAOException : System.Exception
        {
            /// <summary>
            /// The inner exception may be null, as it is for the argument check in GetUserRegInfo.
            /// </summary>
            public RegisterInfoDAOException(string msg, Exception ex)
                : base(msg, ex)
            {
            }

        }
    }

   
}
