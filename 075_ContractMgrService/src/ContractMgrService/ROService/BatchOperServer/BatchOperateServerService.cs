namespace ContractMgrService.ROService.BatchOperServer
{
	using System;
	using System.ComponentModel;
	using RemObjects.SDK;
	using RemObjects.SDK.Server;
	using RemObjects.SDK.Server.ClassFactories;
	/// <summary>
	/// Summary description for BatchOperateServerService.
	/// </summary>
	[Service("BatchOperateServerService", InvokerClass=typeof(BatchOperateServerService_Invoker), ActivatorClass=typeof(BatchOperateServerService_Activator))]
	[StandardClassFactory]
	public class BatchOperateServerService : Service, IBatchOperateServerService
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Every call is delegated to this BatchOperateServer, which is created once for each
		/// service instance.
		/// </summary>
		private BatchOperateServer batchOperateServer;
		public BatchOperateServerService()
			: base()
		{
			InitializeComponent();
			batchOperateServer = new BatchOperateServer();
		}

		#region Component Designer generated code
		
		/// <summary>
		/// Empty because no designer components are added; components stays null.
		/// </summary>
		private void InitializeComponent()
		{
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool aDisposing )
		{
			if( aDisposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			
			base.Dispose( aDisposing );
		}



		#endregion


		#region IBatchOperateServerService Members
		/// <summary>
		/// 更新数据共享列表
		/// </summary>
		/// <param name="GUID">唯一GUID用来做查询的传入参数</param>
		/// <param name="funId">功能编号</param>
		/// <param name="sharePeopleID">共享人ID</param>
		/// <param name="principalID">负责人ID</param>
		/// <param name="primaryValueList">主键值列表</param>
		/// <param name="errMsg">输出的错误信息</param>
		/// <param name="tableName">表名</param>
		/// <param name="sourceType">数据来源</param>
		/// <returns>函数是否执行成功</returns>
		public virtual bool UpdateShareData(string GUID, int funId, string sourceType, string sharePeopleID, string principalID, string tableName, string primaryValueList, out string errMsg)
		{
            // Argument order differs from the interface comments: sourceType comes third, and
            // tableName comes before primaryValueList.
            return batchOperateServer.UpdateShareData(GUID, funId,sourceType, sharePeopleID, principalID, tableName, primaryValueList,out errMsg);
		}

		/// <summary>
		/// 删除数据共享列表
		/// </summary>
		/// <param name="GUID">唯一GUID用来做查询的传入参数</param>
		/// <param name="funId">功能编号</param>
		/// <param name="tableName">原群表名</param>
		/// <param name="sharePeopleID">共享人ID</param>
		/// <param name="errMsg">输出的错误信息</param>
		/// <returns></returns>
		public virtual bool DeleteShareData(string GUID, int funId, string tableName, string sharePeopleID, out string errMsg)
		{
			return batchOperateServer.DeleteShareData(GUID, funId, tableName, sharePeopleID, out errMsg);
		}

		/// <summary>
		/// 取得人员信息Xml
		/// </summary>
		/// <param name="dataXml">输出dataXml</param>
		/// <param name="errMsg">输出的错误信息</param>
		/// <returns>函数是否执行成功</returns>
		public virtual bool GetEmployees(out string dataXml, out string errMsg)
		{
            return batchOperateServer.GetEmployees(out dataXml, out errMsg);
		}
        #endregion

        #region IBatchOperateServerService 成员

        /// <summary>
        /// 反审核  超级用户权限
        /// </summary>
        /// <param name="GUID">唯一guid</param>
        /// <param name="tablName">表名</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public virtual bool UnAuditing(string GUID, string tablName, out string errMsg)
        {
            // Reverses the audit for the records identified by GUID in tablName; the comment marks
            // it as a super user operation.
            return batchOperateServer.UnAuditing(GUID, tablName, out errMsg);
        }

        #endregion

        #region IBatchOperateServerService 成员
        /// <summary>
        /// 批量业务交接
        /// </summary>
        /// <param name="GUID">唯一标识</param>
        /// <param name="tableName">原群表名</param>
        /// <param name="principalID">负责人员工编号</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public virtual bool HandOver(string GUID, string tableName, string principalID, out string errMsg)
        { 
            return batchOperateServer.HandOver(GUID,tableName,principalID, out errMsg);
        }
        #endregion
        #region IBatchOperateServerService 成员
        /// <summary>
        /// 获取历史数据
        /// </summary>
        /// <param name="FunCode">功能编号,批量业务交接器填250</param>
        /// <param name="JSR">接收人员工编号 ,“0”则查询所有</param>
        /// <param name="bgTime">操作开始时间</param>
        /// <param name="endTime">操作结束时间</param>
        /// <param name="dataXml">结果集</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns></returns>
        public virtual bool GetHandOverLogDS(int FunCode, string JSR, DateTime bgTime, DateTime endTime, out string dataXml, out string errMsg)
        {
            // For FunCode, the documented value for the batch hand-over tool is 250. JSR "0"
            // queries every receiver, and the range runs from bgTime to endTime.
            return batchOperateServer.GetHandOverLogDS(FunCode,JSR,bgTime,endTime, out dataXml, out errMsg);
        }
        #endregion

        #region IBatchOperateServerService 成员

        /// <summary>
        /// Returns the stored hand-over detail for a single log Id.
        /// </summary>
        public virtual bool GetHandOverXml(int Id, out string dataXml, out string errMsg)
        {
            return batchOperateServer.GetHandOverXml(Id,out dataXml, out errMsg);
        }

        #endregion
    }
}
