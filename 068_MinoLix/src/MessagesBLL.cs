using System.Data;


/// <summary>
/// Thin pass-through that creates a new MessagesDAL for each call.
/// </summary>
public class MessagesBLL
{
	public MessagesBLL() { }
	/// <summary>
	/// 获取系统消息记录
	/// </summary>
	/// <param name="CurrentUserID"></param>
	/// <returns></returns>
	public DataSet GetNewMessages(string CurrentUserID)
	{
		return new MessagesDAL().GetNewMessages(CurrentUserID);
	}
}
