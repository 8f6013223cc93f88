/*
 * Runs two cleanup jobs, one deleting expired session records and one deleting expired workflow
 * validation URLs, each on a fresh DAO instance. Any exception is passed to
 * ExceptionHandler.GetMessageAndLogByException and not rethrown.
 */
using MinoLix.Common.EmException;
using MinoLix.DA;
using MinoLix.DA.WorkFlow;
using System;

namespace MinoLix.Biz.OtherUtil
{
    /// <summary>
    /// 这个类可以处理诸如删除超期session和ValidateUrl(用于工作流审批）等数据存储体， 2012年6月22日18:07:30
    /// </summary>
    public class OtherUtilBiz
    {
        /// <summary>
        /// 删除超时session，2012年6月22日18:07:45
        /// </summary>
        public void DeleteExpireSession()
        {
            try
            {
                new EMSessionDAO().DeleteExpireSession();
            }
            catch (Exception e)
            {
                // Because the exception stops here, callers get no signal that the cleanup failed.
                ExceptionHandler.GetMessageAndLogByException(e);
            }
        }

        /// <summary>
        /// 删除超时验证Url，2012年6月22日18:08:19
        /// </summary>
        public void DeleteExpireWFValidateUrl()
        {
            try
            {
                new UrlValidateDAO().DeleteExpireWFValidateUrl();
            }
            catch (Exception e)
            {
                ExceptionHandler.GetMessageAndLogByException(e);
            }
        }
    }
}
