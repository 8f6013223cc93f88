/*
 * Carries everything a condition checker needs to decide whether an extended button may run: the
 * page's module number and bill ID, the execution type, page state strings, the condition XML, the
 * current user and the current bill data. XMLExec reads Emgnid to find the module table, SourceID
 * as the bound key value, and ConditionXml as the source of its filter. The four string properties
 * with private backing fields trim whitespace when assigned.
 */
using System;
using System.Data;

namespace MinoLix.ExtendButton
{
    /// <summary>
    /// 扩展按钮执行参数对象（条件检查对象的传入参数）
    /// </summary>
    public class ExtendButtonExecParam
    {
        private string pageStatus;//页面状态
        private string pagePurpose;//页面目的
        private string permitExecProperty;//允许执行按钮属性
        private string permitExecCompareProperty;//允许执行按钮比较属性
        
        /// <summary>
        /// 扩展按钮配置缓存数据表（从缓存得到的）
        /// </summary>
        public System.Data.DataSet ButtonConfigDS { get; set; }
        /// <summary>
        /// 页面的模块编号
        /// </summary>
        public int Emgnid { get; set; }
        /// <summary>
        /// 页面的单据ID
        /// </summary>
        public string SourceID { get; set; }
        /// <summary>
        /// 执行类型编码
        /// </summary>
        public string ExecType { get; set; }
        /// <summary>
        /// 页面状态
        /// </summary>
        public string PageStatus 
        {
            get { 
                    return pageStatus; 
                }
            set
            {
                // Trim is called on the incoming value, so assigning null throws
                // NullReferenceException, and the same holds for the other three trimmed setters.
                // Before any assignment the getter returns null.
                pageStatus=value.Trim();
            }
        }
        /// <summary>
        /// 页面目的
        /// </summary>
        public string PagePurpose
        {
            get
            {
                return pagePurpose;
            }
            set
            {
                pagePurpose=value.Trim();
            }
        }
        /// <summary>
        /// 是允许执行的按钮属性值(Enabled/DisplayType)
        /// </summary>
        public string PermitExecProperty {
            get
            {
                return permitExecProperty;
            }
            set
            {
                permitExecProperty = value.Trim();
            }
        }
        /// <summary>
        /// 是允许执行的按钮属性是启用还是禁用(显示Visible/隐藏Hide)
        /// </summary>
        public string PermitExecCompareProperty
        {
            get
            {
                return permitExecCompareProperty;
            }
            set
            {
                permitExecCompareProperty = value.Trim();
            }
        }
        /// <summary>
        /// 条件XML
        /// </summary>
        public string ConditionXml { get; set; }
        public CurrentLoginUser CurrentUser { get; set; }
        
        /// <summary>
        /// 当前操作单据数据集
        /// </summary>
        public DataSet CurrentBillSet { get; set; }
    }
}
