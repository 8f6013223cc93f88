/*
 * Wraps AuditIndividuationConfigDal for per-user approver settings: reading them as XML, reading
 * them for one module, adding and deleting. The reading-as-XML, adding and deleting methods catch
 * exceptions and report through a bool and errMsg. The per-module read lets exceptions propagate.
 * Every call creates a fresh DAL and stores it in the field.
 */
using System;
using MinoLix.DA.ROService.AuditIndividuationConfig;
using System.Data;
using MinoLix.Util.Xml;

namespace MinoLix.BL.ROService.AuditIndividuationConfig
{
    public class AuditIndividuationConfigBiz
    {
        private AuditIndividuationConfigDal AuditDal;
        /// <summary>
        /// 获取指定人员审批配置XML字符串
        /// </summary>
        /// <param name="userid">人员ID</param>
        /// <returns></returns>
        public bool GetAuditorCongfigDs(string userid, out string dataXml, out string errMsg)
        {
            try
            {
                AuditDal = new AuditIndividuationConfigDal();
                DataSet returnDs = AuditDal.GetAuditorCongfigDs(userid);
                // The DataSet is serialized through DSXmlConvertor. On any exception both outputs
                // are set, with dataXml empty.
                dataXml = DSXmlConvertor.GetXmlFromDS(returnDs);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                dataXml = "";
                return false;
            }
        }
        /// <summary>
        /// 获取指定人员指定模块的审批人
        /// </summary>
        /// <param name="funId">模块ID</param>
        /// <param name="userid">人员登陆ID</param>
        /// <returns></returns>
        public DataSet GetAuditorCongfigDs(int funId, string userid)
        {
            AuditDal = new AuditIndividuationConfigDal();
            // No try/catch, so DAL exceptions reach the caller.
            return AuditDal.GetAuditorCongfigDs(funId, userid);
        }

        public bool AddAuditorCongfig(string userID, int GNID, string auditUserID, string auditUserName, out string errMsg)
        {
            try
            {
                AuditDal = new AuditIndividuationConfigDal();
                // Success means only that no exception was thrown; nothing the DAL returns is
                // inspected.
                AuditDal.AddAuditorCongfig(userID, GNID, auditUserID, auditUserName);
                errMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 删除指定人员指定模块审批配置
        /// </summary>
        /// <param name="userID">人员ID</param>
        /// <param name="GNID">模块ID</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns></returns>
        public bool DeleteAuditConfig(string userID, int GNID, out string errMsg)
        {
            try
            {
                AuditDal = new AuditIndividuationConfigDal();
                int rowCount = AuditDal.DeleteAuditConfig(userID, GNID);
                errMsg = "";
                // False with an empty errMsg means nothing matched; a failure sets errMsg to the
                // exception text.
                return rowCount > 0 ? true : false;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
        }
    }
}
