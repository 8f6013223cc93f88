/*
 * Reads and changes a user's login name and password in the popedom table, using parameterised SQL
 * that SqlUtil builds. Every method clears the inherited paraList before adding its own
 * parameters, because that list belongs to the DataAccessBase instance and is shared by all calls
 * on it. It then runs the statement through dataAccessIntf. Success comes back as the bool, and on
 * an exception the message logged by ExceptionHandler is put in errMsg.
 */
namespace ContractMgrService.ROService.SystemTools
{
    using System.Data;
    using MinoLix.Common.EmException;
    using MinoLix.Util.Str;
    using ContractMgrService.ROService.Common;

    /// <summary>
    /// 修改密码
    /// </summary>
    internal class UserPassWord : DataAccessBase
    {
        public UserPassWord()
        {
        }

        /// <summary>
        /// 停用
        /// </summary>
        public bool GetLoginName(string userId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                //sql
                string command = SqlUtil.GetSelSql("loginName", "popedom", "userID=@userID");

                //para
                paraList.Clear();
                paraList.Add("@userID", userId);

                //执行
                dataXml = dataAccessIntf.ExecuteScalar(CommandType.Text, command, paraList).ToString();
                // Reached only when the scalar call gave a value; if it gave null, the ToString
                // above throws and the catch turns that into false.
                result = true;

            }
            catch (System.Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);

                result = false;
            }

            return result;
        }


        public bool ValidateLoginNameRepeat(string userId, string loginName, out string errMsg)
        {
            // Starts as true and drops to false only when no other user holds the name, so true
            // means the login name is already taken. An exception skips that check and also
            // returns true with errMsg set, so callers must look at errMsg as well.
            bool result = true;
            errMsg = string.Empty;
            
            try
            {
                //sql
                string command = SqlUtil.GetSelSql("loginName", "popedom", "loginName=@loginName and userID!=@userID");

                //para
                paraList.Clear();
                // The userID!=@userID condition leaves out the user's own row, so keeping one's
                // current login name never counts as a repeat.
                paraList.Add("@userID", userId);
                paraList.Add("@loginName", loginName);

                //exec
                object obj = dataAccessIntf.ExecuteScalar(CommandType.Text, command, paraList);
                // A null scalar (no matching row) and an empty name are both treated as the name
                // being free.
                string orgLoginName = (obj == null) ? "" : obj.ToString();
                if (string.IsNullOrEmpty(orgLoginName))
                {
                    result = false;
                }

            }
            catch (System.Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);
            }

            return result;

        }

        /// <summary>
        /// 停用
        /// </summary>
        public bool GetPassWordByUserID(string userId, out string dataXml, out string errMsg)
        {
            bool result = false;
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                //sql
                string command = SqlUtil.GetSelSql("pws", "popedom", "userID=@userID");

                //para
                paraList.Clear();
                paraList.Add("@userID", userId);

                //执行
                dataXml = dataAccessIntf.ExecuteScalar(CommandType.Text, command, paraList).ToString();
                // As in GetLoginName, a null scalar throws at ToString and ends up in the catch
                // instead of returning an empty string.
                result = true;

            }
            catch (System.Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Overwrites both the stored password (pws) and the loginName of the row for userId in a
        /// single UPDATE, so a caller changing only one must pass the current value of the other.
        /// </summary>
        public bool UpdatePassWord(string password, string loginName, string userId, out string errMsg)
        {
            bool result = false;
            errMsg = string.Empty;

            try
            {
                //sql
                string command = SqlUtil.GetUpdatesql("popedom", "pws=@pws,loginName=@loginName", "userID=@userID");

                //para
                paraList.Clear();
                paraList.Add("@userID", userId);
                paraList.Add("@pws", password);
                paraList.Add("@loginName", loginName);

                //执行
                int intR = dataAccessIntf.ExecuteNonQuery(CommandType.Text,command,paraList);

                // Zero affected rows, as for an unknown userId, returns false with errMsg still
                // empty, which lets callers tell a missing user apart from a database error.
                if (intR > 0)
                {
                    result = true;
                }

            }
            catch (System.Exception e)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(e);

                result = false;
            }

            return result;
        }

    }
}
