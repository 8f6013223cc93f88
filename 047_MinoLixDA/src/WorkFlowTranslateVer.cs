using MinoLix.Util.Xml;
using MinoLix.DataModel.WorkFlow;
using EMWFDataAccess.DAGeneric;
using MinoLix.Util.Str;
using NLog;
using MinoLix.Util.Exceptions;
using EMEnum.WorkFlow;
using MinoLix.Util.DS;
using EMWorkFlowConditionCompile.Common;

namespace MinoLix.DA
{
    public class WorkFlowTranslateVer
    {
        public WorkFlowTranslateVer()
        {
        }

        /// <summary>
        /// Always returns BasicWorkFlow; AnTaWorkFlow is never returned from here.
        /// </summary>
        public static EMTransferPageControlls GetTranslatePage()
        {
            return EMTransferPageControlls.BasicWorkFlow;
        }

        public enum EMTransferPageControlls
        {
            AnTaWorkFlow,
            BasicWorkFlow
        }
    }
}
