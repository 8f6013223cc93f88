/*
 * Maps an execution type code to the condition checker that decides whether an extended button may
 * run, creating a new checker on each call.
 */
namespace MinoLix.ExtendButton
{
    /// <summary>
    /// 按钮触发条件判断工厂
    /// </summary>
    public class ExtendButtonExecFactory
    {
        /// <summary>
        /// 得到检查条件对象
        /// </summary>
        /// <param name="execType"></param>
        /// <returns></returns>
        public static IExtendButtonExecJudge CreateInstance(string execType)
        {
            // Stays null when execType matches none of the three type codes, so callers must check
            // the result before calling Judge on it.
            IExtendButtonExecJudge judgeObject = null;
            //根据不同的类别，返回不同的条件检查对象
            if (execType == ExtendButtonExecType.ValueExecType)
            {
                judgeObject = new PVExec();
            }
            else if (execType == ExtendButtonExecType.SingleExecType)
            {
                judgeObject = new BPExec();
            }
            else if (execType == ExtendButtonExecType.XmlExecType)
            {
                judgeObject = new XMLExec();
            }
            return judgeObject;
        }
    }
}
