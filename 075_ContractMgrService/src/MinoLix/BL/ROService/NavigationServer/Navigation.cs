/*
 * Serves navigation settings: tab sheets, buttons and their positions, flow functions and view
 * schemes, all by wrapping calls to NavigationDAL. Every method has the same shape: out values are
 * set empty, the DAL call runs inside try/catch, and an exception becomes a false result with a
 * message from ExceptionHandler. Read methods turn the DAL's DataSet into XML with DSXmlConvertor.
 * Write methods pass the DAL's integer result through Tool.GetRetVal, except ResumeNavConfig,
 * which returns the DAL's own bool and message. Methods that take XML first rebuild a DataSet from
 * it.
 */
using System;
using System.Data;
using MinoLix.Util.Xml;
using MinoLix.DA.ROService.Navigation;
using ContractMgrService.Tools;
using RemObjects.SDK.Server;
using MinoLix.Common.EmException;

namespace MinoLix.BL.ROService.NavigationServer
{
    public class Navigation
    {
        /// <summary>
        /// One DAL instance, made in the constructor, serves every call on this object.
        /// </summary>
        private NavigationDAL navigationDal;

        public Navigation()
        {
            navigationDal = new NavigationDAL();
        }

        /// <summary>
        /// 获取根节点
        /// </summary>
        public bool GetFlowNavTabSheet(out string dataXml, out string errMsg)
        {
            // Starts false so that only a completed try block reports success.
            bool result = false;

            // Out values are set empty up front, so on the catch path a caller sees empty XML and
            // only errMsg filled.
            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                DataSet tDs = navigationDal.GetFlowNavTabSheet();

                // A DAL call that returns normally is reported as true, whatever number of rows it
                // returned.
                dataXml = DSXmlConvertor.GetXmlFromDS(tDs);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                // On failure dataXml stays empty and errMsg carries the handled exception text.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 获取按钮
        /// </summary>
        public bool GetControlInfo(int tabSheetId, out string dataXml, out string errMsg)
        {
            bool result = false;

            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // The tab sheet ID selects which buttons the DAL returns; GetOtherIcon below
                // passes the same kind of ID to its own query.
                DataSet tDs = navigationDal.GetControlInfo(tabSheetId);

                dataXml = DSXmlConvertor.GetXmlFromDS(tDs);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 获取所有可用按钮
        /// </summary>
        public bool GetOtherIcon(int tabSheetId, out string dataXml, out string errMsg)
        {
            bool result = false;

            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // Same ID as in GetControlInfo, passed to a different DAL query.
                DataSet tDs = navigationDal.GetOtherIcon(tabSheetId);

                dataXml = DSXmlConvertor.GetXmlFromDS(tDs);
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 获取所有
        /// </summary>
        public bool GetAllFlowControlPos(out string dataXml, out string errMsg)
        {
            bool result = false;

            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // Conversion runs inline on the DAL result, so an exception from either call lands
                // in the same catch.
                dataXml = DSXmlConvertor.GetXmlFromDS(navigationDal.GetAllFlowControlPos());
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 获取按钮ByID
        /// </summary>
        public bool GetFlowControlById(int id, out string dataXml, out string errMsg)
        {
            bool result = false;

            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {
                // The button ID goes to the DAL unchanged.
                dataXml = DSXmlConvertor.GetXmlFromDS(navigationDal.GetFlowControlById(id));
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 获取按钮ByTabId
        /// </summary>
        public bool GetFlowControlByTabId(int tabId, out string dataXml, out string errMsg)
        {
            bool result = false;

            dataXml = string.Empty;
            errMsg = string.Empty;
            
            try
            {
                // The tab ID goes to the DAL unchanged; the returned rows are serialized like the
                // other reads.
                dataXml = DSXmlConvertor.GetXmlFromDS(navigationDal.GetFlowControlByTabId(tabId));
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 获取视图方案
        /// </summary>
        public bool GetEMFlowView(out string dataXml, out string errMsg)
        {
            bool result = false;

            dataXml = string.Empty;
            errMsg = string.Empty;

            try
            {

                // Takes no filter; whatever DataSet the DAL returns is serialized whole.
                dataXml = DSXmlConvertor.GetXmlFromDS(navigationDal.GetEMFlowView());
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 添加列表功能
        /// </summary>
        public bool AddFlowFun(int funId, string picName, int tabId, out string errMsg)
        {
            bool result = false;

            errMsg = string.Empty;

            try
            {
                // The DAL's integer result is turned into the bool result by Tool.GetRetVal.
                int retVal = navigationDal.AddFlowFun(funId, picName, tabId);

                result = Tool.GetRetVal(retVal);
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 更新列表功能
        /// </summary>
        public bool UpdateFlowFunList(int funId, string picName, int tabId, int keyVal, out string errMsg)
        {
            bool result = false;

            errMsg = string.Empty;

            try
            {
                // keyVal is passed along with the new function, picture and tab values.
                int retVal = navigationDal.UpdateFlowFunList(funId, picName, tabId, keyVal);

                result = Tool.GetRetVal(retVal);
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 修改目录项
        /// </summary>
        public bool UpdateFlowTab(string caption, string tabId, out string errMsg)
        {
            bool result = false;

            errMsg = string.Empty;

            try
            {
                // The tab ID arrives as a string and reaches the DAL unparsed, unlike the integer
                // IDs of the read methods.
                int retVal = navigationDal.UpdateFlowTab(caption, tabId);

                result = Tool.GetRetVal(retVal);
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 添加目录项
        /// </summary>
        public bool SaveFlowTab(string caption, out string errMsg)
        {
            bool result = false;

            errMsg = string.Empty;

            try
            {

                // Only the caption is passed to the DAL.
                result = Tool.GetRetVal(navigationDal.SaveFlowTab(caption));
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 删除目录项
        /// </summary>
        public bool DeleteFlowTab(string tabSheetId, out string errMsg)
        {
            bool result = false;

            errMsg = string.Empty;

            try
            {
                // Tab ID as a string, the same as in UpdateFlowTab.
                int retVal = navigationDal.DeleteFlowTab(tabSheetId);

                result = Tool.GetRetVal(retVal);
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        public bool SaveFlowControlPos(string dataXml, out string errMsg)
        {
            bool result = false;

            errMsg = string.Empty;
            try
            {
                // Malformed XML fails here, inside the try, and is reported like a DAL error.
                DataSet tDs = DSXmlConvertor.GetDSFromXml(dataXml);

                // The whole rebuilt DataSet goes to the DAL in one call.
                result = Tool.GetRetVal(navigationDal.SaveFlowControlPos(tDs));
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        public bool DeleteFlowControlPos(int id, out string errMsg)
        {
            bool result = false;

            errMsg = string.Empty;

            try
            {

                // The button ID is passed unchanged, and the DAL's integer result is mapped by
                // Tool.GetRetVal.
                result = Tool.GetRetVal(navigationDal.DeleteFlowControlPos(id));
            }
            catch (Exception ex)
            {
                result = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }

        /// <summary>
        /// 恢复导航配置
        /// </summary>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool ResumeNavConfig(string dataXml, out string errMsg)
        {
            bool result = false;

            errMsg = string.Empty;

            try
            {
                // Malformed XML is caught below, the same as in SaveFlowControlPos.
                DataSet tDs = DSXmlConvertor.GetDSFromXml(dataXml);

                // The DAL fills errMsg itself and its bool is returned directly, so a false result
                // can carry the DAL's own message rather than exception text.
                result = navigationDal.ResumeNavConfig(tDs, out errMsg);

            }
            catch (Exception ex)
            {
                result = false;
                // An exception replaces any message the DAL had already set.
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return result;
        }
    }
}
