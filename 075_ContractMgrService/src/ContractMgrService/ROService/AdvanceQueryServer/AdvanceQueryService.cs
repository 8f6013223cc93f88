using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.AdvanceQueryServer
{
	/// <summary>
	/// Registers the service under "AdvanceQueryService" with its activator and invoker types.
	/// </summary>
	[Service(Name="AdvanceQueryService", ActivatorClass=typeof(AdvanceQueryService_Activator), InvokerClass=typeof(AdvanceQueryService_Invoker))]
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
	public class AdvanceQueryService : Service, IAdvanceQueryService
	{
		#region RemObjects SDK 发生器代码
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// One AdvanceQuery per service instance; every method here delegates to it.
		/// </summary>
		AdvanceQuery advanceQuery;

		public AdvanceQueryService()
		{
			//
			// RemObjects SDK: Basic initialization of this object.
			//
			InitializeComponent();
			// Created in the constructor so every call below can rely on it being non-null.
			advanceQuery = new AdvanceQuery();
		}

		/// <summary>
		/// 供发生器使用的变量.
		/// 此处无需内容。
		/// </summary>
		/// 
		/// <remarks>
		/// RemObjects SDK 开发人员手记:
		/// 如果您的对象需要任何 RemObjects SDK 以外的对象，
		/// 可在此处 InitializeComponent() 中初始化。
		/// 若仅需在运行时使用这些对象，请在此处完成。
		/// 若要在设计 SDK 类时使用，则下列对象必须发自 System.ComponentModel.Component（如 System.ComponentModel.Timer）。
		/// 对各其它类，一般不需要此操作。
		/// </remarks>
		private void InitializeComponent()
		{

		}


		/// <summary>
		/// 释放所有正使用的资源。
		/// 此处无需内容。
		/// </summary>
		protected override void Dispose( bool aDisposing )
		{
			if (aDisposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( aDisposing );
		}

		#endregion

		#region IAdvanceQueryService 成员

		/// <summary>
		/// 添加项目
		/// </summary>
		/// <param name="code">项目代码</param>
		/// <param name="userID">用户编码</param>
		/// <param name="methodName">创建项目所使用的方法名称</param>
		/// <param name="xmlCondition">创建项目所使用的查询条件(XML格式)</param>
		/// <param name="xmlOrderOption">创建项目所使用的排序选项(XML格式)</param>
		/// <param name="description">项目描述</param>
		/// <param name="tableName">表格名称</param>
		/// <param name="isOpen">项目是否公开</param>
		/// <param name="errMsg">输出错误代码</param>
		/// <returns>操作是否成功,布尔类型</returns>
		public virtual bool AddProject(string code, string userID, string methodName, string xmlCondition, string xmlOrderOption, string description,string tableName, bool isOpen, out string errMsg)
		{
			// Arguments pass through unchanged in the same order; validation and storage happen in
			// AdvanceQuery.
			return advanceQuery.AddProject(code,userID,methodName,xmlCondition,xmlOrderOption,description,tableName,isOpen, out errMsg);
		}

		/// <summary>
		/// 删除项目,删除创建该项目所用的方法
		/// </summary>
		/// <param name="code">项目代码</param>
		/// <param name="errMsg">输出错误代码</param>
		/// <returns>操作是否成功,布尔类型</returns>
		public virtual bool DeleteProject(string code, out string errMsg)
		{
			// Deletes the project identified by code; the outcome and any error come back from
			// AdvanceQuery.
			return advanceQuery.DeleteProject(code, out errMsg);
		}

		/// <summary>
		/// 获取某个项目
		/// </summary>
		/// <param name="code">项目代码</param>
		/// <param name="dataXml">数据集</param>
		/// <param name="errMsg">输出错误代码</param>
		/// <returns>操作是否成功,布尔类型</returns>
		public virtual bool GetProject(string code, out string dataXml, out string errMsg)
		{
			// The project data comes back as XML in dataXml.
			return advanceQuery.GetProject(code,out dataXml,out errMsg);
		}

		/// <summary>
		/// 修改某个项目
		/// </summary>
		/// <param name="code">项目代码</param>
		/// <param name="userID">用户名</param>
		/// <param name="methodName">创建项目所使用的方法名称</param>
		/// <param name="xmlCondition">创建项目所使用的查询条件(XML格式)</param>
		/// <param name="xmlOrderOption">创建项目所使用的排序选项(XML格式)</param>
		/// <param name="description">项目描述</param>
		/// <param name="tableName">表格名称</param>
		/// <param name="isOpen">项目是否公开</param>
		/// <param name="errMsg">输出错误代码</param>
		/// <returns>操作是否成功,布尔类型</returns>
		public virtual bool ModifyProject(string code, string userID, string methodName, string xmlCondition, string xmlOrderOption, string description, string tableName, bool isOpen, out string errMsg)
		{
			// Takes the same argument list as AddProject, so both must change together.
			return advanceQuery.ModifyProject(code, userID, methodName, xmlCondition, xmlOrderOption, description,tableName, isOpen, out errMsg);
		}

		/// <summary>
		/// 根据用户ID,获取项目
		/// </summary>
		/// <param name="userID">用户ID</param>
		/// <param name="viewName">显示控件名称</param>
		/// <param name="dataXml">数据集</param>
		/// <param name="errMsg">输出错误代码</param>
		/// <returns>操作是否成功,布尔类型</returns>
		public virtual bool GetProjectByUserID(string userID, string viewName, out string dataXml, out string errMsg)
		{
			// Filters saved projects by user and by the view the query was built for.
			return advanceQuery.GetProjectByUserID(userID, viewName,out dataXml,out errMsg);
		}

		/// <summary>
		/// 获得表结构
		/// </summary>
		/// <param name="tableName">表名</param>
		/// <param name="dataXml">数据集</param>
		/// <param name="errMsg">输出错误代码</param>
		/// <returns></returns>
		public virtual bool GetTableSchema(string tableName, out string dataXml, out string errMsg)
		{
			// Same method name as the caption service's GetTableSchema, but a separate
			// implementation behind a different service.
			return advanceQuery.GetTableSchema(tableName,out dataXml,out errMsg);
		}

		#endregion
	}
}
