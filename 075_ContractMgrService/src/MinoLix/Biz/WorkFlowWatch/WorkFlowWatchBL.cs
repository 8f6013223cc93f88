/*
 * Business layer that wraps workflow approval data access and reports results through a bool plus
 * out strings instead of exceptions. Six of the seven methods pass their arguments to the
 * WorkFlowWatchDAO made in the constructor; GetApproveModuleList uses a fresh ApproveModuleListDAO
 * instead. Read methods turn the returned DataSet into XML with DSXmlConvertor.GetXmlFromDS. Every
 * method catches any exception and returns false with errMsg set to the exception's full text. The
 * DAO lives as long as the object, so all calls on one instance share it.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using MinoLix.DA.WorkFlowWatch;
using MinoLix.Util.Xml;

namespace MinoLix.Biz.WorkFlowWatch
{
    /// <summary>
    /// 项目流程对象
    /// </summary>
    public class WorkFlowWatchBL
    {
        /// <summary>
        /// 流程数据访问对象
        /// </summary>
        private WorkFlowWatchDAO wwDAO;

        /// <summary>
        /// 构造方法
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WorkFlowWatchBL()
        {
            // Created once here and reused by every method except GetApproveModuleList.
            wwDAO = new WorkFlowWatchDAO();
        }

        /// <summary>
        /// 更新审批状态
        /// </summary>
        /// <param name="xml">更新参数</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>更新是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateRunStatus(string xml, out string errMsg)
        {
            try
            {
                // The DAO fills errMsg itself; this method returns true whenever the call does not
                // throw, whatever text errMsg holds.
                this.wwDAO.UpdateRunStatus(xml, out errMsg);
                return true;
            }
            catch (Exception ex)
            {
                // ex.ToString() carries the exception type, message and stack trace, so callers
                // get more than the message alone.
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 获取审批记录
        /// </summary>
        /// <param name="xml">查询参数</param>
        /// <param name="dataXml">处理后的XML数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>获取是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetApproveRecords(string xml, out string dataXml, out string errMsg)
        {
            // Set before the try so the out parameter is also assigned on the catch path, where
            // callers receive an empty string.
            dataXml = "";
            try
            {
                DataSet ds = this.wwDAO.GetApproveRecords(xml);
                // Conversion runs inside the try, so a failure while building the XML is also
                // reported as false with errMsg.
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                errMsg = "";

                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 更新审批人员
        /// </summary>
        /// <param name="xml">更新参数</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>更新是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateApproveUser(string xml, out string errMsg)
        {
            try
            {
                this.wwDAO.UpdateApproveUser(xml, out errMsg);
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 获取审批模块集合
        /// </summary>
        /// <param name="dataXml">处理后的XML数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>获取是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetApproveModuleList(out string dataXml, out string errMsg)
        {
            dataXml = "";
            try
            {
                // A new DAO for each call rather than wwDAO; nothing is kept between calls.
                ApproveModuleListDAO amlDAO = new ApproveModuleListDAO();
                dataXml = DSXmlConvertor.GetXmlFromDS(amlDAO.GetApproveModuleList());
                errMsg = "";

                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 更新时限
        /// </summary>
        /// <param name="xml">更新参数</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>更新是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateTimeLimit(string xml, out string errMsg)
        {
            try
            {
                this.wwDAO.UpdateTimeLimit(xml, out errMsg);
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 得到绑定数据集
        /// </summary>
        /// <param name="field">过滤字段</param>
        /// <param name="vlaue">过滤值</param>
        /// <param name="table">数据来源</param>
        /// <param name="dataXml">处理后的XML数据</param>
        /// <param name="errMsg">错误信息</param>
        /// <returns>获取是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetBindData(string field, string vlaue, string table, out string dataXml, out string errMsg)
        {
            dataXml = "";
            try
            {
                // field, vlaue and table go to the DAO unchanged; this method adds no checking of
                // its own.
                DataSet ds = this.wwDAO.GetBindData(field, vlaue, table);
                dataXml = DSXmlConvertor.GetXmlFromDS(ds);
                errMsg = "";

                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetAppChangeApplication(string xml, out string dataXml, out string errMsg)
        {
            dataXml = "";
            try
            {
                // Same pattern as GetApproveRecords: the DataSet from the DAO goes straight into
                // the XML conversion.
                dataXml = DSXmlConvertor.GetXmlFromDS(this.wwDAO.GetAppChangeApplication(xml));
                errMsg = "";

                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RejectAppChange(string appChangeID, string rejectSay, string flowInstanceID, string approveID, out string errMsg)
        {
            // Assigned up front because the paths without an exception leave it empty, so a false
            // result with an empty errMsg means the DAO returned zero or less rather than
            // throwing.
            errMsg = "";
            try
            {
                int result= this.wwDAO.RejectAppChange(appChangeID, rejectSay, flowInstanceID, approveID);
                // Only a positive result counts as success: for example, 1 returns true, while 0
                // returns false with errMsg still empty.
                if (result>0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.ToString();
                return false;
            }
        }


    }
}
