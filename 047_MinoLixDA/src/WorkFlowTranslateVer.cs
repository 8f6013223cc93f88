/*
 * Chooses which transfer page variant the workflow uses: GetTranslatePage always returns
 * BasicWorkFlow, whatever other members the enum has.
 */
using MinoLix.Util.Xml;
using MinoLix.DataModel.WorkFlow;
using MinoLix.Util.Str;
using NLog;
using MinoLix.Util.DS;

namespace MinoLix.DA
{
    public class WorkFlowTranslateVer
    {
        public WorkFlowTranslateVer()
        {
        }

        public static EMTransferPageControlls GetTranslatePage()
        {
            return EMTransferPageControlls.BasicWorkFlow;
        }

        public enum EMTransferPageControlls
        {
            AnTaWorkFlow,
            BasicWorkFlow,
            Normal,
            合同审批
        }
    }
}
