using System;
using MinoLix.LoginLogic;
using MinoLix.DA;
using MinoLix.Util.Str;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;
using MinoLix.DataBaseClient;


namespace MinoLix.EMDBDControl
{
    /// <summary>
    /// 加载表格数据服务器端DLL公开类
    /// </summary>
    public class EMDBOperateDController : AccessROServer
    {
        /// <summary>
        /// Thin facade over the grid server: every method below forwards its arguments unchanged to
        /// gridServer() and returns its result, so success, failure and the error text all come
        /// from that server.
        /// </summary>
        public EMDBOperateDController()
            :base()
        {
        }

        /// <summary>
        /// 取得明细功能数据
        /// </summary>
        /// <param name="iFunCode">功能号</param>
        /// <param name="sUserID">用户ID</param>
        /// <param name="strLanguage">语种</param>
        /// <param name="strDataXml">树结构xml字符串</param>
        /// <param name="sErrMsg"></param>
        /// <returns></returns>
        public bool GetDetailRelationFuntionList(int iFunCode, String sUserID, string strLanguage, out string strDataXml, out string sErrMsg)
        {
            // The bool result reports success; on false, sErrMsg carries the reason and strDataXml
            // should not be relied on.
            return gridServer().GetDetailRelationFunData(iFunCode, sUserID, strLanguage, out strDataXml, out sErrMsg);
        }

        /// <summary>
        /// 获取栏目汇总字段列表
        /// </summary>
        /// <param name="strPageName"></param>
        /// <param name="strViewDataSet"></param>
        /// <param name="strUserCode"></param>
        /// <param name="strsummaryXml">输出参数：汇总xml字符串</param>
        /// <param name="sErr"></param>
        /// <returns></returns>
        public bool GetGridSummaryFieldList(string strPageName, string strViewDataSet, string strUserCode, out string strsummaryXml, out string sErr)
        {
            // The summary field list is keyed by page name, view data set and user code together,
            // so the same page can return different fields per user.
            return gridServer().GetGridOperationFiledNameList(strPageName, strViewDataSet, strUserCode, out strsummaryXml, out sErr);
        }

        /// <summary>
        /// 获取栏目网格数据
        /// </summary>
        /// <param name="sGUID"></param>
        /// <param name="currentPage"></param>
        /// <param name="PageCount"></param>
        /// <param name="keyFieldName"></param>
        /// <param name="gridData"></param>
        /// <param name="strErrMsg"></param>
        /// <returns></returns>
        public bool getGridData(String sGUID, int currentPage, out int PageCount, out string keyFieldName, out string gridData, out string strErrMsg)
        {
            // PageCount and keyFieldName come back with the data so the caller can page through
            // the grid and identify rows without a second call.
            return gridServer().GetGridData(sGUID, currentPage, out PageCount, out keyFieldName, out gridData, out strErrMsg);
        }

        /// <summary>
        /// 加载页面栏目的树结构
        /// </summary>
        /// <param name="funcode">功能号</param>
        /// <param name="tabName">界面对应的栏目pagename</param>
        /// <param name="parentValue">上一级的value值（为空则忽略此条件）</param>
        /// <param name="dataXml">树结构xml数据</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool getSearchTreeData(int funcode, string tabName, string parentValue, out string dataXml, out String errMsg)
        {
            // An empty parentValue drops the parent condition, so the call returns the tree from
            // its top level.
            return gridServer().GetSearchTreeData(funcode, tabName, parentValue, out dataXml, out errMsg);
        }
    }
}
