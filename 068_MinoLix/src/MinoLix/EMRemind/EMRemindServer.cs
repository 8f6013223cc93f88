using Mirono.DEO.Typed;
using RemObjects.SDK.Server;
using MinoLix.EMData;
namespace MinoLix.EMRemind
{
    /// <summary>
    ///     任务提示组件外观接口
    /// </summary>
    public class EMRemindServer : AccessROServer
    {
        /// <summary>
        ///     获取指定员工的已办任务信息
        /// </summary>
        /// <param name="strUserCode">员工编码</param>
        /// <param name="searchStoredProcedureName">要查询的应用名称</param>
        /// <param name="strContractXml">返回带信息的xml字符串</param>
        /// <param name="strErrMssage">出错信息</param>
        /// <returns>信息获取成功返回true,否则返回fasle</returns>
        public bool GetSysRemindCount(string strUserCode, string searchStoredProcedureName, out string strContractXml, out string strErrMssage)
        {
            // Forwards to GetSysRemindInfo despite the Count name. The result and out values pass
            // through unchanged.
            return GetRemind().GetSysRemindInfo(strUserCode, searchStoredProcedureName, out strContractXml, out strErrMssage);
        }

        #region 获取gird的信息

        /// <summary>
        ///     获取表格的信息
        /// </summary>
        /// <param name="strLanguage">语言简称（CH,EN）</param>
        /// <param name="strGridFieldCaptionXml">要返回的信息（带值xml）</param>
        /// <param name="strErr">错误消息</param>
        /// <returns></returns>
        public bool GetTableGridFieldCaption(string strLanguage, out string strGridFieldCaptionXml, out string strErr)
        {
            // The grid caption set is fixed to the "EMSynthesisRemind" key. Only the language
            // varies by caller.
            return gridDataServer().GetGridFieldCaption("EMSynthesisRemind", strLanguage, out strGridFieldCaptionXml, out strErr);
        }

        /// <summary>
        ///     获取协同任务信息
        /// </summary>
        /// <param name="strUserCode">登录员工编码</param>
        /// <param name="strDataXml">数据信息</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>获取成功返回TRUE,否则返回FALSE</returns>
        public bool GetCooperateRemindInfo(string strUserCode, out string strDataXml, out string strErrMsg)
        {
            // Forwards to the remind component. Failure is reported by the false result together
            // with strErrMsg, not by an exception raised here.
            return GetRemind().GetCooperateRemindInfo(strUserCode, out strDataXml, out strErrMsg);

        }

        /// <summary>
        ///     删除一个任务提示
        /// </summary>
        /// <param name="strKeyFieldVal">键值(以英文逗号分开)</param>
        /// <param name="strErrMsg">错误消息</param>
        /// <returns>删除成功返回true,否则返回fasle</returns>
        public bool DeleteRemindInfo(string strKeyFieldVal, out string strErrMsg)
        {
            // strKeyFieldVal is handed on as given, so several keys go in one comma-separated
            // string.
            return GetRemind().DeleteRemindInfo(strKeyFieldVal, out strErrMsg);
        }

        /// <summary>
        ///     修改个人工作台任务提示提前(默认)日期
        /// </summary>
        /// <param name="strUserID">用户Id</param>
        /// <param name="strAheadDate">提前的天数</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>修改成功返回true,否则返回false</returns>
        public bool EditPersonalityAheadDate(string strUserID, string strAheadDate, out string strErrMsg)
        {
            // The ahead-day count travels as a string. Any parsing of it happens in the remind
            // component.
            return GetRemind().EditPersonalityAheadDate(strUserID, strAheadDate, out strErrMsg);
        }
        #endregion
        /// <summary>
        ///     获取流程导航数据集
        /// </summary>
        /// <param name="ControlDataSet">要返回的数据集</param>
        /// <param name="strErrMsg">错误消息</param>
        /// <returns>成功返回true,否则返回false</returns>
        public bool GetFlowNavDataSet(out string ControlDataSet, out string strErrMsg)
        {
            // This method and the ones below that use GetDeskTopServer only forward. They add no
            // checks, so the argument rules are those of the desktop server.
            return GetDeskTopServer().GetFlowNavData(out ControlDataSet, out strErrMsg);
        }

        /// <summary>
        ///     获取提醒的案件信息
        /// </summary>
        /// <param name="ControlDataSet">要返回的数据集</param>
        /// <param name="strErrMsg">错误消息</param>
        /// <returns>成功返回true,否则返回false</returns>
        public bool GetRemindCaption(out string ControlDataSet, out string strErrMsg)
        {
            return GetDeskTopServer().GetRemindCaption(out ControlDataSet, out strErrMsg);
        }
        /// <summary>
        /// 获取综合提示信息，计算返回带值xml
        /// </summary>
        /// <param name="sprojectName">工程名称</param>
        /// <param name="ControlDataSet">返回的数据集</param>
        /// <param name="strErrMsg">错误消息</param>
        /// <returns>成返回true，失败返回false</returns>
        public bool GetSynthesisRemind(string sprojectName, out string ControlDataSet, out string strErrMsg)
        {
            // sprojectName selects which project's combined reminders are computed.
            return GetDeskTopServer().GetSynthesisRemind(sprojectName, out ControlDataSet, out strErrMsg);
        }

        /// <summary>
        ///     获取某页的gridword数据
        /// </summary>
        /// <param name="sGUID">缓存Id</param>
        /// <param name="iCurrentPage">当前的页数</param>
        /// <param name="PageCount">一共的页数</param>
        /// <param name="keyFieldName">键值字段对应的标题</param>
        /// <param name="strDataXml">gird的信息</param>
        /// <param name="ErrMsg">出错信息</param>
        /// <returns>布尔逻辑</returns>
        public bool GetGridData(string sGUID, int iCurrentPage, out int PageCount, out string keyFieldName, out string strDataXml, out string ErrMsg)
        {
            // sGUID identifies cached grid data. PageCount and keyFieldName come back from the
            // grid data server together with the page XML.
            return gridDataServer().GetGridData(sGUID, iCurrentPage, out PageCount, out keyFieldName, out strDataXml, out ErrMsg);
        }



        /// <summary>
        ///     获取系统提示信息，计算返回带值xml
        /// </summary>
        /// <param name="ControlDataSet">返回的数据集</param>
        /// <param name="strErrMsg">错误消息</param>
        /// <returns>成返回true，失败返回false</returns>
        public bool GetEMSysRemind(out string ControlDataSet, out string strErrMsg)
        {
            return GetDeskTopServer().GetEMSysRemind(out ControlDataSet, out strErrMsg);
        }


        /// <summary>
        ///     获取选项卡信息和流转方式
        /// </summary>
        /// <param name="tabid">选项卡的ID</param>
        /// <param name="ControlDataSet">选项卡信息数据集</param>
        /// <param name="strErrMsg">异常信息</param>
        /// <returns>成功返回true,否则返回false</returns>
        public bool GetFlowControlPos(string tabid, out string ControlDataSet, out string strErrMsg)
        {
            return GetDeskTopServer().GetFlowControlPos(tabid, out ControlDataSet, out strErrMsg);
        }

        /// <summary>
        ///     通过软件名称获取综合提示
        /// </summary>
        /// <param name="softName">软件名称</param>
        /// <param name="ControlDataSet">返回值数据集</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>返回成功或失败</returns>
        public bool GetSynthesisRemindBySoftName(string softName, out string ControlDataSet, out string strErrMsg)
        {
            return GetDeskTopServer().GetSynthesisRemindBySoftName(softName, out ControlDataSet, out strErrMsg);
        }

        #region 转换为da服务包

        /// <summary>
        ///     获取流程导航的选项卡信息
        /// </summary>
        /// <param name="ControlDataSet">返回选项卡信息数据集</param>
        /// <param name="strErrMsg">错误消息</param>
        /// <returns>成功返回true,否则返回false</returns>
        public bool GetFlowNavTabSheet(out string ControlDataSet, out string strErrMsg)
        {
            return GetDeskTopServer().GetFlowNavTabSheet(out ControlDataSet, out strErrMsg);
        }

        /// <summary>
        ///     获取显示的提示任务信息
        /// </summary>
        /// <param name="userId">登录用户Id</param>
        /// <param name="iReader">从第几条开始读</param>
        /// <param name="pageCount">数据的总页数</param>
        /// <param name="currentPage">当前页的索引</param>
        /// <param name="strDataXml">要返回的数据信息</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>成功返回true,否则返回false</returns>
        public bool GetRemindInfoByPageIndex(string userId, int iReader, int currentPage, out int pageCount, out string strDataXml, out string strErrMsg)
        {
            // iReader is the starting record and currentPage the page index. pageCount is filled
            // by the desktop server.
            return GetDeskTopServer().GetRemindInfoByPageIndex(userId, iReader, currentPage, out pageCount, out strDataXml, out strErrMsg);
        }

        /// <summary>
        ///     插入数据
        /// </summary>
        /// <param name="FunId">功能Id</param>
        /// <param name="KeyValue">键值</param>
        /// <param name="UserId">操作用户ID</param>
        /// <param name="PersonIds">要提示的人员ID集(以英文逗号隔开)</param>
        /// <param name="_content">内容</param>
        /// <param name="strErrMsg">错误信息</param>
        /// <returns>插入成功返回true,否则返回false</returns>
        public bool CreateFreeRemind(int FunId, string KeyValue, string UserId, string PersonIds, string _content, out string strErrMsg)
        {
            // PersonIds is a comma-separated list of people to remind. The save goes through the
            // business service, not the remind component.
            return GetBusinessService().SaveBusinessRemindInfo(FunId, KeyValue, UserId, PersonIds, _content, out strErrMsg);
        }

        #endregion
    }
}
