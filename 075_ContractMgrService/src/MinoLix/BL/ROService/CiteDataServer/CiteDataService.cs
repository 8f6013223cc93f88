/*
 * Remote service that answers lookups for cited data and for department and position pick lists by
 * forwarding each call to one CiteData object built in the constructor. GetSingleCiteData and
 * GetMoreCiteData both go to CiteData.GetCiteData. They differ only in the CiteMode they pass and
 * in whether the caller can name extra fields. Each method returns a success flag, gives its data
 * back as XML in dataXml and reports problems in errMsg.
 */
namespace MinoLix.BL.ROService.CiteDataServer
{
    using System;
    using RemObjects.SDK;
    using RemObjects.SDK.Server;
    using MinoLix.BL.ROService.CiteDataServer;

    /// <summary>
    /// 引用数据
    /// </summary>
    [Service(Name = "CiteDataService", InvokerClass = typeof(CiteDataService_Invoker), ActivatorClass = typeof(CiteDataService_Activator))]
    [ClassFactories.StandardClassFactory()]
    public class CiteDataService : RemObjects.SDK.Server.Service, ICiteDataService, IROService
    {
    
        /// <summary>
        /// InitializeComponent leaves this field unassigned, so Dispose finds it null and only the
        /// base cleanup runs.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set once in the constructor, and every public method relies on it.
        /// </summary>
        private CiteData citeData = null;

        /// <summary>
        ///  引用数据表服务
        /// </summary>
        public CiteDataService()
            : base()
        {
            InitializeComponent();
            // InitializeComponent runs before citeData is created, but neither step depends on the
            // other.
            citeData = new CiteData(); ;
        }

        private void InitializeComponent()
        {
            //
            // Remoting Object : CiteDataService
            //

        }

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

        #region 引用数据选择
        /// <summary>
        /// 获取引用数据
        /// </summary>
        /// <param name="citeSourceFunId">引用数数据所在功能函数，用户查找引用数据表配置</param>
        /// <param name="initiateField">发起方字段【修改流程时，需要显示】</param>
        /// <param name="initiateFunId">发起方功能点</param>
        /// <param name="keyValueXml">选择的记录的标记值</param>
        /// <param name="dataXml">引用数据Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <param name="extFieldList">附加字段列表</param>
        /// <returns>引用数据</returns>
        public virtual bool GetSingleCiteData(int citeSourceFunId, string initiateField, int initiateFunId, string keyValueXml, string extFieldList, out string dataXml, out string errMsg)
        {
            // Single mode passes extFieldList through, so the caller can ask for extra fields in
            // the result.
            return citeData.GetCiteData(citeSourceFunId, initiateField, initiateFunId, keyValueXml, extFieldList, CiteDataHelper.CiteMode.Single, out dataXml, out errMsg);
        }
        /// <summary>
        /// 获取引用数据
        /// </summary>
        /// <param name="citeSourceFunId">引用数据所在功能函数，用户查找引用数据表配置</param>
        /// <param name="initiateField">发起方字段【修改流程时，需要显示】</param>
        /// <param name="initiateFunId">发起方功能点</param>
        /// <param name="keyValueXml">选择的记录的标记值</param>
        /// <param name="dataXml">引用数据xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>引用数据</returns>
        public virtual bool GetMoreCiteData(int citeSourceFunId, string initiateField, int initiateFunId, string keyValueXml, out string dataXml, out string errMsg)
        {
            // GetMoreCiteData has no extFieldList parameter, so string.Empty is passed in its
            // place.
            return citeData.GetCiteData(citeSourceFunId, initiateField, initiateFunId, keyValueXml, string.Empty, CiteDataHelper.CiteMode.More, out dataXml, out errMsg);
        }

        #endregion

        #region 弹出框
        /// <summary>
        /// 获取部门信息
        /// </summary>
        /// <param name="isOpen">本年度数据or历史数据</param>
        /// <param name="dataXml">部门数据</param>
        /// <param name="errMsg">获取数据过程中出现的错误日志信息</param>
        /// <returns></returns>
        public virtual bool GetDeptData(bool isOpen, out string dataXml, out string errMsg)
        {
            // The isOpen flag is passed to CiteData unchanged.
            return citeData.GetDeptDataSet(isOpen, out dataXml, out errMsg);
        }
        /// <summary>
        /// 获取人员信息
        /// </summary>
        /// <param name="isOpen">本年度数据or历史数据</param>
        /// <param name="dataXml">人员数据</param>
        /// <param name="errMsg">获取数据过程中出现的错误日志信息</param>
        /// <returns></returns>
        public virtual bool GetPositionData(bool isOpen, out string dataXml, out string errMsg)
        {
            // Position data comes from CiteData.GetPositionDataSet, which is a separate query from
            // the department one.
            return citeData.GetPositionDataSet(isOpen, out dataXml, out errMsg);
        }
        #endregion


    }
}
