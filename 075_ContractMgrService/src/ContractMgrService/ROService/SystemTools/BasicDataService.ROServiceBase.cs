/*
 * Server implementation of IBasicDataService. Every method forwards to the shared
 * BasicDataEntity.Instance, turns DataSet results into XML with XmlHelper.GetXmlFromDataSet, and
 * parses incoming XML with XmlHelper.ReadDataSetFromText. Each returns a bool with out strings
 * that start empty. Exceptions are caught and reported as a fixed prefix plus ex.Message, without
 * going through ExceptionHandler. Read methods set true themselves once conversion succeeds, while
 * write methods return whatever the entity reports, together with its errMsg.
 */
using System;
using RemObjects.SDK;
using System.Data;
using ContractMgrService.ROService.Common;
using MinoLix.BL.ROService.Configration.ShortCutConfigServer;
using ContractMgrService.ROService.SystemTools;
namespace ContractMgrService.ROService.SystemTools {
    /// <summary>
    /// BasicDataSrv 的摘要说明
    /// 页面生成代码必需的数据的操作方法
    /// </summary>
    [Info("开发者甲", "2011-04-19", "页面生成代码必需的数据的操作方法")]
    public partial class BasicDataService : ROServiceBase, IBasicDataService {

        #region IBasicDataService 成员

        [Info("开发者甲", "2011-04-20", "下拉列表全部值获取")]
        bool IBasicDataService.GetDataBaseList(string strLanguage, out string strDataXml, out string strErrMessage) {
            bool result = false;
            strDataXml = "";
            strErrMessage = "";
            try {
                // The language is set on the shared singleton rather than passed as an argument,
                // so this assignment must come before GetDataBaseList.
                BasicDataEntity.Instance.Language = strLanguage;
                DataSet ds = BasicDataEntity.Instance.GetDataBaseList();
                strDataXml = MinoLix.Util.Serializer.XmlHelper.GetXmlFromDataSet(ds);
                result = true;
            } catch (System.Exception ex) {
                strErrMessage = "错误：" + ex.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// This member is public rather than an explicit interface implementation, so it can also
        /// be called directly on a BasicDataService reference. Its body matches GetBaseDataXml
        /// apart from the name of the out string.
        /// </summary>
        [Info("开发者甲", "2011-04-20", "获取下拉列表值")]
        public bool GetBaseControlDataXml(string strTable, out string strControlXml, out string strErrMessage) {
            bool result = false;
            strControlXml = "";
            strErrMessage = "";
            try {
                DataSet ds = BasicDataEntity.Instance.GetBasicDataList(strTable);
                strControlXml = MinoLix.Util.Serializer.XmlHelper.GetXmlFromDataSet(ds);
                result = true;
            } catch (System.Exception ex) {
                // result stays false here because it is only set to true after the XML has been
                // produced.
                strErrMessage = "错误：" + ex.Message;
            }
            return result;
        }


        [Info("开发者甲", "2011-04-20", "获取基础数据列表")]
        bool IBasicDataService.GetBaseDataXml(string strTable, out string strDataXml, out string strErrMessage) {
            bool result = false;
            strDataXml = "";
            strErrMessage = "";
            try {
                DataSet ds = BasicDataEntity.Instance.GetBasicDataList(strTable);
                strDataXml = MinoLix.Util.Serializer.XmlHelper.GetXmlFromDataSet(ds);
                result = true;
            } catch (System.Exception ex) {
                strErrMessage = "错误：" + ex.Message;
            }
            return result;
        }


        [Info("开发者甲", "2011-04-21", "已测界面按钮保存基础数据灰化")]
        bool IBasicDataService.UnCheckedData(string strTableName, string strKeyField, string strKeyFieldVal, out string strErrMessage) {
            bool result = false;
            strErrMessage = "";
            try {
                // The entity's own false and errMsg reach the caller unchanged. An exception
                // replaces errMsg with the prefixed message, and result keeps its initial false.
                result = BasicDataEntity.Instance.UnCheckedDataByName(strTableName, strKeyField, strKeyFieldVal, out strErrMessage);
            } catch (System.Exception ex) {
                strErrMessage = "错误：" + ex.Message;
            }
            return result;
        }


        [Info("开发者甲", "2011-04-24", "获取特殊基础数据信息")]
        bool IBasicDataService.GetBaseDataContent(string tableName, string keyField, string keyValue, out string outXml, out string errMsg) {
            bool result = false;
            outXml = "";
            errMsg = "";
            try {
                // Returns true whenever the entity returns and the DataSet converts, whether or
                // not any row matched keyField and keyValue.
                DataSet ds = BasicDataEntity.Instance.GetBaseDataContent(tableName, keyField, keyValue);
                outXml = MinoLix.Util.Serializer.XmlHelper.GetXmlFromDataSet(ds);
                result = true;
            } catch (System.Exception ex) {
                errMsg = "错误：" + ex.Message;
            }
            return result;
        }



        [Info("开发者甲", "2011-04", "添加日历明细信息")]
        bool IBasicDataService.AddSpecialBaseData(string tableName, string specialDataXml, out string errMsg) {
            bool result = false;
            errMsg = "";
            try {
                // The XML is parsed inside the try, so malformed specialDataXml ends as false with
                // the prefixed parse error instead of an exception reaching the client.
                result = BasicDataEntity.Instance.AddSpecialBaseData(tableName, MinoLix.Util.Serializer.XmlHelper.ReadDataSetFromText(specialDataXml), out errMsg);
            } catch (System.Exception ex) {
                errMsg = "错误：" + ex.Message;
            }
            return result;

        }

        [Info("开发者甲", "2011-04", "修改日历明细信息")]
        bool IBasicDataService.UpdateSpecialBaseData(string tableName, string keyFieldName, string keyValue, string specialDataXml, out string errMsg) {
            bool result = false;
            errMsg = "";
            try {
                // keyFieldName and keyValue identify the row to change. The same parse-inside-try
                // rule as AddSpecialBaseData applies to specialDataXml.
                result = BasicDataEntity.Instance.UpdateSpecialBaseData(tableName, keyFieldName, keyValue, MinoLix.Util.Serializer.XmlHelper.ReadDataSetFromText(specialDataXml), out errMsg);
            } catch (System.Exception ex) {
                errMsg = "错误：" + ex.Message;
            }
            return result;

        }

        [Info("开发者甲", "2011-04", "删除日历明细信息")]
        bool IBasicDataService.DelSpecialBaseData(string tableName, string keyFieldName, string keyValue, out string errMsg) {
            bool result = false;
            errMsg = "";
            try {
                result = BasicDataEntity.Instance.DelSpecialBaseData(tableName, keyFieldName, keyValue, out errMsg);
            } catch (System.Exception ex) {
                errMsg = "错误：" + ex.Message;
            }
            return result;

        }

        #endregion


        /// <summary>
        /// 已测界面按钮保存基础数据实现方案(合并基础数据功能)
        /// </summary>
        /// <param name="Tabname"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        [Info("开发者乙", "2011-05-20", "已测界面按钮保存基础数据实现方案(合并基础数据功能)")]
        bool IBasicDataService.SaveFormBaseDataInputUIControl(string Tabname, string dataXml, out string errMsg) {
            bool result = false;
            errMsg = "";
            try {
                // dataXml is passed on as raw text, whereas the special-data methods parse their
                // XML into a DataSet here first.
                result = BasicDataEntity.Instance.SaveFormBaseDataInputUIControl(Tabname, dataXml, out errMsg);
            } catch (System.Exception ex) {
                errMsg = "错误：" + ex.Message;
            }
            return result;

        }

    }
}
