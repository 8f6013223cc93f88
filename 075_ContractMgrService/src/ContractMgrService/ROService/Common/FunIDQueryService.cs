using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using System.ComponentModel;
using ContractMgrService.ROService.Common;
using System.Data;

namespace ContractMgrService.ROService.Common
{
	/// <summary>
	/// FunIDQueryService 的摘要说明。
	/// </summary>
	[Service(Name = "FunIDQueryService", InvokerClass = typeof(FunIDQueryService_Invoker), ActivatorClass = typeof(FunIDQueryService_Activator))]
	[StandardClassFactory]
	public class FunIDQueryService : RemObjects.SDK.Server.Service, IFunIDQueryService
	{
		private System.ComponentModel.Container components;
		private FunIDQuery funidQuery;

		/// <summary>
		/// Each service instance owns its own FunIDQuery, so this class shares no query state
		/// between instances.
		/// </summary>
		public FunIDQueryService()
		{
			InitializeComponent();
			funidQuery = new FunIDQuery();
		}
		#region Component Designer generated code

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
		}

		/// <summary>
		/// components is released only when disposing explicitly and only if it was created.
		/// base.Dispose always runs.
		/// </summary>
		protected override void Dispose( bool aDisposing )
		{
			if(aDisposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( aDisposing );
		}
		#endregion

		#region IFunIDQueryService 成员

        
        /// <summary>
        /// 根据task编码返回表结构xml
        /// </summary>
        /// <param name="funId">功能编码</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual bool GetTableSchemaXml(int funId, out string dataXml, out string errMsg)
		{
			// Every method here passes its arguments straight to FunIDQuery and returns its result
			// and out values unchanged. No exception is caught at this level, so failures reach
			// the caller as exceptions, not as false.
			return funidQuery.GetTableSchemaXml(funId, out dataXml, out errMsg);
		}
        /// <summary>
        /// 根据tid编码返回表excel模板.
        /// </summary>
        /// <param name="funcode">功能编码</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual bool GetExcelTempleXml(int funcode, out string dataXml, out string errMsg)
		{
			return funidQuery.GetExcelTempleXml(funcode,out dataXml,out errMsg);
		}

        /// <summary>
        /// 根据funId值返回 DataSet 数据XML字符串。
        /// </summary>
        /// <param name="funId">功能编码</param>
        /// <param name="keyValue">关键字值(为空返回空模式，否则按关键字查找)</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual bool GetTableDataXml(int funId, string keyValue, out string dataXml, out string errMsg)
		{
			return funidQuery.GetTableDataXml(funId, keyValue, out dataXml, out errMsg);
		}
        /// <summary>
        /// 根据视图编码返回视图结构Xml
        /// </summary>
        /// <param name="funId">视图功能编码</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual bool GetViewSchemaXml(int funId, out string dataXml, out string errMsg)
		{
			return funidQuery.GetViewSchemaXml(funId, out dataXml, out errMsg);
		}

        /// <summary>
        /// 根据funId值返回 DataSet 数据XML字符串。
        /// </summary>
        /// <param name="funId">功能编码</param>
        /// <param name="keyValue">关键字值(为空返回空模式，否则按关键字查找)</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual  bool GetViewDataXml(int funId, string keyValue, out string dataXml, out string errMsg)
		{
			return funidQuery.GetViewDataXml(funId, keyValue, out dataXml, out errMsg);
		}
        /// <summary>
        /// 根据funId值返回 DataSet 数据XML字符串。
        /// </summary>
        /// <param name="funId">功能编码</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual  bool GetKeyDataXml(int funId, out string dataXml, out string errMsg)
		{
			return funidQuery.GetKeyDataXml(funId,out dataXml, out errMsg);
		}

        /// <summary>
        /// 保存自定义页面Url
        /// </summary>
        /// <param name="sUrl">自定义页面</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual  bool SavePageUrl(string sUrl)
		{
			return funidQuery.SavePageUrl(sUrl);
		}

        /// <summary>
        /// 删除自定义页面Url
        /// </summary>
        /// <param name="sUrl">删除自定义页面</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual  bool DeletePageUrl(string sUrl)
		{
			return funidQuery.DeletePageUrl(sUrl);
		}

        /// <summary>
        /// 根据自定义页面Url查询是否存在
        /// </summary>
        /// <param name="sUrl">自定义页面</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual  bool GetPageUrl(string sUrl)
		{
			return funidQuery.GetPageUrl(sUrl);
		}

        /// <summary>
        /// 自动编号
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="keyFieldName">关键字段</param>
        /// <param name="autoID">自动编号值</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual bool CreateAutoID(string tableName, string keyFieldName, out string autoID, out string errMsg)
        {
           // errMsg is always empty here. A failed CreateAutoID shows only in the return value and
           // autoID.
           errMsg="";
           return funidQuery.CreateAutoID(tableName, keyFieldName, out  autoID);
        }
        /// <summary>
        /// 根据funId值返回 DataSet 数据XML字符串及视图名称
        /// </summary>
        /// <param name="funId">功能编码</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="viewName">服务器端返回主表名称</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual bool GetSchemaXmlAndViewName(int funId, out string dataXml,out string viewName, out string errMsg)
        {
            // The exposed name GetSchemaXmlAndViewName maps to GetViewSchemaAndViewName. The view
            // name comes back through viewName.
            return funidQuery.GetViewSchemaAndViewName(funId, out dataXml,out viewName, out errMsg);

        }

        /// <summary>
        /// 根据funId值返回 DataSet 数据XML字符串。
        /// </summary>
        /// <param name="funId">功能编码</param>
        /// <param name="fieldName">关键字字段名</param>
        /// <param name="fieldValue">关键字字段值</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public virtual bool GetTableData(int funId, string fieldName,string fieldValue, out string dataXml, out string errMsg)
        {
            // Unlike GetTableDataXml above, this uses the overload that filters by a caller-chosen
            // field name and value, not by the key.
            return funidQuery.GetTableDataXml(funId, fieldName, fieldValue, out dataXml, out errMsg);
	    }

        #endregion
	}
}
