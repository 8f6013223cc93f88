/*
 * Lists the workflow and transfer-page variants and exposes two static getters that return fixed
 * members. GetTranslatePage always returns NotSOATransfer and GetTranslateWorkFlow always returns
 * BasicWorkFlow, with nothing read from configuration. Selecting another variant therefore means
 * changing these return statements.
 */
using MinoLix.DataBaseClient;
using MinoLix.DA;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

namespace MinoLix.Translate
{
    //流程版本
    public class  WorkFlowTranslateVer
    {

        public enum EMTransferPageControlls
        {
            /// <summary>
            /// 一般流程（SOA）
            /// </summary>
            SOATransfer,
            /// <summary>
            /// 一般流程（非SOA）
            /// </summary>
            NotSOATransfer,
            /// <summary>
            /// 基础流程（基础库）
            /// </summary>
            BasicWorkFlow,
            /// <summary>
            /// 定制 一般流程
            /// </summary>
            LanneTixWorkFlow, 
            /// <summary>
            /// 207 流程
            /// </summary>
            WorkFlow207, 
            AnTaWorkFlow,
        }

        public WorkFlowTranslateVer()
        {
        }

        /// <summary>
        /// Constant result; the class constructor plays no part, since both getters are static.
        /// </summary>
        public static EMTransferPageControlls GetTranslatePage()
        {

            return EMTransferPageControlls.NotSOATransfer;
        }

        public static EMTransferPageControlls GetTranslateWorkFlow()
        {

            return EMTransferPageControlls.BasicWorkFlow;
        }
    }
}
