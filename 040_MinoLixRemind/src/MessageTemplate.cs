namespace MinoLix.Remind
{
    /// <summary>
    /// 消息模板
    /// </summary>
    public class MessageTemplate
    {
    }
}
