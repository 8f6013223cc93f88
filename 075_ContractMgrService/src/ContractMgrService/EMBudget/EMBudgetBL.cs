/*
 * Wraps budget statistics calls so that remote callers get a boolean result plus XML text instead
 * of exceptions. The two statistics methods share one BudgetStat instance created in the
 * constructor, and each turns the returned DataSet into a string with ToXmlString. GetButtonInfos
 * builds a fresh button-info object on each call and wraps its table in a new DataSet before
 * serializing it. When an exception is thrown inside a try block, the method logs it, puts its
 * message in errMsg and returns false, leaving dataXml empty.
 */
using System;
using System.Data;
using MinoLix.BudgetControl;

namespace ContractMgrService.EMBudget
{
    class EMBudgetBL
    {
        /// <summary>
        /// Created once per EMBudgetBL and reused by both statistics methods, so they work on the
        /// same BudgetStat object.
        /// </summary>
        private BudgetStat budgetStatistics;

        public EMBudgetBL()
        {
            budgetStatistics = new BudgetStat();
        }
        /// <summary>
        /// 单据创建之前的预算统计
        /// </summary>
        /// <param name="schemaId"></param>
        /// <param name="keyFieldValue"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CalcStatFromMaster(int schemaId, string keyFieldValue, out string dataXml, out string errMsg)
        {
            bool blnSuccess = false;
            // The out values start as empty strings, so a failed call hands back an empty dataXml
            // rather than a partial result.
            dataXml = "";
            errMsg = "";
            try
            {
                dataXml = budgetStatistics.CalcStatFromMaster(schemaId, keyFieldValue).ToXmlString();
                blnSuccess = true;
            }
            catch (Exception e)
            {
                blnSuccess = false;
                errMsg = e.Message;
                // Logging happens after errMsg is set, and the exception is not rethrown, so the
                // false return is the caller's only failure signal.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return blnSuccess;
        }

        /// <summary>
        /// 单据审批之后的预算统计
        /// </summary>
        /// <param name="schemaId"></param>
        /// <param name="controlledGNID"></param>
        /// <param name="dictStr"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool CalcStatFromControlled(int schemaId, int controlledGNID, string dictStr, out string dataXml, out string errMsg)
        {
            bool blnSuccess = false;
            dataXml = "";
            errMsg = "";
            try
            {
                DataSet ds = budgetStatistics.CalcStatFromControlled(schemaId, controlledGNID, dictStr);
                dataXml = ds.ToXmlString();
                blnSuccess = true;
            }
            catch (Exception e)
            {
                blnSuccess = false;
                errMsg = e.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return blnSuccess;
        }

        /// <summary>
        /// 获取操作模式
        /// </summary>
        /// <param name="funId"></param>
        public bool GetOperatorMode(int funId)
        {
            // There is no try-catch here, so an exception from the helper reaches the caller
            // instead of becoming a false result.
            return BudgetControlHelper.ExistPromptControl(funId);
        }

        /// <summary>
        /// 取得预算按钮变更信息
        /// </summary>
        /// <param name="gnid"></param>
        /// <param name="dataXml"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool GetButtonInfos(int gnid, out string dataXml, out string errMsg)
        {
            bool blnSuccess = false;
            dataXml = "";
            errMsg = "";

            // This is built outside the try block, so an exception from this constructor
            // propagates instead of producing an errMsg.
            BudgetStatButtonInfo buttonInfo = new BudgetStatButtonInfo(gnid);
            DataSet ds = new DataSet();
            
            try
            {
                DataTable dt = buttonInfo.GetButtonInfos();
                // The table goes into a new DataSet because the serialization below works on a
                // DataSet. Tables.Add throws if the table already belongs to another DataSet, and
                // that exception lands in the catch and returns false.
                ds.Tables.Add(dt);
                dataXml = ds.ToXmlString();
                blnSuccess = true;
            }
            catch (Exception e)
            {
                blnSuccess = false;
                errMsg = e.Message;
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(e);
            }
            return blnSuccess; 
        }  
    }
}
