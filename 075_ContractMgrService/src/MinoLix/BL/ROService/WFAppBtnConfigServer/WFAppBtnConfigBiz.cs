/*
 * Business layer over WFAppBtnConfigDal for workflow button settings. Each method creates a fresh
 * DAL, calls one DAL operation, and turns the outcome into a bool plus an error message instead of
 * letting exceptions escape. DataSets from the DAL are returned as XML strings through
 * DSXmlConvertor. Incoming XML is parsed either into individual fields or into a whole DataSet
 * before the DAL is called. On failure, ExceptionHandler.GetMessageAndLogByException logs the
 * exception and supplies errMsg; on success errMsg is set to an empty string.
 */
using System;
using System.Data;
using MinoLix.Common.EmException;
using MinoLix.DA.ROService.WFAppbtnConfigServer;
using MinoLix.Util.Str;
using System.Xml;
using MinoLix.Util.Xml;
namespace MinoLix.BL.ROService.WFAppBtnConfigServer
{
    public class WFAppBtnConfigBiz
    {
        /// <summary>
        /// A new DAL is assigned at the start of every method, so no call depends on what an
        /// earlier call left in this field.
        /// </summary>
        WFAppBtnConfigDal WFConBtnDal;

        /// <summary>
        /// 获取按钮执行人信息
        /// </summary>
        public bool GetWFAppBtnInfo(int GNID, string userID, out string dataXml, out string errMsg)
        {
            try
            {
                WFConBtnDal = new WFAppBtnConfigDal();
                // If either the DAL query or the XML conversion throws, the catch returns false
                // with dataXml set to "".
                dataXml = DSXmlConvertor.GetXmlFromDS(WFConBtnDal.GetWFAppBtnInfo(GNID, userID));
                errMsg = "";
                return true;
            }
            catch (System.Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 保存批复单和终结审批按钮信息
        /// </summary>
        /// <param name="dataXml">配置信息</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool InsertWFAppBtnInfo(string dataXml, out string errMsg)
        {
            try
            {
                XmlDocument docInfo = XmlOperator.Load(dataXml);
                // Each value comes from the element with this name. A missing element, or text
                // that Int32.Parse or Boolean.Parse cannot read, throws and ends in the catch.
                // Boolean.Parse accepts only true or false in any letter case, so "1" fails.
                int GNID = Int32.Parse(XmlOperator.GetInnerText(docInfo, "GNID"));
                string userID = XmlOperator.GetInnerText(docInfo, "userID");
                bool isContinueApp = Boolean.Parse(XmlOperator.GetInnerText(docInfo, "isContinueApp"));
                bool IsStartApprove = Boolean.Parse(XmlOperator.GetInnerText(docInfo, "IsStartApprove"));
               
                WFConBtnDal = new WFAppBtnConfigDal();
                // The DAL takes its arguments in a different order from the XML reads: the two
                // flags come before userID.
                WFConBtnDal.InsertWFAppBtnInfo(GNID, isContinueApp, IsStartApprove, userID);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        /// <summary>
        /// 删除配置信息
        /// </summary>
        /// <param name="GNID">功能ID</param>
        /// <param name="userID">配置人</param>
        /// <returns></returns>
        public bool DelWFAppBtnInfo(int GNID, string userID, out string errMsg)
        {
            try
            {
                WFConBtnDal = new WFAppBtnConfigDal();
                // Success is reported whenever the DAL call returns without throwing.
                WFConBtnDal.DelWFAppBtnInfo(GNID, userID);
                errMsg = "";
                return true;
            }
            catch (System.Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
        /// <summary>
        /// 获取配置好的按钮功能
        /// </summary>
        /// <param name="GNType">功能类型：1在线申请，2批复单，3一般审批</param>
        /// <param name="userID">用户ID</param>
        /// <param name="dataXml">返回的的DS</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool GeConfigWFBtnShow(string GNType, string userID, out string dataXml, out string errMsg)
        {
            try
            {
                WFConBtnDal = new WFAppBtnConfigDal();
                // GNType is passed to the DAL as a string without any check here.
                DataSet ds = WFConBtnDal.GetConfigWFBtnShow(GNType, userID);
                // errMsg is set before the conversion. If GetXmlFromDS throws, the catch
                // overwrites errMsg and sets dataXml to "".
                errMsg = "";
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                return true;
            }
            catch (System.Exception ex)
            {
                dataXml = "";
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                return false ;
            }
        }

        /// <summary>
        /// 保存下一步按钮配置信息
        /// </summary>
        /// <param name="userID">配置人</param>
        /// <param name="dataXml">配置信息的数据集</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns></returns>
        public bool SaveWFBtnConfigByFun(string userID, string dataXml, out string errMsg)
        {
            try
            {
                // The XML is converted to a DataSet first, so malformed XML fails before any DAL
                // is created. CreateDataAda then receives the DataSet and the configuring user.
                DataSet dsInfo = DSXmlConvertor.GetDSFromXml(dataXml);
                WFConBtnDal = new WFAppBtnConfigDal();
                WFConBtnDal.CreateDataAda(dsInfo, userID);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg =ExceptionHandler.GetMessageAndLogByException(ex);
                return false;
            }
        }
    }
}
