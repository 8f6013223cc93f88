/*
 * Builds a multi-condition query form for a menu node as a remote call. CreateControl creates a
 * MulQueryControls for that call and returns the control layout as XML, the number of control
 * rows, and any error text. Paging and column count pass straight through, so their rules live in
 * MulQueryControls.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using EMEnum;

namespace MinoLix.CreateControls
{
    /// <summary>
    /// 生成多条件查询控件
    /// </summary>
    [StandardClassFactory]
    [Service(Name = "MulConditionQueryCtrl", InvokerClass = typeof(MulConditionQueryCtrl_Invoker),
        ActivatorClass = typeof(MulConditionQueryCtrl_Activator))]   
    public class MulConditionQueryCtrl : RemObjects.SDK.Server.Service, IMulConditionQueryCtrl
    {
        /// <summary>
        /// This is the class's only field, so an instance keeps no query state between calls.
        /// </summary>
        private System.ComponentModel.Container components;

        public MulConditionQueryCtrl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// 生成多条件查询控件
        /// </summary>
        /// <param name="EMGNID">菜单节点ID</param>
        /// <param name="language">语言</param>
        /// <param name="userCode">用户编码</param>
        /// <param name="currentPage">当前页数：当currentPage大于等于1时开启分页模式；出错界面与选项信息接受层控件个数应小于（总行数*PageButtonCount)，否则部分控件配置可能丢失</param>
        /// <param name="colCount">按列数生成控件</param>
        /// <param name="controlXml">返回控件xml</param>
        /// <param name="rowCount">返回控件总行数</param>
        /// <param name="errorMsg">返回错误信息</param>
        /// <returns>是否创建成功</returns>
        public virtual bool CreateControl(int EMGNID, string language, string userCode, int currentPage, int colCount,
            out string controlXml, out int rowCount, out string errorMsg)
        {
            // currentPage and colCount are not checked here. For example, a currentPage of 0 is
            // forwarded as 0, which by the parameter notes leaves paging off.
            MulQueryControls queryControls = new MulQueryControls();

            return queryControls.CreateControl(EMGNID, language, userCode, currentPage, colCount, out controlXml, out rowCount, out errorMsg);            
        }
    }
}
