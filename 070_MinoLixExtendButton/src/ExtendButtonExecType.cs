/*
 * Static labels naming the judgment types a button configuration row may specify.
 */
namespace MinoLix.ExtendButton
{
    /// <summary>
    ///  执行类型
    /// </summary>
    public class ExtendButtonExecType
    {

        public static string ValueExecType = "人-值";
        public static string SingleExecType = "人-单";
        public static string XmlExecType = "xml";
    
    }
}
