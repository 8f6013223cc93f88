/*
 * Builds one record of a function's main table for the client, in one of two ways. Set Gnid,
 * KeyFieldValue, UserID, IsAppending and OpenMode, call DoDataAssembly, then read EMModuleDataSet.
 * When not appending, the record loaded for the key is kept. When appending, a blank row is
 * ensured and then filled in this order: system auto values, a "自动编号" key placeholder, the
 * currency, the user's stored form defaults, then the owner and the dates. CopyAdd in either mode
 * stamps the current user and time onto row 0, and both paths end by loading extension info.
 */
using System;
using System.IO;
using System.Data;
using ContractMgrService.Logic;
using ContractMgrService.ROService.Common;
using MinoLix.Common.EmException;
using MinoLix.DataBaseClient;
using MinoLix.DataCache;
using MinoLix.GeneralService;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;

namespace ContractMgrService.ROService
{
	/// <summary>
	/// 数据域封装类。
	/// </summary>
	internal class AssemblyData
	{
		#region 属性字段

        /// <summary>
        /// Used only by FillDefaultValue, which looks up the SysModuleList entry whose FunctionID
        /// equals gnid and takes its DataTableName.
        /// </summary>
        private DataCacheFactory dataCache;
        /// <summary>
        /// Created in the constructor; FillDefaultValue uses it to read the stored defaults and to
        /// deserialize them.
        /// </summary>
        private IEMDataAccess dataAccess;
        /// <summary>
        /// Chooses which branch DoDataAssembly takes: false keeps the loaded record, true prepares
        /// a new one.
        /// </summary>
        private bool isAppending;
        /// <summary>
        /// 得到或设置当前用户编号。
        /// </summary>
        private string userID = null;
        /// <summary>
        /// 得到或设置当前用户编号。
        /// </summary>
        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }

        /// <summary>
        /// 执行查询所需的功能ID。
        /// </summary>
        private int gnid;
        /// <summary>
        /// 获取或设置执行查询所需的功能ID。
        /// </summary>
        public int Gnid
        {
            get { return gnid; }
            set { gnid = value; }
        }

        /// <summary>
        /// 得到或设置输入关键字的值。
        /// </summary>
        private object keyFieldValue;
        /// <summary>
        /// 得到或设置输入关键字的值。
        /// </summary>
        public object KeyFieldValue
        {
            get { return keyFieldValue; }
            set { keyFieldValue = value; }
        }

        /// <summary>
        /// 兼容流程的界面
        /// </summary>
        private BusinessData moduleDataSet;
        /// <summary>
        /// Null until DoDataAssembly runs; each call replaces it with a new BusinessData for the
        /// current gnid.
        /// </summary>
        public BusinessData EMModuleDataSet
        {
            get { return moduleDataSet; }
        }

        /// <summary>
        /// 得到或设置当前用户所选择的语言。
        /// </summary>
        private string language;
        /// <summary>
        /// 得到或设置当前用户所选择的语言。
        /// </summary>
        public string Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// DoDataAssembly compares this only with "CopyAdd"; any other value, including the default
        /// "Browse", skips the CopyAdd stamping.
        /// </summary>
        private string _OpenMode;
        /// <summary>
        /// 当前给客户端返回的组装数据打开模式
        /// </summary>
        public string OpenMode
        {
            get { return _OpenMode; }
            set { _OpenMode = value; }
        }
		#endregion

		#region 构造和析构函数
		/// <summary>
		/// Defaults to "Chinese" and "Browse"; the data access object and the cache factory are
		/// created once per instance.
		/// </summary>
		public AssemblyData()
		{
			dataAccess = ContractMgrService.ROService.Common.DataAccessCreator.Create();
            this.language = "Chinese";
		    _OpenMode = "Browse";
            dataCache = new DataCacheFactory();
		}	

		#endregion


		#region 公共方法
        /// <summary>
        /// 功能界面加载明细
        /// </summary>
        public bool IsAppending { get => isAppending; set => isAppending = value; }

        /// <summary>
        /// Loads by KeyFieldValue first, whatever the mode, so CopyAdd starts from the copied
        /// record's values.
        /// </summary>
        public void DoDataAssembly()
        {
            moduleDataSet = new BusinessData(gnid);

            //加载明细数据
            moduleDataSet.Load(KeyFieldValue, false);
            // When not appending, the loaded rows are used as they are, even when the main table
            // came back empty.
            if (!IsAppending)
            {//Browse,Update,Delete 模式获取该条记录
                if (!moduleDataSet.MainTableHasRows)
                {
                }
            }
            else//Append,CopyAdd 模式获取空白记录              
            {  if (!moduleDataSet.MainTableHasRows)
            {
                // Guarantees that row 0 exists, because the indexer writes below and
                // FillDefaultValue both write into the first row.
                moduleDataSet.MainDataSet.Tables[0].Rows.Add(moduleDataSet.MainDataSet.Tables[0].NewRow());
            }
                moduleDataSet.FillSystemAutoValue();
                if (moduleDataSet.MainTableSysModuleList != null)
                {
                    // The key gets the placeholder text instead of a value, and only when a module
                    // list entry is present.
                    moduleDataSet[moduleDataSet.MainTableSysModuleList.KeyFieldName] = "自动编号";
                }
                try
                {
                    // Any exception from this assignment is ignored, and assembly carries on.
                    moduleDataSet["货币类别"] = "人民币";
                }
                catch
                {
                }
                // Runs after the currency is set, so stored defaults can replace it, and before
                // the owner and date lines, so those always override the defaults.
                FillDefaultValue(
                    this.EMModuleDataSet,
                    this.gnid,
                    this.userID,
                    this.dataAccess
                 );
                moduleDataSet["责任人"] = userID;
                moduleDataSet["登记日期"] = Util.ToDateString(DateTime.Today);
                moduleDataSet["修改日期"] = Util.ToDateString(DateTime.Now);
                // FillOfficer runs only when a module list entry exists and allows auto-completion
                // of the composer.
                if (moduleDataSet.MainTableSysModuleList!=null&&moduleDataSet.MainTableSysModuleList.AllowAutoCompleteComposer)
                {
                    moduleDataSet.FillOfficer(userID);
                }
                //新增时调整内容
                if (_OpenMode == "CopyAdd")
                {
                    // Writes DateTime values straight into row 0, which replaces the date strings
                    // set just above; any exception here is swallowed.
                    try
                    {
                        if (moduleDataSet.MainDataSet.Tables[0].Columns.Contains("责任人"))
                            moduleDataSet.MainDataSet.Tables[0].Rows[0]["责任人"] = userID;
                        if (moduleDataSet.MainDataSet.Tables[0].Columns.Contains("登记日期"))
                            moduleDataSet.MainDataSet.Tables[0].Rows[0]["登记日期"] = DateTime.Now;
                        if (moduleDataSet.MainDataSet.Tables[0].Columns.Contains("修改日期"))
                            moduleDataSet.MainDataSet.Tables[0].Rows[0]["修改日期"] = DateTime.Now;
                    }
                    catch
                    {

                    }
                }
                moduleDataSet.LoadExtensionInfo();
                // Returns early so the non-append CopyAdd block below does not run a second time.
                return;
            }
            //修改时调整内容            
            if (_OpenMode == "CopyAdd")
            {
                // Stamps the loaded record with the current user and time; if no row was loaded,
                // Rows[0] throws and the catch ignores it.
                try
                {
                    if (moduleDataSet.MainDataSet.Tables[0].Columns.Contains("责任人"))
                        moduleDataSet.MainDataSet.Tables[0].Rows[0]["责任人"] = userID;
                    if (moduleDataSet.MainDataSet.Tables[0].Columns.Contains("登记日期"))
                        moduleDataSet.MainDataSet.Tables[0].Rows[0]["登记日期"] = DateTime.Now;
                    if (moduleDataSet.MainDataSet.Tables[0].Columns.Contains("修改日期"))
                        moduleDataSet.MainDataSet.Tables[0].Rows[0]["修改日期"] = DateTime.Now;
                }
                catch
                {

                }
            }
            moduleDataSet.LoadExtensionInfo();
        }
		/// <summary>
		/// 对主表数据集赋默认值。（目前没有预览权限）
		/// </summary>
		/// <param name="emModuleDataSet">主表数据集。</param>
		/// <param name="gnid">功能编号。</param>
		/// <param name="userID">用户编号</param>
		/// <param name="emDataAccessFactoryInf">数据访问接口。</param>
		private void FillDefaultValue(BusinessData emModuleDataSet, int gnid, string userID, IEMDataAccess emDataAccessFactoryInf)
		{
			// Fails hard when there is no main DataSet, because the copy below needs Tables[0] and
			// its first row.
			if(emModuleDataSet.MainDataSet == null)
			{
				throw new Exception("FillDefaultValue:主表为空。");
			}
            DataSet defaultTableXml;
            // Looks up the defaults per function and user; a null user is written as the literal
            // null, and quotes in the user ID are doubled.
            string strSql = "SELECT MoRenZhi FROM EMFormMoRenZhi WHERE GNID='" + gnid + "' AND USERID=" + (userID == null ? "null" : "'" + userID.Replace("'", "''") + "'");
            defaultTableXml = emDataAccessFactoryInf.GetDBDataSet(strSql);
            // With no saved defaults the main row is left as DoDataAssembly filled it.
            if (defaultTableXml.Tables[0].Rows.Count == 0)
            {
                return;
            }
            object xmlObj = defaultTableXml.Tables[0].Rows[0][0];
            // The first column of the first row must be a string; null, DBNull or any other type
            // throws.
            if (xmlObj == null || xmlObj.GetType() != typeof(string))
            {
                throw new Exception("FillDefaultValue:默认值为空。");
            }
            // Rebuilds a DataSet from the stored XML for the table that SysModuleList gives for
            // this gnid, then copies its first row onto the main table's first row.
            DataSet defaultSourceDs = DataSetCollectionSerializer.FromMainTableXml((string)xmlObj, dataCache.EMDataCache.SysModuleList.FindFirst("FunctionID",gnid).DataTableName, emDataAccessFactoryInf);

			//主表结构
			DataColumnCollection destColumns = emModuleDataSet.MainDataSet.Tables[0].Columns;
			//默认值表结构
			DataColumnCollection sourceColumns = defaultSourceDs.Tables[0].Columns;
			//主表主键字段名
			string destKeyFieldName = emModuleDataSet.MainTableSysModuleList.KeyFieldName;

            //将默认值表字段值复制到主表。
            ContractMgrService.Logic.DataSetPrimitives.CopyDataRow(destColumns, sourceColumns, emModuleDataSet.MainDataSet.Tables[0].Rows[0], defaultSourceDs.Tables[0].Rows[0]);
			//主表的关键字段赋值为“自动编号”。
			if(destColumns.Contains(destKeyFieldName))
			{
                // Reapplied after the copy, because the copied defaults may have overwritten the
                // key column.
                emModuleDataSet.MainDataSet.Tables[0].Rows[0][destKeyFieldName] = "自动编号";
            }
		}
		#endregion
    }
}
