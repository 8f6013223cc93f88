using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;

namespace ContractMgrService.ROService.CheckDataServer
{
	/// <summary>
	/// Registers the service under "CheckDataService" with its activator and invoker types.
	/// </summary>
	[Service(Name="CheckDataService", ActivatorClass=typeof(CheckDataService_Activator), InvokerClass=typeof(CheckDataService_Invoker))]
	[RemObjects.SDK.Server.ClassFactories.StandardClassFactory]
	public class CheckDataService : Service, ICheckDataService
	{
		#region RemObjects SDK 发生器代码
		private System.ComponentModel.Container components = null;

		public CheckDataService()
		{
			//
			// RemObjects SDK: Basic initialization of this object.
			//
			InitializeComponent();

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
			// components is only ever null in this class, because InitializeComponent adds
			// nothing, so this branch does no work.
			if (aDisposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Base disposal runs whether or not aDisposing is set.
			base.Dispose( aDisposing );
		}

		#endregion

		#region ICheckDataService 成员

		/// <summary>
		/// 判断对应的数据是否可修改(可删除)
		/// </summary>
		/// <param name="funId">功能ID</param>
		/// <param name="userCode">用户代码</param>
		/// <param name="language">带判断的字段取值的语言</param>
		/// <param name="keyFieldValue">带判断的字段的取值</param>
		/// <param name="mode">判断的方式,select 表示判断是否可以修改(可以删除);
		/// delete表示判断是否可以删除
		/// </param>
		/// <param name="wfMode">流程操作模式,可预约，upload，apprvode，disApprove，isInTransact</param>
		/// <param name="errMsg">错误信息,输出参数</param>
		/// <returns>能修改(可删除)返回True,否则返回False</returns>
		public virtual bool IsCheckDataModification(int funId, string userCode, string language, string keyFieldValue, string mode, string wfMode, out string errMsg)
		{
            // A new DataChecker is built per call with the same funId that is also passed into the
            // check.
            return new DataChecker(funId).IsCheckDataModification(funId, userCode, language, keyFieldValue, mode, wfMode, out errMsg);
		}

		#endregion

		#region ICheckDataService 成员


		/// <summary>
		/// DataChecker's constructor throws when funId is not found in the module cache. That
		/// exception is not caught here, so it reaches the caller instead of a false result.
		/// Otherwise the result is true only when no edit lock exists, the workflow check passes
		/// and the audit state allows editing.
		/// </summary>
		public virtual bool CanModifyData(int funId, string userId, string language, string keyFieldVal, out string errMsg)
		{
            // Uses the DataChecker overload without mode and wfMode.
            return new DataChecker(funId).IsCheckDataModification(funId, userId, language, keyFieldVal, out errMsg);
		}

		#endregion

		#region ICheckDataService 成员


		public virtual bool IsApproveModifyData(int funId, string keyVal, string userId, out string errMsg)
		{
			// Starts false so the result stays false unless the checker sets it.
			bool @allow = false;
			// An empty string is passed for the second argument; the method's own bool return is
			// ignored and only the out flag is used.
			new DataChecker(funId).IsCheckData_Approve(funId, "", keyVal, userId, out @allow, out errMsg);
			// This is true exactly when the workflow assistant allowed the edit; otherwise errMsg
			// carries that assistant's message.
			return @allow;
		}

		#endregion
	}
}
