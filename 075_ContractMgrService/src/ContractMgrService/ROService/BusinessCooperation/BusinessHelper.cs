/*
 * Answers small workflow queries for business-cooperation records: whether a record's review is
 * done, whether it has been read, and the lookup lists of hasten types and shared-feedback
 * categories. Each method asks DataServer.GetKeyDataXml for one column of one table, gets XML
 * back, and (where a flag is needed) turns it into a DataSet to read the first row. The methods
 * return true on success and report failures through errMsg.
 */
using MinoLix.Common.EmException;
using System;
using System.Management;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.Customer.IAfterHandOver;

namespace ContractMgrService.ROService.BusinessCooperation
{
    /// <summary>
    /// 业务协同辅助类
    /// </summary>
    class BusinessHelper
    {
        /// <summary>
        /// Shared by HasChecked and GetShareFeedBackType. HasReaded and GetHastenType build their
        /// own DataServer.
        /// </summary>
        DataServer dataServer;
        public BusinessHelper()
        {
            dataServer = new DataServer();
        }

        /// <summary>
        /// 是否审核
        /// </summary>
        /// <param name="num"></param>
        /// <param name="isChecked"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool HasChecked(string num, out bool isChecked, out string errMsg)
        {
            // The returned bool only reports whether the query ran. The answer itself is in
            // isChecked.
            bool result = true;
            // Starts as true. A missing record, an empty table or any result other than "未处理"
            // leaves the record counted as reviewed.
            isChecked = true;            
            errMsg = string.Empty;
            try
            {
                string checkXml = string.Empty;
                dataServer.GetKeyDataXml("审核结果", "审核记录表", "编号", num, out checkXml, out errMsg);
                System.Data.DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(checkXml);
                // Only the first row is read. If a record has several review rows, the ones after
                // it are ignored.
                if (ds.Tables.Count != 0 && ds.Tables[0].Rows.Count > 0 && ds.Tables[0].Rows[0]["审核结果"].ToString().Equals("未处理"))                    
                {
                    isChecked = false;
                }
            }
            catch (Exception ex)
            {
                // On an exception isChecked keeps whatever it had reached, and errMsg holds the
                // logged message.
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        /// <summary>
        /// 是否阅览
        /// </summary>
        /// <param name="num"></param>
        /// <param name="isReaded"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool HasReaded(string num, out bool isReaded, out string errMsg)
        {
            bool result = true;
            // Starts as false, the opposite of HasChecked, so a missing row here means not read.
            isReaded = false;
            errMsg = string.Empty;
            try
            {
                DataServer server = new DataServer();
                string readResultXml = string.Empty;
                server.GetKeyDataXml("是否已阅", "业务传阅表", "编号", num, out readResultXml, out errMsg);
                DataSet ds = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(readResultXml);
                if (ds != null && ds.Tables.Count != 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The cell text must parse as a bool, such as "True" or "false". Any other
                    // text throws FormatException, which the catch turns into a false result.
                    isReaded = Convert.ToBoolean(ds.Tables[0].Rows[0]["是否已阅"].ToString());
                }
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }
            return result;
        }

        /// <summary>
        /// 获取催办类型
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetHastenType(out string dataXml,out string errMsg)
        {
            DataServer server = new DataServer();
            // Passes "1" as both key field and key value instead of a record number. The XML is
            // returned unchanged.
            return server.GetKeyDataXml("催办类型", "催办类型表", "1","1",out dataXml, out errMsg);
        }

        /// <summary>
        /// 获取共享反馈类别
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetShareFeedBackType(out string dataXml, out string errMsg)
        {
            // Same lookup pattern as GetHastenType, but it uses the shared dataServer field.
            return dataServer.GetKeyDataXml("共享反馈类别", "共享反馈类别表", "1", "1", out dataXml, out errMsg);
        }
    }
}
