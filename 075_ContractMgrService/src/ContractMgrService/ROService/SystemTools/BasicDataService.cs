using System.ComponentModel;
using RemObjects.SDK;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

namespace ContractMgrService.ROService.SystemTools
{
    /// <summary>
    /// Clients request the service by the Name given here. The activator class creates the service,
    /// and the invoker unpacks incoming calls into these methods. StandardClassFactory makes a new
    /// instance for each request, so basicData is not shared between calls.
    /// </summary>
    [Service(Name="BasicDataService", ActivatorClass=typeof(BasicDataService_Activator), InvokerClass=typeof(BasicDataService_Invoker))]
	[StandardClassFactory]
	public class BasicDataService : RemObjects.SDK.Server.Service, IBasicDataService, IROService
	{
        public BasicDataService()
		{
			InitializeComponent();
            // Every service method delegates to basicData, and the constructor is the only place
            // it is assigned.
            basicData = new BasicData();
		}
        BasicData basicData;
        private System.ComponentModel.Container components = null;
		private void InitializeComponent() {
		}

		/// <summary>
		/// Only the components container is released here; basicData is not disposed.
		/// </summary>
		protected override void Dispose(bool aDisposing) {
			if (aDisposing && components != null) {
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}

		/// <summary>
		/// 获取数据库列名历史数据列表（显示时，各个字段之间由“&”隔开）
		/// </summary>
        /// <param name="strLanguage">语言</param>
		/// <param name="strDataXml">输出的数据集DS</param>
		/// <param name="strErrMessage">错误信息</param>
        /// <returns>成功时返回 <code>true</code> 失败时返回 <code>false</code></returns>
        public virtual bool GetDataBaseList(string strLanguage, out string strDataXml, out string strErrMessage)
        {
            // The bool and the out strings come back from BasicData unchanged, so the success
            // rules and error texts are those of BasicData.
            return basicData.GetDataBaseList(strLanguage, out strDataXml, out strErrMessage);
        }

        /// <summary>
        /// 获取基础数据维护界面的UI界面显示的控件
        /// </summary>
        /// <param name="strTable">UI界面表名</param>
        /// <param name="strControlXml">返回的基础数据的控件数据集（XML格式字符串）</param>
        /// <param name="strErrMessage">错误信息</param>
        /// <returns>成功时返回 <code>true</code> 失败时返回<code>false</code></returns>
        public virtual bool GetBaseControlDataXml(string strTable, out string strControlXml, out string strErrMessage)
        {
            return basicData.GetBaseControlDataXml(strTable, out strControlXml, out strErrMessage);
        }

        /// <summary>
        /// 将保存的基础数据类型数据集（XML格式字符串）返回
        /// </summary>
        /// <param name="strTable">基础数据类型</param>
        /// <param name="strDataXml">返回的基础数据类型数据集（XML格式字符串）</param>
        /// <param name="strErrMessage">错误信息</param>
        /// <returns>成功时返回 <code>true</code> 失败时返回<code>false</code></returns>
        public virtual bool GetBaseDataXml(string strTable, out string strDataXml, out string strErrMessage)
        {
            return basicData.GetBaseDataXml(strTable, out strDataXml, out strErrMessage);
        }
        /// <summary>
        /// 将已选中的基础数据类型，置为未选中
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <param name="strKeyField">主键字段名</param>
        /// <param name="strKeyFieldVal">主键字段的值</param>
        /// <param name="strErrMessage">错误信息</param>
        /// <returns>成功时返回 <code>true</code> 失败时返回<code>false</code></returns>
        public virtual bool UnCheckedData(string strTableName, string strKeyField, string strKeyFieldVal, out string strErrMessage)
        {
            // strTableName and strKeyField name a table and a column, and strKeyFieldVal is the
            // value to match. All three go to BasicData as given.
            return basicData.UnCheckedData(strTableName, strKeyField, strKeyFieldVal, out strErrMessage);
        }

        /// <summary>
        /// 根据表名和主键字段的值获取一条数据的内容
        /// </summary>
        /// <param name="tableName">数据存放的表名</param>
        /// <param name="keyField">主键字段名称</param>
        /// <param name="keyValue">主键值(本例是ID号)</param>
        /// <param name="outXml">返回的数据集</param>
        /// <param name="errMsg">错误信息</param> 
        /// <returns>成功时返回 <code>true</code> 失败时返回<code>false</code></returns>
        public virtual bool GetBaseDataContent(string tableName, string keyField, string keyValue, out string outXml, out string errMsg)
        {
            return basicData.GetBaseDataContent(tableName, keyField, keyValue, out outXml, out errMsg);
        }

        /// <summary>
        /// 添加特殊的基础数据
        /// </summary>
        /// <param name="tableName">要添加数据的表</param>
        /// <param name="specialDataXml">数据的Xml字符串</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功时返回 <code>true</code> 失败时返回<code>false</code></returns>
        public virtual bool AddSpecialBaseData(string tableName, string specialDataXml, out string errMsg)
        {
            return basicData.AddSpecialBaseData(tableName, specialDataXml, out  errMsg);

        }

        /// <summary>
        /// 更新特殊的基础数据
        /// </summary>
        /// <param name="tableName">更新的数据表</param>
        /// <param name="keyFieldName">主键字段名</param>
        /// <param name="keyValue">主键值</param>
        /// <param name="specialDataXml">更新数据的xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功时返回 <code>true</code> 失败时返回<code>false</code></returns>
        public virtual bool UpdateSpecialBaseData(string tableName, string keyFieldName, string keyValue, string specialDataXml, out string errMsg)
        {
            return basicData.UpdateSpecialBaseData(tableName, keyFieldName, keyValue, specialDataXml, out errMsg);

        }

        /// <summary>
        /// 删除特殊的基础数据维护
        /// </summary>
        /// <param name="tableName">数据表</param>
        /// <param name="keyFieldName">主键字段名</param>
        /// <param name="keyValue">ID</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功时返回 <code>true</code> 失败时返回<code>false</code></returns>
        public virtual bool DelSpecialBaseData(string tableName, string keyFieldName, string keyValue, out string errMsg)
        {

            return basicData.DelSpecialBaseData(tableName, keyFieldName, keyValue, out errMsg);

        }
		/// <summary>
		/// 保存表单基础数据UI的控件信息
		/// </summary>
        /// <param name="Tabname">UI界面的表名</param>
		/// <param name="dataXml">数据集</param>
		/// <param name="errMsg">错误信息</param>
        /// <returns>成功时返回 <code>true</code> 失败时返回<code>false</code></returns>
        public virtual  bool SaveFormBaseDataInputUIControl(string Tabname, string dataXml, out string errMsg)
        {
            // This service method name differs from the BasicData method it calls
            // (SaveFormBaseDataUIControls). Renaming either one needs the other kept in mind.
            return basicData.SaveFormBaseDataUIControls(Tabname, dataXml, out errMsg);
        }
	}
}
