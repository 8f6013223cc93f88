/*
 * Keeps reply-task rows for a document, and their reminders, in step with a comma-separated list
 * of handler numbers, working through BusinessRevertDal and BaseRemind. On the first call for a
 * module and document, AddRevertData inserts one row per handler and sends one reminder to all of
 * them. Later calls delete stored handlers missing from the new list, together with their
 * reminders, and add the newly listed handlers with a reminder only to those. The remaining
 * methods pass straight through to the DAL.
 */
using MinoLix.DAL.BusinessRevert;
using System.Data;
using MinoLix.Remind.RemindDal;
using MinoLix.Util.DS;

namespace MinoLix.BL.BusinessRevert
{
    public class BusinessRevertBll
    {
        /// <summary>
        /// 回复表操作对象
        /// </summary>
        private BusinessRevertDal _dal;
        /// <summary>
        /// 构造函数
        /// </summary>
        public BusinessRevertBll()
        {
            _dal = new BusinessRevertDal();
        }
        /// <summary>
        /// 删除回复工作对应信息
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="sourceId">单据ID</param>
        /// <param name="tabName">表名</param>
        public void DeleteRelationData(int funId, string sourceId, string tabName)
        {
            _dal.DelRelationData(funId, sourceId, tabName);
        }
        /// <summary>
        /// 单据第一次制单时增加回复工作信息
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="sourceId">单据ID</param>
        /// <param name="zrrCode">制单人</param>
        /// <param name="RevertMain">负责人编号</param>
        public void AddRevertData(int funId, string sourceId, string zrrCode, string RevertMain)
        {
            // Whether rows already exist for this module and document decides between the
            // first-time path and the sync path.
            DataSet revertDs = _dal.GetRevertData(funId, sourceId);
           // For example, "A,B" gives two handler numbers, each handled separately below.
           string[] arrMainNo = RevertMain.Split(',');
            BaseRemind revertRemind = new BaseRemind();
            if (DataSetUtil.IsEmptyRows(revertDs))
            {
                foreach (string strRevertMainNo in arrMainNo)
                {
                    _dal.AddRevertData(funId, sourceId, zrrCode, strRevertMainNo);
                }
                // A single reminder, sent as zrrCode, covers every listed handler.
                revertRemind.AddRemind("请回复信息!", sourceId, funId, arrMainNo, zrrCode, "自由提醒", false, false, false, false, false);
            }
            else
            {
                // Removal pass: a stored handler that matches no entry in the new list is deleted
                // along with its reminder.
                foreach (DataRow revertdr in revertDs.Tables[0].Rows)
                {
                    int isExsit = 0;
                    foreach (string strRevertMainNo in arrMainNo)
                    {
                        if (revertdr["承办人编号"].ToString() == strRevertMainNo)
                        {
                            isExsit = 1;
                        }
                    }
                    if (isExsit == 0)
                    {
                        _dal.DelRevertData(funId, sourceId, revertdr["承办人编号"].ToString());
                        // Splitting one handler number yields a one-element array, matching
                        // RemoveRemind's array parameter.
                        revertRemind.RemoveRemind(sourceId, funId, revertdr["承办人编号"].ToString().Split(','), zrrCode, "自由提醒");
                    }
                }
                // Example: stored A,B and a new list B,C. A is deleted, C is inserted and AddTo
                // becomes "C,", trimmed to "C", so only C is reminded and B is untouched.
                string AddTo = string.Empty;
                foreach (string strRevertMainNo in arrMainNo)
                {
                    int isExsit = 0;
                    foreach (DataRow revertdr in revertDs.Tables[0].Rows)
                    {
                        if (revertdr["承办人编号"].ToString() == strRevertMainNo)
                        {
                            isExsit = 1;
                        }
                    }
                    if (isExsit == 0)
                    {
                        _dal.AddRevertData(funId, sourceId, zrrCode, strRevertMainNo);
                        AddTo += strRevertMainNo + ",";
                    }
                }
                // No reminder is sent when every listed handler was already stored.
                if (!string.IsNullOrEmpty(AddTo))
                {
                    AddTo = AddTo.Substring(0, AddTo.Length - 1);
                    revertRemind.AddRemind("请回复信息!", sourceId, funId, AddTo.Split(','), zrrCode, "自由提醒", false, false, false, false, false);
                }
            }
        }
        /// <summary>
        /// 回复信息时修改回复工作状态
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="sourceId">单据ID</param>
        /// <param name="RevertMain">负责人编号</param>
        /// <param name="revertSay">说明</param>
        /// <param name="FieldGuid">附件字段</param>
        /// <param name="docName">附件名字</param>
        /// <returns>修改成功返回1，不成功返回0</returns>
        public int UpdateRevertData(int funId, string sourceId, string RevertMain, string revertSay, string FieldGuid, string docName)
        {
            return _dal.UpdateRevertData(funId, sourceId, RevertMain, revertSay, FieldGuid, docName);
        }
        /// <summary>
        /// 修改确认标志
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="sourceId">单据ID</param>
        /// <param name="RevertMain">回复人</param>
        /// <param name="flag">确认标志</param>
        /// <returns>修改成功返回1，不成功返回0</returns>
        public int UpdateRevertConfirmFlag(int funId, string sourceId, string RevertMain, bool flag)
        {
            return _dal.UpdateRevertConfirmFlag(funId, sourceId, RevertMain, true);
        }
    }
}
