/*
 * Serves the desktop screen's data (flow navigation, reminders, personal settings, review
 * messages, control positions) to clients as DataSet XML. Each public method clears its out
 * parameters and fetches a DataSet. It returns true if nothing throws; an exception is logged
 * through ExceptionHandler and its message returned with false. Data comes by one of two routes:
 * raw SQL through the inherited dataAccessIntf converted with DSXmlConvertor, or DataServer table
 * helpers that write the XML and errMsg themselves. Paged reminders run the reminder query twice:
 * once to count all rows, then again through DataRevelationDAO to fetch the requested page.
 */
using System;
using MinoLix.Common.EmException;
using ContractMgrService.ROService.Common;
using System.Data;
using FlexCel.Report;
using ContractMgrService.ROService.Logic.DataRevelationServer;
using MinoLix.Util.DS;
using MinoLix.Util.Xml;
using ContractMgrService.Logic;
using MinoLix.Util.Str;
using MinoLix.DataBaseClient;

namespace ContractMgrService.ROService.MyDeskTopServer
{
    /// <summary>
    /// 桌面服务
    /// </summary>
    class DeskTop : DataAccessBase
    {
        /// <summary>
        /// Table lookup helper shared by every method that queries one table by a field name and
        /// value.
        /// </summary>
        private DataServer dataServer;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DeskTop()
            : base()
        {
            // The base constructor runs first and provides dataAccessIntf, which is used for the
            // raw SQL queries in this class.
            this.dataServer = new DataServer();
        }
        /// <summary>
        /// 获取新的桌面配置消息
        /// </summary>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public bool GetFlowNavData(out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // Joins each FlowNabConfig row to its SysModuleList entry through GNID = 功能编号; the
                // ordering by sID is passed inside the condition argument, so it ends up after the
                // join condition.
                string strSql = SqlUtil.GetSelSql("FlowNabConfig.*,SysModuleList.*","FlowNabConfig,SysModuleList","FlowNabConfig.GNID=SysModuleList.功能编号 order by sID");
                DataSet dS = this.dataAccessIntf.GetDBDataSet(strSql);
                dataXml = DSXmlConvertor.GetXmlFromDS(dS);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSucceed = false;
            }
			 
            return isSucceed;
        }

        /// <summary>
        /// 获取提醒标题
        /// </summary>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public bool GetRemindCaption( out string dataXml, out string errMsg)
        {

            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // Passes "1" as both the field name and the value; success only means no
                // exception, and any errMsg set by DataServer is passed back unchanged.
                dataServer.GetTableDataXml("EMsysRemind", "1", "1", out  dataXml, out  errMsg);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSucceed = false;
            }
            return isSucceed; 
    

        }

        /// <summary>
        ///  获取个性化设置内容
        /// </summary>
        /// <param name="userID">用户GUID</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public bool GetEMPersonalityConfig(string userID, out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // Filters SysEMPersonalityConfig on userid = userID; true is returned even if
                // DataServer reported a problem through errMsg.
                dataServer.GetTableDataXml("SysEMPersonalityConfig","userid",userID,out dataXml,out errMsg);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSucceed = false;
            }
            return isSucceed;
        }

        /// <summary>
        /// 获取综合审核消息
        /// </summary>
        /// <param name="projectName">项目名称</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public bool GetSynthesisRemind(string projectName,  out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // Selects EMSynthesisRemind rows by ProjectName; GetSynthesisRemindBySoftName
                // below reads the same table filtered by ApplySoftName instead.
                dataServer.GetTableDataXml("EMSynthesisRemind", "ProjectName", projectName, out dataXml, out errMsg);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSucceed = false;
            }
            return isSucceed;
        }

        /// <summary>
        /// 根据申请软件名称获取综合审核消息
        /// </summary>
        /// <param name="softName">申请软件名称</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public bool GetSynthesisRemindBySoftName(string softName, out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            try
            {
                dataServer.GetTableDataXml("EMSynthesisRemind", "ApplySoftName", softName, out dataXml, out errMsg);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSucceed = false;
            }
            return isSucceed;
        }

        /// <summary>
        /// 获取提醒消息
        /// </summary>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public bool GetEMSysRemind( out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // Same table and arguments as GetRemindCaption, so both return the same XML.
                dataServer.GetTableDataXml("EMsysRemind", "1", "1", out  dataXml, out  errMsg);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSucceed = false;
            }
            return isSucceed;
        }

        /// <summary>
        /// 获取Shell录入
        /// </summary>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public bool GetFlowNavTabSheet(out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // Like the other table reads, but ordered by EMSort, so tab sheets come back in
                // their configured order.
                dataServer.GetTableDataOrderBy("FlowNavTabSheet", "1", "1", "EMSort",out dataXml, out errMsg);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSucceed = false;
            }
            return isSucceed;
        }

        /// <summary>
        /// 获取流程控件位置
        /// </summary>
        /// <param name="tabId">tab标识</param>
        /// <param name="dataXml">服务器端返回Xml</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>执行成功返回true,失败返回false</returns>
        public bool GetFlowControlPos(string tabId, out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            dataXml = "";
            errMsg = "";
            try
            {
                // A left outer join keeps positions whose EMGNID has no SysModuleList match, with
                // null module columns; a null tabId becomes an empty string and single quotes are
                // doubled.
                string strSql = "SELECT dbo.EMFlowControlPos.*, dbo.SysModuleList.* "+
                                    "FROM dbo.EMFlowControlPos LEFT OUTER JOIN dbo.SysModuleList ON " +
                                            " dbo.EMFlowControlPos.EMGNID = dbo.SysModuleList.功能编号 where TabId='" + (tabId ?? "").Replace("'", "''") + "'";
                DataSet dS = this.dataAccessIntf.GetDBDataSet(strSql);
                dataXml = DSXmlConvertor.GetXmlFromDS(dS);
                isSucceed = true;
            }
            catch (Exception ex)
            {
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
                isSucceed = false;
            }
            return isSucceed;
        }
        /// <summary>
        /// 获取提醒数据
        /// </summary>
        /// <param name="userId">用户id</param>
        /// <param name="iReader">每页读取条数</param>
        /// <param name="iCurrentPage">当前页数</param>
        /// <param name="iPageCount">总页数</param>
        /// <param name="dataXml">DataSet的Xml格式字符串。</param>
        /// <param name="errMsg">错误信息</param>
        public bool GetRemindInfoByPageIndex(string userId, int iReader, int iCurrentPage, out int iPageCount, out string dataXml, out string errMsg)
        {
            bool isSucceed = false;
            iPageCount = 0;
            dataXml = string.Empty;
            errMsg = string.Empty;
            try
            {
                // The page count comes out of the helper through iPageCount; on an exception it
                // stays 0 and dataXml stays empty.
                dataXml = DSXmlConvertor.GetXmlFromDS(GetRemindInfoByPageIndexDataSet(userId, iReader, iCurrentPage, out iPageCount));
                isSucceed = true;
            }
            catch (Exception ex)
            {
                isSucceed = false;
                errMsg = ExceptionHandler.GetMessageAndLogByException(ex);
            }

            return isSucceed;
        }

        /// <summary>
        /// 绑定列表数据(分页显示数据)
        /// </summary>
        /// <param name="userId">用户Id</param>
        /// <param name="iReader">每页显示的数据记录数</param>
        /// <param name="iCurrentPage">当前显示的页号</param>
        /// <param name="iPageCount">总页数</param>		
        /// <returns>DataSet</returns>
        private DataSet GetRemindInfoByPageIndexDataSet(string userId, int iReader, int iCurrentPage, out int iPageCount)
        {
            // Reads the reminder view for one recipient; a null userId becomes an empty string and
            // single quotes are doubled before it goes into the condition.
            string selectSql =SqlUtil.GetSelSql(
            "编号, 提醒主题,功能编号, 来源编号, 功能名称, 提供人姓名,登记日期, 提醒内容, 提醒类别,可以手动删除"
            ,"提醒信息视图", "被提醒人编号='" + (userId ?? "").Replace("'", "''") + "'");
            DataRevelationDAO aDataRevelationDAO = new DataRevelationDAO();
            // Loads every matching row only to count them; an empty result leaves iPageCount at 0.
            DataSet dsAll = this.dataAccessIntf.GetDBDataSet(selectSql);
            iPageCount = 0;
            if (!DataSetUtil.IsEmptyRows(dsAll))
            {
                iPageCount = aDataRevelationDAO.GetPageCount(dsAll.Tables[0].Rows.Count, iReader);
            }

            // Fetches the requested page by rerunning selectSql, with 编号 as both the key and the
            // sort field, iReader rows per page, the computed page count and iCurrentPage.
            return aDataRevelationDAO.GetSelectedPageData("编号", iReader, iPageCount, iCurrentPage, selectSql, "编号");
        }

    }
}
