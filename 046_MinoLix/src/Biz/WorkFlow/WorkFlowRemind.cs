/*
 * Creates, deletes and saves workflow reminders through RemindInfoDAO and DataSetStorage. The
 * WorkFlowSign constructor loads that workflow's reminder rows into DSRemind, which the
 * UpdateRemind overloads later write back, either on their own or within a transaction supplied by
 * the caller. After the parameterless constructor, DSRemind stays null. CreatRemind and
 * DeleteRemind never touch DSRemind and go straight to the DAO.
 */
using System;
using MinoLix.DataModel.WorkFlow;
using MinoLix.DA.WorkFlow;
using MinoLix.DA;
using System.Data.Common;
using System.Data;

namespace MinoLix.Biz.WorkFlow
{
    /// <summary>
    /// 类名称：WorkFlowRemind
    /// 类描述：进行工作流提醒的业务类
    /// </summary>
    public class WorkFlowRemind
    {
        #region 属性

        /// <summary>
        /// Public and mutable, so callers can change its rows between loading and UpdateRemind.
        /// </summary>
        public DataSet DSRemind;

        #endregion

        #region 构造函数
        public WorkFlowRemind()
        {
            
        }

        public WorkFlowRemind(WorkFlowSign WorkFlowSign)
        {
            DSRemind = new RemindInfoDAO().GetDataSet(WorkFlowSign);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 创建提醒
        /// </summary>
        /// <param name="riModle"></param>
        public void CreatRemind(RemindInfoModel riModle)
        {
            // PrincipalID holds a comma-separated list of recipients; an empty value splits into
            // one empty ID, and null throws NullReferenceException.
            string strReminderID = riModle.PrincipalID;
            string[] strReminderIDArr = strReminderID.Split(',');
            RemindInfoModel[] riModleArray = new RemindInfoModel[strReminderIDArr.Length];
            // Example: PrincipalID "u1,u2" gives a two-slot array; slot i is assigned riModle and
            // its ReminderID is then set to the i-th ID, before a single InsertRemindInfo call for
            // the whole array.
            for (int i = 0; i < strReminderIDArr.Length; i++)
            {
                riModleArray[i] = riModle;
                riModleArray[i].ReminderID = strReminderIDArr[i];                
            }
            RemindInfoDAO dal = new RemindInfoDAO();
            dal.InsertRemindInfo(riModleArray);
        }

        /// <summary>
        /// 创建提醒
        /// </summary>
        /// <param name="riModleArray"></param>
        public void CreatRemind(RemindInfoModel[] riModleArray)
        {
            RemindInfoDAO dal = new RemindInfoDAO();
            dal.InsertRemindInfo(riModleArray);
        }
        
        /// <summary>
        /// 删除相应数据记录的提醒
        /// </summary>
        /// <param name="approveRecordID"></param>
        /// <param name="approverID"></param>
        public void DeleteRemind(string approveRecordID, string approverID)
        {
            RemindInfoDAO dal = new RemindInfoDAO();
            dal.DeleteRemindInfo(approveRecordID ,approverID);
        }
        
        /// <summary>
        /// 删除相应数据记录的指定提醒
        /// </summary>
        /// <param name="GNID">功能点编号</param>
        /// <param name="keyFieldValue">关键字值</param>
        /// <param name="remindedUserId">提醒日程表的接收人Id</param>
        /// <param name="remindTitle">提醒日程主题</param>
        public void DeleteRemind(int GNID, string keyFieldValue, string remindedUserId, string remindTitle)
        {
            RemindInfoDAO dal = new RemindInfoDAO();
            dal.DeleteRemindInfo(GNID, keyFieldValue, remindedUserId, remindTitle);
        }

        /// <summary>
        /// 非事务提交
        /// </summary>
        public void UpdateRemind()
        {
            new DataSetStorage().UpdateDataSetToDBNonTra(DSRemind);
        }

        /// <summary>
        /// 表示不在内部开启事务
        /// </summary>
        public void UpdateRemind(DbTransaction dbTransaction)
        {
            DataSetStorage dss = new DataSetStorage();
            // The save runs within dbTransaction, which this method neither opens nor commits.
            dss.UpdateDataSetToDBTraAtOut(DSRemind, dbTransaction);
        }
        #endregion


    }
}
