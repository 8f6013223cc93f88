using System;
using System.Data;
using MinoLix.DA;
using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.ToDoList.Bravolor
{
    /// <summary>
    /// The to-do list (the user's reminders in 提醒信息视图, newest first) that the outside system asks for
    /// by login name: SOAService.GetWaitProcessList and the ToDoList page.
    /// </summary>
    public class RemindBLL : DAOBase
    {
        private const string RemindFields = "编号,提醒主题,来源编号,功能编号,功能名称,提醒内容,提醒类别,提供人姓名,登记日期";

        /// <summary>
        /// The 员工编号 (popedom.userID) of a login name; empty when no login has that name.
        /// </summary>
        public string GetUserId(string loginName)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@loginName", loginName);
            DataSet ds = this.DaoService.GetDBDataSet(SqlUtil.GetSelSql("userID", "popedom", "loginName=@loginName"), this.ParamList);
            return DataSetUtil.IsEmptyRows(ds) ? string.Empty : ds.Tables[0].Rows[0]["userID"].ToString();
        }

        /// <summary>
        /// How many reminders wait for the user.
        /// </summary>
        public int GetToDoListCount(string userId)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@userId", userId);
            return Convert.ToInt32(this.DaoService.ExecuteScalar(CommandType.Text,
                SqlUtil.GetSelSql("count(*)", "提醒信息视图", "被提醒人编号=@userId"), this.ParamList));
        }

        /// <summary>
        /// The user's newest reminders, at most count of them.
        /// </summary>
        public DataSet GetRemindListByUserID(string userId, int count)
        {
            this.ParamList.Clear();
            this.ParamList.Add("@count", count);
            this.ParamList.Add("@userId", userId);
            return this.DaoService.GetDBDataSet(SqlUtil.GetSelSql("top (@count) " + RemindFields, "提醒信息视图",
                "被提醒人编号=@userId", "登记日期 desc"), this.ParamList);
        }

        /// <summary>
        /// The newest reminders, at most count of them, of the user who logs in under loginName.
        /// </summary>
        public DataSet GetRemindList(string loginName, int count)
        {
            return GetRemindListByUserID(GetUserId(loginName), count);
        }
    }
}
