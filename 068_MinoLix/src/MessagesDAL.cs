using System.Data;
using MinoLix.DA;
using MinoLix.Util.Str;

/// <summary>
/// 系统消息（提醒信息）的数据访问，MessagesBLL 用。
/// </summary>
public class MessagesDAL : DAOBase
{
    /// <summary>
    /// The user's unread reminders, with the columns PublicHandler's message box shows. "New" is taken to
    /// be 是否已读=0 (inferred: no line tells it; the box's "updateFlag" sets 是否已读=1 once a message is
    /// opened), read from 提醒信息视图 as the server's Reminder does.
    /// </summary>
    public DataSet GetNewMessages(string CurrentUserID)
    {
        string sql = SqlUtil.GetSelSql("编号,功能编号,来源编号,功能名称,提醒主题,提醒内容,提醒类别,提供人姓名",
            "提醒信息视图", "被提醒人编号=@userID and 是否已读=0");
        this.ParamList.Clear();
        this.ParamList.Add("@userID", CurrentUserID);
        return this.DaoService.GetDBDataSet(sql, this.ParamList);
    }
}
