/*
 * Exposes contract-maintenance operations as a remote service. Each public method takes its
 * arguments from a remote call and hands them unchanged to a collaborator, then returns that
 * collaborator's bool result, with errMsg and any other outputs passed straight back. Most calls
 * go to one DataVindicateSaver created in the constructor and kept for the life of the service
 * instance. The two contract-money methods build a new DataVindicateLoader per call, and the
 * approval check builds a new DataChecker per call. Apart from parsing funId in CheckData_Approve,
 * no method here checks input or catches exceptions, so bad arguments are handled by those
 * collaborators.
 */
using ContractMgrService.ROService.DataVindicateServer;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;
using ContractMgrService.ROService.CheckDataServer;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// The attribute publishes the class as DataVindicateSaverService and binds the invoker and
    /// activator classes that route remote calls to these virtual methods. The method names and
    /// parameter lists implement IDataVindicateSaverService, so changing them breaks that contract.
    /// </summary>
    [Service(Name = "DataVindicateSaverService", InvokerClass = typeof(DataVindicateSaverService_Invoker),
        ActivatorClass = typeof(DataVindicateSaverService_Activator))]
    [StandardClassFactory]
    public class DataVindicateSaverService : Service, IDataVindicateSaverService
    {
        /// <summary>
        /// Released in Dispose only when disposal is explicit and the field is non-null.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Shared by every saver-backed method of this instance; it is assigned once in the
        /// constructor, so those methods never see it null.
        /// </summary>
        private DataVindicateSaver dataVindicateSaver;

        public DataVindicateSaverService()
        {
            InitializeComponent();

            dataVindicateSaver = new DataVindicateSaver();
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Disposes the container only when aDisposing is true, then always lets the base Service
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// Returns the saver's flag and errMsg exactly as the saver produced them.
        /// </summary>
        public virtual bool ModifySettleFlag(string code, out string errMsg)
        {
            return dataVindicateSaver.ModifySettleFlag(code, out errMsg);
        }


        /// <summary>
        /// The public name is spelled differently from the saver's ModifyPageVisitData; the public
        /// spelling is part of the service interface, so callers depend on it as written.
        /// </summary>
        public virtual bool ModfyPageVisitData(string formGUID, out string errMsg)
        {
            return dataVindicateSaver.ModifyPageVisitData(formGUID, out errMsg);
        }
        #region 增加合同可用金额

        /// <summary>
        /// contractID is forwarded untouched, so an empty or unknown id is handled by the saver.
        /// </summary>
        public virtual bool AddExcMoneyToContractMoney(string contractID, out string errMsg)
        {
            return dataVindicateSaver.AddExcMoneyToContractMoney(contractID, out errMsg);
        }
        #endregion

        #region UpdateDataAccordToXMLAndSaveHistoryData服务

        /// <summary>
        /// Passes all seven inputs to the saver in the order given. keyFieldValue is typed object,
        /// so whatever a caller sends reaches the saver unconverted, and outKeyFieldValue comes
        /// back from the saver as a string.
        /// </summary>
        public virtual bool UpdateDataAccordToXMLAndSaveHistoryData(string language, string userID, int EMGNID,
            object keyFieldValue, string mainTableXml, string detailTableXml, EMDependDataBaseOperType operType, out string outKeyFieldValue,
            out string errMsg)
        {
            return dataVindicateSaver.UpdateDataAccordToXMLAndSaveHistoryData(language, userID, EMGNID, keyFieldValue, mainTableXml,
                detailTableXml, operType, out outKeyFieldValue, out errMsg);
        }
        #endregion

        #region 展开功能--刷新展开数据
        /// <summary>
        /// funId and keyFieldVal go through unchanged; the saver decides which expanded data to
        /// refresh.
        /// </summary>
        public virtual bool RefreshExpandData(int funId, object keyFieldVal, out string errMsg)
        {
            return dataVindicateSaver.RefreshExpandData( funId,  keyFieldVal, out  errMsg);
        }
        #endregion

        #region 提交新的默认值时插入数据
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="errMsg">存储错误信息</param>
        /// <param name="userID">客户端用户编码</param>
        /// <param name="formName">客户端窗体名称</param>
        /// <param name="dataXml">数据Xml串</param>
        /// <returns>是否成功</returns>
        public virtual bool SaveDefaultValue( int funId,  string userID, string formName, string dataXml, out string errMsg)
        {
            // dataXml is forwarded as a raw string, and any parsing or validation of it happens in
            // the saver.
            return dataVindicateSaver.SaveDefaultValue(funId, userID, formName, dataXml, out errMsg);

        }
        #endregion

        #region 修改默认值
        /// <summary>
        /// 修改默认值
        /// </summary>
        /// <param name="userID">客户端用户编码</param>
        /// <param name="formName">客户端窗体名称</param>
        /// <param name="dataxml">数据Xml串</param>
        /// <param name="errMsg">存储错误信息</param>
        /// <returns>是否成功</returns>
        public virtual bool UpdateDefaultValue(int funId, string userID, string formName, string dataxml, out string errMsg)
        {
            // Same argument shape as SaveDefaultValue; dataxml again reaches the saver unparsed.
            return dataVindicateSaver.UpdateDefaultValue(funId, userID, formName, dataxml, out errMsg);
        }
        #endregion


        #region 清空默认值
        /// <summary>
        /// 清除默认值
        /// </summary>
        /// <param name="userID">客户端用户编码</param>
        /// <param name="errMsg">存储错误信息</param>
        /// <returns>是否成功</returns>
        public virtual bool DelDefaultValue(int funId,  string userID, out string errMsg)
        {
            // Only funId and userID identify what is cleared; there is no form name or data here.
            return dataVindicateSaver.DelDefaultValue(funId, userID,  out errMsg);
        }
        #endregion

        #region 合同款
        /// <summary>
        /// 加到合同款上
        /// </summary>
        /// <param name="funId">菜单ID</param>
        /// <param name="language">语言</param>
        /// <param name="keyFieldVal">主键值</param>
        /// <param name="errMsg">错误消息队列</param>
        /// <returns>是否成功</returns>
        public virtual bool AddToContractMoney(int funId, string language, string keyFieldVal, string contractId,
            out string errMsg)
        {
            // Does not use the shared saver. A DataVindicateLoader is created for this one call
            // and dropped when it returns.
            return new DataVindicateLoader().AddToContractMoney(funId, language, keyFieldVal, contractId, out errMsg);            
        }
        /// <summary>
        ///  金额变动到合同款
        /// </summary>
        /// <param name="funId">菜单ID</param>
        /// <param name="language">语言</param>
        /// <param name="keyFieldVal">主键值</param>
        /// <param name="contractId">对应合同ID</param>
        /// <param name="money">金额</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns>是否成功</returns>
        public virtual bool ModifyContractMoney(int funId, string language, string keyFieldVal, string contractId, double money,
            out string errMsg)
        {
            // money is a double and reaches the loader unrounded. Like AddToContractMoney, each
            // call gets its own loader.
            return new DataVindicateLoader().ModifyContractMoney(funId, language, keyFieldVal, contractId, money, out errMsg);
        }

        #endregion

        #region 保存PDF格式
        /// <summary>
        /// 保存PDF格式
        /// </summary>
        /// <param name="draftcode">单据编号</param>
        /// <param name="FieldValue">字段值集合</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>是否成功</returns>
        public virtual bool SavePDF(string draftcode, string userCode, object FieldValue, out string errMsg)
        {
            // Forwards to the saver's SavePdf, whose spelling differs from this public name.
            // FieldValue is typed object and is passed on unconverted.
            return dataVindicateSaver.SavePdf(draftcode, userCode, FieldValue, out errMsg);
        }
        #endregion

        #region 写入审批意见|判断当前数据是否可编辑
        public virtual bool CheckData_Approve(string funId, string SourceId, out string errMsg)
        {
            // int.Parse throws FormatException for a non-numeric funId and OverflowException for a
            // value outside Int32 range. Nothing here catches either, so the exception leaves this
            // method instead of appearing in errMsg. For example, "12" becomes 12 and is given to
            // both the DataChecker constructor and IsCheckData_Approve.
            DataChecker cs = new DataChecker(int.Parse(funId));
            return cs.IsCheckData_Approve(int.Parse(funId), SourceId, out errMsg);
        }
        #endregion

        /// <summary>
        /// returnDate stays a string here; it is not parsed as a date before the saver gets it.
        /// </summary>
        public virtual bool UpdateContractReturnDate(string contractId, string returnDate, out string errMsg)
        {
            return dataVindicateSaver.UpdateContractReturnDate(contractId, returnDate, out errMsg);
        }

        /// <summary>
        /// keyVal and returnDate are forwarded as strings, the same as in UpdateContractReturnDate.
        /// </summary>
        public virtual bool UpdateYongYinDate(string keyVal, string returnDate, out string errMsg)
        {
            return dataVindicateSaver.UpdateYongYinDate(keyVal, returnDate, out errMsg);
        }


        #region 串联单

        #region GetRelationDetailTabConfigData
        /// <summary>
        /// 获取关联明细Tab窗口配置数据
        /// </summary>
        /// <param name="funId">菜单编号</param>
        /// <param name="suzerainRelationData">主方关联配置数据</param>
        /// <param name="dispRelationData">被关联配置数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功或失败</returns>
        public virtual bool GetRelationDetailTabConfigData(int funId, string langage, out string suzerainRelationData, out string dispRelationData, out string errMsg)
        {
            // The saver fills all three outputs, both relation-data strings and errMsg.
            return dataVindicateSaver.GetRelationDetailTabConfigData(funId, langage, out suzerainRelationData, out dispRelationData, out errMsg);
        }
        #endregion


        #region GetDispRelationConfigData
        /// <summary>
        /// 获取被关联数据配置数据
        /// </summary>
        /// <param name="MainFunId">主方菜单编号</param>
        /// <param name="RelationFunId">关联方菜单编号</param>
        /// <param name="dataXml">返回的数据xml</param>
        /// <param name="errMsg">返回错误信息</param>
        /// <returns>成功或失败</returns>
        public virtual bool GetDispRelationConfigData(int MainFunId, int RelationFunId, out string dataXml, out string errMsg)
        {
            // The main and related menu ids are passed in that order; swapping them would ask for
            // a different relation.
            return dataVindicateSaver.GetDispRelationConfigData(MainFunId, RelationFunId, out dataXml, out errMsg);
        }
        #endregion

        #region GetSuzerainRelationConfig
        /// <summary>
        /// 获取关联主方数据配置
        /// </summary>
        /// <param name="MainFunId">主菜单编号</param>
        /// <param name="relationFunId">关联方菜单编号</param>
        /// <param name="dataXml">返回的xml数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功或失败</returns>
        public virtual bool GetSuzerainRelationConfig(int MainFunId, int relationFunId, out string dataXml, out string errMsg)
        {
            // Same inputs as GetDispRelationConfigData, but it fetches the main-side configuration
            // instead.
            return dataVindicateSaver.GetSuzerainRelationConfig(MainFunId, relationFunId, out dataXml, out errMsg);
        }
        #endregion


        #endregion


        #region 合同处理完成，需要修改合同的状态，需要改合同的终结标志
        /// <summary>
        /// 合同处理完成，需要修改合同的状态，需要改合同的终结标志
        /// </summary>
        public virtual bool ModifyContractWanCheng(string keyFieldVal, out string errMsg)
        {
            // keyFieldVal alone selects the contract whose status and end flag the saver updates.
            return dataVindicateSaver.ModifyContractWanCheng(keyFieldVal, out errMsg);
        }
        #endregion


        #region 执行计算表达式公用服务（执行客户端列定义的表达式）
        /// <summary>
        /// 执行计算表达式公用服务（执行客户端列定义的表达式）
        /// </summary>
        /// <param name="funId">菜单编号</param>
        /// <param name="keyFieldVal">主键值</param>
        /// <param name="userID">用户编码</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>成功或者失败</returns>
        public virtual bool ExecCalclateFieldConfig(int funId, string keyFieldVal, string userID, out string errMsg)
        {
            // keyFieldVal and userID go to the saver with funId; the saver runs the column
            // expressions defined for that menu.
            return dataVindicateSaver.ExecCalclateFieldConfig(funId, keyFieldVal,userID, out errMsg);
        }

        #endregion
    }
}
