using System.Data;
using MinoLix.DA;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.ToDoList.Bravolor
{
    /// <summary>
    /// The logins (popedom: userID, userName, LoginName, pws, as the user manager writes them) of the
    /// employees the outside system sends. That its login names are kept there is inferred from the callers'
    /// names (登录名, 密码): SOAService tells no table.
    /// </summary>
    public class PopedomManager : DAOBase
    {
        /// <summary>
        /// Whether a login of that name exists.
        /// </summary>
        public bool IsExists(string loginName)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@loginName", loginName);
            return !DataSetUtil.IsEmptyRows(this.DaoService.GetDBDataSet(SqlUtil.GetSelSql("loginName", "popedom", "loginName=@loginName"), this.ParamList));
        }

        /// <summary>
        /// Adds the login of a new employee; pws is the password's digest.
        /// </summary>
        public bool AddPopedom(string userId, string userName, string loginName, string pws)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@userID", userId);
            this.ParamList.Add("@userName", userName);
            this.ParamList.Add("@pws", pws);
            this.ParamList.Add("@LoginName", loginName);
            return this.DaoService.ExecuteNonQuery(CommandType.Text, SqlUtil.GetInsertsql("popedom", "userID,userName,pws,LoginName",
                "@userID,@userName,@pws,@LoginName"), this.ParamList) > 0;
        }

        /// <summary>
        /// Sets the password (digest) of a login; what else a leaving employee's login should get is told nowhere.
        /// </summary>
        public bool UpdatePopedom(string loginName, string pws)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@pws", pws);
            this.ParamList.Add("@loginName", loginName);
            return this.DaoService.ExecuteNonQuery(CommandType.Text, SqlUtil.GetUpdatesql("popedom", "pws=@pws", "loginName=@loginName"),
                this.ParamList) > 0;
        }
    }
}
