/*
 * Wraps BusinessRevertDal for reply letters (业务函), keyed by function ID and source document ID,
 * and keeps BaseRemind reminders in step with the stored rows. Read methods pass straight through
 * to the DAL. UpdateRevertData clears the replier's reminder once an update succeeds.
 * AddRevertData compares the stored handler rows with a comma-separated list of handler numbers:
 * it deletes rows and reminders for handlers no longer listed, then adds rows for new handlers and
 * sends them a single reminder.
 */
using System.Data;
using MinoLix.Util.DS;
using MinoLix.DAL.BusinessRevert;
using MinoLix.Remind.RemindDal;

namespace MinoLix.BL.BusinessRevert
{
    /// <summary>
    /// 业务函处理BLL
    /// 处理函的增删改3类操作，提供3类方法
    /// </summary>
    public class BusinessRevertBll
    {
        /// <summary>
        /// Created once in the constructor and shared by every method.
        /// </summary>
        private BusinessRevertDal _dal;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public BusinessRevertBll()
        {
            _dal = new BusinessRevertDal();
        }
        /*----------------------前台访问函数  开始位置-----------------------*/
        /// <summary>
        /// 查询操作，传入单据ID和单据编号，获取所有人的业务函
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <returns></returns>
        public DataSet GetRevertData(int funId, string sourceId)
        {
            return _dal.GetRevertData(funId, sourceId);
        }

        /// <summary>
        /// 传入单据编号，回函人编号,获取回函人的函数据
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="revertMan"></param>
        /// <returns></returns>
        public DataSet GetRevertData(int funId, string sourceId,string revertMan)
        {
            return _dal.GetRevertData(funId, sourceId, revertMan);
        }
        /// <summary>
        /// 更新 操作，回复业务函
        /// 主要更新 IsRevert=true 表示已回复， RevertSay=回复意见
        ///             RevertDate=回函日期
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="RevertMain"></param>
        /// <param name="revertSay"></param>
        /// <param name="FieldGuid"></param>
        /// <param name="docName"></param>
        /// <returns></returns>
        public int UpdateRevertData(int funId, string sourceId, string RevertMain, string revertSay,string FieldGuid,string docName)
        {
            int ret = _dal.UpdateRevertData(funId, sourceId, RevertMain, revertSay,FieldGuid,docName);
            // The reminder is removed only when the DAL reports more than zero rows affected; a
            // zero result leaves it in place.
            if (ret > 0)  //代办提醒完成
            {
                BaseRemind baseRemind1 = new BaseRemind();
                baseRemind1.DeleteRemind(funId, sourceId, RevertMain);
            }
            return ret;
        }
        /// <summary>
        /// 更新 操作，更改确认是否回函  把  isConfirm=true,无论回函人是否意见一致
        ///  传入参数为 发函人所选择的回函人的数据集
        /// </summary>
        /// <param name="funId"></param>
        /// <param name="sourceId"></param>
        /// <param name="RevertMain"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public int UpdateRevertConfirmFlag(int funId, string sourceId, string RevertMain, bool flag)
        {
            return _dal.UpdateRevertConfirmFlag(funId, sourceId, RevertMain, true);
        }
        /*----------------------前台访问函数  结束位置-----------------------*/

        // Taken from 021's copy of this class (which stays out), for the application server's save
        // (BusinessDataManager).
        /// <summary>
        /// 单据第一次制单时增加回复工作信息
        /// </summary>
        /// <param name="funId">功能ID</param>
        /// <param name="sourceId">单据ID</param>
        /// <param name="zrrCode">制单人</param>
        /// <param name="RevertMain">负责人编号</param>
        public void AddRevertData(int funId, string sourceId, string zrrCode, string RevertMain)
        {
            // Existing rows are read once, before any change; both passes below compare against
            // this snapshot.
            DataSet revertDs = _dal.GetRevertData(funId, sourceId);
           // Entries are compared exactly as split, with no trimming, against the 承办人编号 column.
           string[] arrMainNo = RevertMain.Split(',');
            BaseRemind revertRemind = new BaseRemind();
            // First save: with no stored rows, every listed handler gets a row and all of them
            // share one reminder.
            if (DataSetUtil.IsEmptyRows(revertDs))
            {
                foreach (string strRevertMainNo in arrMainNo)
                {
                    _dal.AddRevertData(funId, sourceId, zrrCode, strRevertMainNo);
                }
                revertRemind.AddRemind("请回复信息!", sourceId, funId, arrMainNo, zrrCode, "自由提醒", false, false, false, false, false);
            }
            else
            {
                // First pass: any stored handler missing from the new list loses its row and its
                // reminder. The single code is split on ',' to give the array that RemoveRemind
                // takes.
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
                        revertRemind.RemoveRemind(sourceId, funId, revertdr["承办人编号"].ToString().Split(','), zrrCode, "自由提醒");
                    }
                }
                string AddTo = string.Empty;
                // Second pass: listed handlers with no stored row are added. Example: stored A,B
                // and new list B,C removes A, adds C, reminds only C, and leaves B untouched.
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
                // When no handler was added, no reminder is sent.
                if (!string.IsNullOrEmpty(AddTo))
                {
                    // The trailing comma is dropped before splitting, so "C,D," becomes ["C","D"].
                    AddTo = AddTo.Substring(0, AddTo.Length - 1);
                    revertRemind.AddRemind("请回复信息!", sourceId, funId, AddTo.Split(','), zrrCode, "自由提醒", false, false, false, false, false);
                }
            }
        }
    }
}
