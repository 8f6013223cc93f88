/*
 * Runs a function's configured business activities against a record: each activity's conditions
 * are checked against the DataSet and sign, and every next activity of each passing condition gets
 * recipients, a reminder time and a filled-in message that is buffered through MessageSender. Only
 * the first row of the first table is read. The combined recipient list is returned, and
 * AsyncExecute runs the same work in the background.
 */
using System.Collections.Generic;
using MinoLix.Util.Expression;
using System.Data;
using System.Linq;
using MinoLix.BaseBusiness.Model;
using MinoLix.Util.DS;

namespace MinoLix.Remind
{
    public class BusinessEngine
    {
        BusinessEngineHelper engineHelper = new BusinessEngineHelper();
        MessageSender sender = new MessageSender();
        public List<string> Execute(DataSet ds, EMSign sign)
        {
            // Null is returned for a DataSet without rows, a null sign, or no activity list; when
            // no condition passes, the result is an empty list.
            if (DataSetUtil.IsEmptyRows(ds) || sign == null)
            {
                return null;
            }
            List<string> result = new List<string>();
            List<BusinessActivity> activityList = engineHelper.GetRemindConfigListByFuncId(sign.FuncId);
            if (activityList == null)
            {
                return null;
            }
            RemindUserHelper helper = new RemindUserHelper();
            foreach (BusinessActivity activity in activityList)
            {
                if (activity.ConditionList != null)
                {
                    foreach (var item in activity.ConditionList)
                    {
                        if (item != null && item.IsValid(ds, sign))
                        {
                            List<BusinessActivity> nextActivityList = item.NextActivityList;
                            foreach (BusinessActivity nextActivity in nextActivityList)
                            {
                                nextActivity.RemindUserList = helper.Filter(nextActivity, ds.Tables[0].Rows[0],null);
                                nextActivity.RemindDateTime = engineHelper.GetSplitDate(nextActivity.SplitTime);
                                string message = ExpressionHelper.GetReplaceExpression(nextActivity.MessageTemplate, ds.Tables[0].Rows[0]);
                                sender.SendToBuffer(nextActivity,sign.FuncId, sign.SourceID, message, ds.Tables[0].Rows[0]);
                                // Concat keeps duplicates, so a user reached by two next
                                // activities appears twice in the result.
                                result = result.Concat<string>(nextActivity.RemindUserList).ToList<string>();
                            }
                        }
                    }
                }
            }
            return result;
        }
        public void AsyncExecute(DataSet ds, EMSign sign)
        {
            // BeginInvoke is given no callback and EndInvoke is never called, so the returned list
            // is dropped and the caller does not wait.
            AsyncBusinessEngineExecute ax = new AsyncBusinessEngineExecute(Execute);
            ax.BeginInvoke(ds, sign, null, null);
        }
    }
    public delegate List<string> AsyncBusinessEngineExecute(DataSet ds,EMSign sign);
}
