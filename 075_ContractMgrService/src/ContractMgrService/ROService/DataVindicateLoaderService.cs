/*
 * Exposes contract-management data operations as a RemObjects SDK remote service. Every public
 * method but one passes its arguments to a DataVindicateLoader built in the constructor and
 * returns that loader's boolean result, with data and an error message handed back through out
 * parameters. The exception is UpdateExendFieldValue, which turns an XML string into a DataSet,
 * lets ExtFieldRefresherBL refresh it for a function id, and writes the XML back through a ref
 * parameter. Besides the components container, the loader is the service's only state, and each
 * instance has its own.
 */
using System;
using System.Data;
using RemObjects.SDK;
using System.Resources;
using System.Xml;
using ContractMgrService.ROService.DataVindicateServer;
using RemObjects.SDK.Server;
using RemObjects.SDK.Server.ClassFactories;

namespace ContractMgrService.ROService
{
    /// <summary>
    /// The ServiceAttribute publishes this class under the name "DataVindicateLoaderService" and
    /// names the invoker and activator classes the RemObjects server uses to dispatch incoming
    /// calls and create instances. A rename here has to be matched in those generated classes and
    /// in clients.
    /// </summary>
    [StandardClassFactory]
    [ServiceAttribute(Name="DataVindicateLoaderService",
        InvokerClass=typeof(DataVindicateLoaderService_Invoker), 
        ActivatorClass=typeof(DataVindicateLoaderService_Activator))]
    public class DataVindicateLoaderService : RemObjects.SDK.Server.Service, IDataVindicateLoaderService, RemObjects.SDK.IROService
    {
        /// <summary>
        /// No shown code assigns this field, so Dispose only passes on to the base class.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set once in the constructor and never replaced. Every forwarding method below
        /// dereferences it, so it must not be null.
        /// </summary>
        private DataVindicateLoader dataVindicator;

        /// <summary>
        /// InitializeComponent runs first, then the loader is built, so the service is fully usable
        /// as soon as construction returns.
        /// </summary>
        public DataVindicateLoaderService()
        {
            InitializeComponent();

            dataVindicator = new DataVindicateLoader();
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Disposes the container only when called from Dispose (aDisposing true) and the container
        /// exists, then always lets the base Service release its own resources.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && components != null)
                components.Dispose();
            base.Dispose(aDisposing);
        }


        public virtual bool GetDetailField(int funId, string userID, out string dataXml, out string errMsg)
        {
            return dataVindicator.GetDetailField(funId, userID, out  dataXml, out errMsg);
        }


        /// <summary>
        /// The loader takes srcID before funId, the reverse of this method's parameter order. The
        /// call reorders them so remote callers keep the service's signature.
        /// </summary>
        public virtual bool GetShareEmployeeID(int funId, string srcID, out string dataXml, out string errMsg)
        {
            return dataVindicator.GetShareEmployeeID(srcID, funId, out dataXml, out errMsg);
        }

        public virtual bool GetSuperiorID(int funId, string sortID, string stortName, out string dataXml, out string errMsg)
        {
            return dataVindicator.GetSuperiorID(funId, sortID, stortName, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取汇总的信息
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyValue"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetSumNote(int funId, string keyValue, out string data, out string errMsg)
        {
            return dataVindicator.GetSumNote(funId, keyValue, out  data, out errMsg);
        }

        public virtual bool GetTableSheetCaption(int funId, string language, out string data, out string errMsg)
        {

            return dataVindicator.GetTableSheetCaption(funId, language, out  data, out errMsg);
        }

        /// <summary>
        /// 根据用户id，获取改用户所在部门的相关的信息。
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetDeptInfo(string userID, out string data, out string errMsg)
        {
            return dataVindicator.GetDeptInfo(userID, out data, out errMsg);
        }


        /// <summary>
        /// 根据合同的id，获取合同相关的信息以及安排款项。
        /// </summary>
        /// <param name="contractID"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetContractAndArrangeMoney(string contractID, out string data, out string errMsg)
        {
            return dataVindicator.GetContractAndArrangeMoney(contractID, out data, out errMsg);
        }


        /// <summary>
        /// 获取合同相关款项的信息
        /// </summary>
        /// <param name="contractID"></param>
        /// <param name="arrangeID"></param>
        /// <param name="data"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetContractAboutMoney(string contractID, string arrangeID, out string data, out string errMsg)
        {
            return dataVindicator.GetContractAboutMoney(contractID, arrangeID, out data, out errMsg);
        }

        /// <summary>
        /// 获取合同草稿名称。
        /// </summary>
        /// <param name="draftID"></param>
        /// <param name="GUID"></param>
        /// <param name="draftName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetContractDraftFileName(string draftID, string GUID, out string draftName, out string errMsg)
        {
            return dataVindicator.GetContractDraftFileName(draftID, GUID, out draftName, out errMsg);
        }
        
        /// <summary>
        /// 锁定数据
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="srcID"></param>
        /// <param name="appID"></param>
        /// <param name="userCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool LockData(int funCode, string srcID, string appID, string userCode, out string errMsg)
        {
            // Locking takes appID as well as funCode, srcID and userCode, while UnLockData
            // identifies the lock without appID.
            return dataVindicator.LockData(funCode, srcID, appID, userCode, out errMsg);
        }

        /// <summary>
        /// 解锁数据
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="srcID"></param>
        /// <param name="userCode"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool UnLockData(int funCode, string srcID, string userCode, out string errMsg)
        {
            return dataVindicator.UnLockData(funCode, srcID, userCode, out errMsg);
        }

        /// <summary>
        /// 管理人员默认值“新增默认值、查询默认值”
        /// </summary>
        /// <param name="GNID"></param>
        /// <param name="userID"></param>
        /// <param name="defaultValue"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool ManageDefaultValue(string GNID, string userID, out string defaultValue, out string errMsg)
        {
            // The service name ManageDefaultValue maps to the loader's GetDefaultValue, with GNID
            // and userID passed through unchanged.
            return dataVindicator.GetDefaultValue(GNID, userID, out defaultValue, out errMsg);
        }



        public virtual bool GetDetailGridUIControls(int funId, out string dataXml, out string errMsg)
        {
            return dataVindicator.GetDetailGridUIControls(funId, out  dataXml, out errMsg);
        }

        /// <summary>
        /// 取得从表字段多语言名称
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="language"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetDetailFieldNameAndLanguage(int funId, string language, out string dataXml, out string errMsg)
        {
            return dataVindicator.GetDetailFieldNameAndLanguage(funId, language, out  dataXml, out errMsg);
        }


        /// <summary>
        /// 取得EM_ModuleDetailConfig表中对应的字段名
        /// </summary>
        /// <param name="detailTableName"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetModuleDetailConfigFieldName(string detailTableName, out string dataXml, out string errMsg)
        {
            return dataVindicator.GetModuleDetailConfigFieldName(detailTableName, out dataXml, out errMsg);
        }

        /// <summary>
        /// 取得EM_ModuleDetailConfig表中数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyValue"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetModuleDetailConfig(int funId, string keyValue, out string dataXml, out string errMsg)
        {
            // Forwards to the loader's GetModuleDetailConfigData, which has a different name from
            // this service method.
            return dataVindicator.GetModuleDetailConfigData(funId, keyValue, out dataXml, out errMsg);
        }

        /// <summary>
        /// 查询与所选条目关联的配置数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="fieldName">关联字段名称</param>
        /// <param name="fieldVal">关联字段值</param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetRelateConfigData(int funId, String fieldName, string fieldVal, out string dataXml, out string errMsg)
        {
            return dataVindicator.GetRelateConfigData(funId, fieldName, fieldVal, out dataXml, out errMsg);
        }

        /// <summary>
        /// 根据合同主表ID，更新合同归档状态为“合同归档”
        /// </summary>
        /// <param name="contractId"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool UpdateContractCompleteFlag(string contractId, out string errMsg)
        {
            // Forwards to the loader's ModifyContractCompleteFlag. The result and errMsg come
            // straight from that call.
            return dataVindicator.ModifyContractCompleteFlag(contractId, out errMsg);
        }

        /// <summary>
        /// 清空记录中的图片
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="keyFieldVal"></param>
        /// <param name="ImgFieldName"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool ClearImageField(int funId, string keyFieldVal, string ImgFieldName, out string errMsg)
        {
            // The loader expects the image field name before the key value, so the two strings are
            // swapped relative to this method's parameters.
            return dataVindicator.ClearImage(funId, ImgFieldName, keyFieldVal, out errMsg);
        }

    
        /// <summary>
        /// 取得word模板配置表数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetEMModuleWordTemplateConfigData(int funId, out string dataXml, out string errMsg)
        {
            return dataVindicator.GetEMModuleWordTemplateConfigData(funId, out dataXml, out errMsg);
        }

        /// <summary>
        /// 取得Html模板配置表数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetEMModuleHTMLTemplateConfigData(int funId, out string dataXml, out string errMsg)
        {
            return dataVindicator.GetEMModuleHTMLTemplateConfigData(funId, out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取徽章配置表数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool GetEMModuleBadgeConfigData(int funId, out string dataXml, out string errMsg)
        {
            return dataVindicator.GetEMModuleBadgeConfigData(funId, out dataXml, out errMsg);
        }


        public virtual bool GetSQHQData(int funId, string keyFieldVal, out string dataXml, out string errMsg)
        {
            // The service method GetSQHQData forwards to the loader's GetSPHQData with funId and
            // keyFieldVal in the same order.
            return dataVindicator.GetSPHQData(funId,keyFieldVal, out dataXml, out errMsg);
        }





        /// <summary>
        /// 根据功能号刷新记录中的扩展字段
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="DestdataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual bool UpdateExendFieldValue(int funId, ref string DestdataXml, out string errMsg)
        {
            // Unlike the forwarding methods, this one does its own work here and turns any
            // exception into a false result.
            try
            {
                // Cleared first so a successful run reports an empty message. The catch block
                // overwrites it on failure.
                errMsg = "";
                // Parses the caller's XML into a DataSet. Malformed XML throws here and lands in
                // the catch with the parser's message.
                DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(DestdataXml);
                MinoLix.BL.ExtFieldRefresher.ExtFieldRefresherBL update = new MinoLix.BL.ExtFieldRefresher.ExtFieldRefresherBL();
                // The refreshed extension-field values reach the caller only through ds, which is
                // serialized on the next line.
                update.UpdateExtData(funId, ds);
                // Assigned only after serialization succeeds, so if any earlier step throws, the
                // caller's ref string keeps its original XML.
                DestdataXml = MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(ds);
                return true;
            }
            catch (Exception ex)
            {
                // Only the exception's message crosses the wire, and the false return tells the
                // client to read it.
                errMsg = ex.Message;
                return false;
            }
        }
    }
}
