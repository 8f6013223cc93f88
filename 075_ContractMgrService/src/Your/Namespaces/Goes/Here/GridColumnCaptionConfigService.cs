/*
 * RemObjects SDK service that exposes grid column caption and view configuration operations to
 * remote clients. Every public operation is a virtual pass-through to the
 * GridColumnCaptionConfigServer held in GCCS: arguments go down unchanged, and the success flag,
 * dataXml and errMsg come straight back. The Service attribute registers the name
 * GridColumnCaptionConfigService together with its invoker and activator types.
 * StandardClassFactory has the SDK build a new service instance for each call, so each request
 * works with its own GCCS object. The component container and Dispose override follow the designer
 * pattern.
 */
using System.Web;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService;
using ContractMgrService.ROService.Logic;
using ContractMgrService.ROService.Logic.GridColumnCaptionConfigServer;

namespace Your.Namespaces.Goes.Here
{
	/// <summary>
	/// 此服务用于实现网格自定义标题
	/// </summary>
	[StandardClassFactory]
	[Service(Name = "GridColumnCaptionConfigService", InvokerClass = typeof(GridColumnCaptionConfigService_Invoker), ActivatorClass = typeof(GridColumnCaptionConfigService_Activator))]
    public class GridColumnCaptionConfigService : Service, IGridColumnCaptionConfigService, IROService
    {
    	/// <summary>
    	/// Stays null after construction because InitializeComponent adds nothing, and Dispose
    	/// checks it before use.
    	/// </summary>
    	private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created by the field initializer before the constructor body runs and shared by all
        /// operations of this instance.
        /// </summary>
        private GridColumnCaptionConfigServer GCCS = new GridColumnCaptionConfigServer();

        public GridColumnCaptionConfigService()
        {
            InitializeComponent();
        }
        #region Component Designer generated code
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Releases the container only when disposing explicitly and the container exists, and then
        /// always lets the Service base class dispose its own resources.
        /// </summary>
        protected override void Dispose(bool aDisposing) 
        {
        	if (aDisposing && (components != null))
        	{
        		components.Dispose();
        	}
        	base.Dispose(aDisposing);
        }
       
        /// <summary>
        /// 更新明细网格视图名称
        /// </summary>
        /// <param name="funId">功能树码</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="updateLanguageField">更新语言字段</param>
        /// <param name="languageFieldValue">语言字段值</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否更新成功</returns>
        public virtual bool UpdateDetailGridViewCaption(int funId, string fieldName, string updateLanguageField,
			                                            string languageFieldValue, out string errMsg)
        {
            // errMsg is the server class's out value passed through; this layer adds no validation
            // or exception handling, so an exception from GCCS propagates to the SDK.
            return GCCS.UpdateDetailGridViewCaption(funId, fieldName, updateLanguageField, languageFieldValue, out errMsg);
        }

        /// <summary>
        /// 更新主单据网格显示视图
        /// </summary>
        /// <param name="funId">功能树码</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="updateLanguageFieldName">网格表头语言字段名</param>
        /// <param name="fieldLanguageCaption">语言标题内容</param>
        /// <param name="allowSearch">是否允许查询</param>
        /// <param name="serialNumber">字段序号</param>
        /// <param name="errMsg">系统消息</param>
        /// <returns>是否更新成功</returns>
        public virtual bool UpdateMainGridViewCaption(int funId, string fieldName,
                                                      string updateLanguageFieldName, string fieldLanguageCaption, 
                                                      bool allowSearch, int serialNumber, out string errMsg)
        {
            // Forwards all six inputs in declared order, so allowSearch and serialNumber reach the
            // server untouched.
            return GCCS.UpdateMainGridViewCaption(funId, fieldName, updateLanguageFieldName, 
                                                  fieldLanguageCaption, allowSearch, serialNumber, out errMsg);
        }

        /// <summary>
        /// 修改单个明细网格
        /// </summary>
        /// <param name="funId">功能树码</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="updateLanguageFieldName">更新所属语言栏位</param>
        /// <param name="languageFieldValue">语言栏位的值</param>
        /// <param name="fieldVisibility">字段栏位的可见性</param>
        /// <param name="fieldReadOnly">字段栏位的只读性</param>
        /// <param name="fieldMustFill">字段栏位的必要性</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public virtual bool UpdataDetailVindicatorGridColumnCaption(int funId, string fieldName, string updateLanguageFieldName,
											                         string languageFieldValue, bool fieldVisibility, bool fieldReadOnly, 
											                         bool fieldMustFill, out string errMsg)
        {
            // The visibility, read-only and required flags go through in that order, so swapping
            // arguments here would set the wrong property without any error.
            return GCCS.UpdataDetailVindicatorGridColumnCaption(funId, fieldName, updateLanguageFieldName, languageFieldValue, fieldVisibility, fieldReadOnly, fieldMustFill, out errMsg);
        }

        /// <summary>
        /// 获取表结构
        /// </summary>
        /// <param name="tableOrViewName">表名或视图名</param>
        /// <param name="dataXml">包含对应表结构的DataSet的Xml</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否获取成功</returns>
        public virtual bool GetTableSchema(string tableOrViewName, out string dataXml, out string errMsg)
        {
            // dataXml and errMsg are taken directly from GCCS with no conversion.
            return GCCS.GetTableSchema(tableOrViewName, out dataXml, out errMsg);
        }

        #region 方法改为通过传入actionDataXml实现

        /// <summary>
        /// 更新主单据网格显示视图(通过actionDataXml给出修改数据)
        /// </summary>
        /// <param name="funId">功能树码</param>
        /// <param name="language">语言标识</param>
        /// <param name="modifyDataXml">基础视图修改数据XML</param>
        /// <param name="errMsg">系统消息</param>
        /// <returns>是否更新成功</returns>
        public virtual bool UpdateMainGridViewCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg)
        {
            // The XML variants take funId, a language identifier and one modifyDataXml string in
            // place of per-field arguments, and reading that XML is left to GCCS.
            return GCCS.UpdateMainGridViewCaptionByDataXml(funId, language, modifyDataXml, out errMsg);
        }

        /// <summary>
        /// 修改单个明细网格(通过actionDataXml给出修改数据)
        /// </summary>
        /// <param name="funId">功能树码</param>
        /// <param name="language">语言标识</param>
        /// <param name="modifyDataXml">基础视图修改数据XML</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public virtual bool UpdateDetailGridViewCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg)
        {
            // Detail counterpart of the main-grid XML update, with identical parameters.
            return GCCS.UpdateDetailGridViewCaptionByDataXml(funId, language, modifyDataXml, out errMsg);
        }

        /// <summary>
        /// 修改单个明细网格(通过actionDataXml给出修改数据)
        /// </summary>
        /// <param name="funId">功能树码</param>
        /// <param name="language">语言标识</param>
        /// <param name="modifyDataXml">基础视图修改数据XML</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public virtual bool UpdataDetailVindicatorGridColumnCaptionByDataXml(int funId, string language, string modifyDataXml, out string errMsg)
        {
            // Shares the summary text of the method above but calls the separate
            // UpdataDetailVindicatorGridColumnCaptionByDataXml on GCCS.
            return GCCS.UpdataDetailVindicatorGridColumnCaptionByDataXml(funId, language, modifyDataXml, out errMsg);
        }

        /// <summary>
        /// 升级视图字段
        /// </summary>
        /// <param name="funId">功能树码</param>
        /// <param name="viewName">视图名称</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public virtual bool UpgradeViewField(int funId, string viewName, out string errMsg)
        {
            // Sends only funId and the view name, and GCCS decides which view fields change.
            return GCCS.UpgradeViewField(funId, viewName, out errMsg);
        }
        #endregion

        #region 明细UI信息控制

        /// <summary>
        /// 获取明细网格UI控制数据(可用于前端配置维护)
        /// </summary>
        public virtual bool GetFormDetailGridUIControlData(string language, int funId, out string dataXml, out string errMsg)
        {
            // language comes before funId here, the reverse of the XML update methods, so callers
            // must keep that order.
            return GCCS.GetFormDetailGridUIControlData(language, funId, out dataXml, out errMsg);
        }
        #endregion

        #region 获取表或视图配置
        /// <summary>
        /// 获取表或视图配置
        /// </summary>
        /// <param name="language">语言标识</param>
        /// <param name="viewName">视图名称</param>
        /// <param name="isDetail">true：明细网格，false：主网格</param>
        /// <param name="dataXml">配置列表</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public virtual bool GetSysBaseViewFindConfigData(string language, string viewName, bool isDetail, out string dataXml, out string errMsg)
        {
            // Keyed by view name rather than funId, and the configuration XML and errMsg are
            // GCCS's out values passed back unchanged.
            return GCCS.GetSysBaseViewFindConfigData(language, viewName, isDetail, out dataXml, out errMsg);
        }
        #endregion
    }
}
