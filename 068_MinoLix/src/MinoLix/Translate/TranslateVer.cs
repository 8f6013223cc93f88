/*
 * Reports which edition options are active by returning fixed enum values from static getters.
 * Most getters also store a label in the static softname field, which EMSoftName exposes. That
 * property therefore reflects whichever of those getters ran last anywhere in the application
 * domain, and is null before any has run. GetCodeTranslateVerControlls leaves the label untouched,
 * and the setter can overwrite it directly. The nested enums list the possible options, each
 * numbered from 0 in declaration order.
 */
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web;
using System.Web.Security;
using MinoLix.Handler;
using ContractMgrService.ROService;
using Newtonsoft.Json;
using MinoLix.OperateDataSet;

namespace MinoLix.Translate
{
    /// <summary>
    /// 编译版本定义
    /// </summary>
    public class TranslateVer
    {
        private static string softname;
        /// <summary>
        /// 获取当前编译签章版本
        /// </summary>
        /// <returns></returns>
        public static EMTranslateVerSignControlls GetCurrentTranslateVerSign()
        {
            // Stores VERCoopSign as the label, the same text as the returned member's name.
            softname = "VERCoopSign";
            return EMTranslateVerSignControlls.VERCoopSign;
        }

        /// <summary>
        /// 获取当前考评版本
        /// </summary>
        /// <returns></returns>
        public static EMTranslateVerEvaluateControlls GetCurrentTranslateVerEvaluate()
        {
            // Stores VERCoopEvaluate; a later call to any other label-setting getter replaces it.
            softname = "VERCoopEvaluate";
            return EMTranslateVerEvaluateControlls.VERCoopEvaluate;
        }

        /// <summary>
        /// 合同编号版本
        /// </summary>
        /// <returns></returns>
        public static EMCodeTranslateVerControlls GetCodeTranslateVerControlls()
        {
            return EMCodeTranslateVerControlls.All;
        }

        /// <summary>
        /// 获取当前预算版本
        /// </summary>
        /// <returns></returns>
        public static EMTranslateVerBudgetControlls GetCurrentTranslateVerBudgetControlls()
        {
            // The label BudgetControlls equals the returned member's name.
            softname = "BudgetControlls";
            return EMTranslateVerBudgetControlls.BudgetControlls;
        }

        /// <summary>
        /// 获取当前草拟版本
        /// </summary>
        /// <returns></returns>
        public static EMTranslateVerFormatDraft GetCurrentTranslateVerFormatDraft()
        {
            softname="FormatDraft";
            return EMTranslateVerFormatDraft.FormatDraft;
        }

        /// <summary>
        /// 获取当前编译版本
        /// </summary>
        /// <returns></returns>
        public static EMTranslateVer GetCurrentTranslateVer()
        {
            // The label VERCoop differs from the returned member name EMV10BSCoop, so EMSoftName
            // cannot be mapped back to this enum by name.
            softname="VERCoop";
            return EMTranslateVer.EMV10BSCoop;
        }

        /// <summary>
        /// 获取当前编译版本名称
        /// </summary>
        public static string EMSoftName
        {
            get { return softname; }
            set { softname = value; }
        }
        #region 枚举 EMTranslateVer 支持编译版本类型定义
        /// <summary>
        /// Values run in declaration order, from EMV10BSCoop = 0 through EMV11Base = 5.
        /// GetCurrentTranslateVer returns EMV10BSCoop.
        /// </summary>
        public enum EMTranslateVer
        {
            /// <summary>
            /// EMV10标准节点加可变流程
            /// </summary>
            EMV10BSCoop,
            /// <summary>
            /// EMV10标准节点加可变流程不带出口单
            /// </summary>
            EMV10BSCoopNoFAC,
            /// <summary>
            /// EMV10基础节点
            /// </summary>
            EMV10BSCoopNoFixedWF,
            /// <summary>
            /// EMV10基础节点不带出口报关单
            /// </summary>
            EMV10BSCoopNoFixedWFandFAC,
            /// <summary>
            /// EMV10基础节点不带出口报关单和流程
            /// </summary>
            EMV10BSCoopNoWFandFAC,
            /// <summary>
            /// EMV11基础版
            /// </summary>
            EMV11Base
        }
        #endregion

        #region 枚举 EMTranslateVerSignControlls 是否签章版本类型定义
        /// <summary>
        /// VERCoopSign = 0, VERCoopNoSign = 1, ChinaSimplified = 2. GetCurrentTranslateVerSign
        /// returns VERCoopSign.
        /// </summary>
        public enum EMTranslateVerSignControlls
        {
            /// <summary>
            /// 签批版本
            /// </summary>
            VERCoopSign,
            /// <summary>
            /// 无签批版本
            /// </summary>
            VERCoopNoSign,
            /// <summary>
            /// 简体中文版本
            /// </summary>
            ChinaSimplified
        }
        #endregion

        #region 枚举 EMTranslateVerEvaluateControlls 是否考评版本
        /// <summary>
        /// VERCoopEvaluate = 0 and VERCoopNoEvaluate = 1; the getter returns VERCoopEvaluate.
        /// </summary>
        public enum EMTranslateVerEvaluateControlls
        {
            /// <summary>
            /// 带考评
            /// </summary>
            VERCoopEvaluate,
            /// <summary>
            /// 无考评
            /// </summary>
            VERCoopNoEvaluate
        }
        #endregion

        #region 枚举 EMTranslateVerBudgetControlls 是否预算版本
        /// <summary>
        /// BudgetControlls = 0 and NoBudgetControlls = 1; the getter returns BudgetControlls.
        /// </summary>
        public enum EMTranslateVerBudgetControlls
        {
            /// <summary>
            /// 带预算
            /// </summary>
            BudgetControlls,
            /// <summary>
            /// 无预算
            /// </summary>
            NoBudgetControlls
        }
        #endregion

        #region 枚举 EMCodeTranslateVerControlls 编码方案版本
        /// <summary>
        /// All = 0 and LanneTix = 1; GetCodeTranslateVerControlls returns All.
        /// </summary>
        public enum EMCodeTranslateVerControlls
        {
            /// <summary>
            /// 无特殊编码
            /// </summary>
            All,
            /// <summary>
            /// 客户专用编号方案
            /// </summary>
            LanneTix
        }
        #endregion

        #region 枚举 EMTranslateVerFormatDraft 合同草拟版本
        /// <summary>
        /// FormatDraft = 0 and NoFormatDraft = 1; GetCurrentTranslateVerFormatDraft returns
        /// FormatDraft.
        /// </summary>
        public enum EMTranslateVerFormatDraft
        {
            /// <summary>
            /// 带合同草拟
            /// </summary>
            FormatDraft,
            NoFormatDraft
        }
        #endregion
    }
}
