/*
 * Defines the budget-control exception types. A static factory extends a caller's message with
 * context read from a data context's master control configuration and, when one is set, the key of
 * its master record. A derived type adds no members of its own, only the three base constructors.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using MinoLix.Core;
using System.Data.Common;
using System.Data;

namespace MinoLix.BudgetControl
{
    #region Exception
    public class BudgetControlException : Exception
    {
        /// <summary>
        /// With a null dataContext the message passes through unchanged; otherwise a summary block
        /// is appended after a "\n" separator.
        /// </summary>
        public static BudgetControlException GetDetailBCException(String message, BudgetCtrlDataContext dataContext)
        {
            if (dataContext != null)
            {
                String schemaTitle = dataContext.MasterControlCfg.EMGet<String>("schematitle");
                String masterModuleName = dataContext.MasterControlCfg.EMGet<String>("mcmastermodulename");
                String targetModuleName = dataContext.MasterControlCfg.EMGet<String>("mctargetmodulename");
                String masterKeyFieldName = dataContext.MasterControlCfg.EMGet<String>("mcmasterkeyfieldname");

                StringBuilder strMsg = new StringBuilder();
                strMsg.AppendLine("方案:{0}".EMFormat(schemaTitle));                
                strMsg.AppendLine("主控模块:{0}".EMFormat(masterModuleName));
                // The key line is added only when a master record exists, so the summary may hold
                // just the schema and master module lines.
                if (dataContext.MCMasterRecord != null)
                {
                    strMsg.AppendLine("主控记录");
                    strMsg.AppendLine("  {0}:{1}".EMFormat(masterKeyFieldName, dataContext.MCMasterRecord.EMGet<String>(masterKeyFieldName)));
                }
                message = message + "\n" + strMsg.ToString();
            }
            // The factory returns the exception rather than throwing it, so the caller must throw
            // it.
            return new BudgetControlException(message);
        }
        public BudgetControlException() { }
        public BudgetControlException(String message) : base(message) { }
        public BudgetControlException(String msg, Exception exception) : base(msg, exception) { }
    }

    public class BCNotFindTargetException : BudgetControlException
    {
        public BCNotFindTargetException() { }
        public BCNotFindTargetException(String message) : base(message) { }
        public BCNotFindTargetException(String msg, Exception exception) : base(msg, exception) { }
    }
    #endregion
}
