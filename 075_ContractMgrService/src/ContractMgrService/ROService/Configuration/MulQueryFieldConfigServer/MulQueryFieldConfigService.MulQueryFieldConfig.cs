/*
 * Exposes the remote MulQueryFieldConfigService calls for saving and reading a user's common
 * query-field configuration and for fetching a table's field list. Each public method hands its
 * arguments to one MulQueryFieldConfig object made in the constructor. It returns that object's
 * bool result and out strings unchanged. The Service attribute ties the class to its invoker and
 * activator types by the name clients call.
 */
using System.ComponentModel;

using RemObjects.SDK.Server;
using MinoLix.Util.Str;

namespace ContractMgrService.ROService.Configuration.MulQueryFieldConfigServer
{
    /// <summary>
    /// 常用查询字段配置服务
    /// </summary>
    [Service(Name = "MulQueryFieldConfigService", InvokerClass = typeof(MulQueryFieldConfigService_Invoker), ActivatorClass = typeof(MulQueryFieldConfigService_Activator))]
    [RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
    public class MulQueryFieldConfigService : RemObjects.SDK.Server.Service, IMulQueryFieldConfigService
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created once per service instance and shared by all three calls. The service adds no
        /// checks of its own, so whatever this object returns, including false with its errMsg,
        /// reaches the caller as is.
        /// </summary>
        private MulQueryFieldConfig mulQueryFieldConfig;

        public MulQueryFieldConfigService()
        {
            InitializeComponent();
            mulQueryFieldConfig = new MulQueryFieldConfig();
        }

        private void InitializeComponent()
        {
        }


        /// <summary>
        /// Disposes the component container only on an explicit Dispose (aDisposing true).
        /// InitializeComponent adds nothing, so the container stays null and in practice only the
        /// base disposal runs.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(aDisposing);
        }

        /// <summary>
        /// 保存常用查询条件配置信息
        /// </summary>
        /// <param name="valuesList">配置信息</param>
        /// <param name="funId">功能表编号</param>
        /// <param name="userID">用户编号</param>
        /// <param name="errMsg">错误信息</param>
        public virtual bool Update(string valuesList, int funId, string userID, out string errMsg)
        {
            return mulQueryFieldConfig.Update(valuesList, funId, userID, out errMsg);
        }

        /// <summary>
        /// 获取字段选择框数据
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="dataXml">查询结果</param>
        /// <param name="errMsg">错误信息</param>
        public virtual bool GetSchema(string tableName, out string dataXml, out string errMsg)
        {
            return mulQueryFieldConfig.GetSchema(tableName, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取常用查询字段配置信息
        /// </summary>
        /// <param name="funId">功能表编号</param>
        /// <param name="userID">用户编号</param>
        /// <param name="dataXml">查询结果</param>
        /// <param name="errMsg">错误信息</param>
        public virtual bool GetConfig(int funId, string userID, out string dataXml, out string errMsg)
        {
            return mulQueryFieldConfig.GetConfig(funId,userID, out dataXml, out errMsg);
        }
    }
}
