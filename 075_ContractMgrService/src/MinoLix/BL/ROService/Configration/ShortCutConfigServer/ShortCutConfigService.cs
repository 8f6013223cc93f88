/*
 * Exposes a user's shortcut-menu configuration as a remote service. One ShortCutConfig, created in
 * the constructor and kept for the service instance, answers all three calls. Two calls read XML
 * through dataXml: the permission list used to choose shortcuts, and the user's current shortcut
 * data. The third stores a configuration XML string for a user. Each method only forwards its
 * arguments and returns the collaborator's success flag and error text.
 */
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

namespace MinoLix.BL.ROService.Configration.ShortCutConfigServer
{
    /// <summary>
    /// Binds the class to its invoker and activator under the name ShortCutConfigService; remote
    /// callers reach it by that name.
    /// </summary>
    [Service(Name = "ShortCutConfigService", InvokerClass = typeof(ShortCutConfigService_Invoker),
        ActivatorClass = typeof(ShortCutConfigService_Activator))]
    [StandardClassFactory]
    public class ShortCutConfigService : RemObjects.SDK.Server.Service, IShortCutConfigService
    {
        #region 属性
        private System.ComponentModel.Container components;
        /// <summary>
        /// Shared by all three methods of this instance; assigned once in the constructor, so it is
        /// never null when they run.
        /// </summary>
        private ShortCutConfig shortcutConfig;
        #endregion

        #region 构造函数
        public ShortCutConfigService()
        {
            InitializeComponent();

            shortcutConfig = new ShortCutConfig();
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

        #endregion

        #region GetPopedomList()
        /// <summary>
        /// 快捷键菜单选择 权限列表
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="dataXml">返回的权限数据List</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns>成功或者失败</returns>
        public virtual bool GetPopedomList(string userId, out string dataXml, out string errMsg)
        {
            // Both outputs are cleared first. C# requires GetPopedomList to assign its own out
            // parameters, so the caller receives the values it writes.
            dataXml = null;
            errMsg = null;

            return shortcutConfig.GetPopedomList(userId, out dataXml, out errMsg);
        }
        #endregion

        #region GetShortcutData()
        /// <summary>
        /// 根据模块获取快捷菜单信息
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="dataXml">返回的快捷操作菜单</param>
        /// <param name="errMsg">返回的错误信息</param>
        /// <returns>成功或者失败</returns>
        public virtual bool GetShortcutData(string userId, out string dataXml, out string errMsg)
        {
            // Same pattern as GetPopedomList. userId is passed on unchecked, so a null or empty id
            // is handled by ShortCutConfig.
            dataXml = null;
            errMsg = null;

            return shortcutConfig.GetShortcutData(userId, out dataXml, out errMsg);
        }
        #endregion

        #region SaveShortcutConfig()
        /// <summary>
        /// 保存快捷操作菜单
        /// </summary>
        /// <param name="userId">用户编号</param>
        /// <param name="configXml">快捷操作菜单xml数据</param>
        /// <param name="errMsg">返回的错误信息</param>
        /// <returns>成功或者失败</returns>
        public virtual bool SaveShortcutConfig(string userId, string configXml, out string errMsg)
        {
            // errMsg is the only output here, and configXml reaches ShortCutConfig exactly as
            // received.
            errMsg = null;

            return shortcutConfig.SaveShortcutConfig(userId, configXml, out errMsg);
        }

        #endregion
    }
}
