/*
 * Scans the configured reminder schemes and stores reminders for source records whose due date has
 * passed. Start reloads the schemes and the sent-reminder log, queries each scheme's view with a
 * filter built from the scheme's XML, and checks each row's base date plus a day span through
 * EMWorkDayBiz. SendMessage then picks the recipients. A record with no log row goes to the
 * employee named in the remind field, and later passes escalate to a direct superior according to
 * RemindType. DoSendToEmployees stores the reminder and logs its last recipient. Employee data is
 * kept between Start calls, while the schemes and the log are reloaded on each call.
 */
using EMOnWorkTime;
using EMSysRemindDAL;
using EMSysRemindDAL.DataModel;
using MinoLix.Common.EmException;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MinoLix.Remind.EMSysRemindBLL
{
    public class EMRemindService
    {
        #region Private 参数
        SysRemindDAL dao;
        /// <summary>
        /// Built once in the constructor from the no-work-day and work-time tables, so later Start
        /// calls do not see changes to those tables.
        /// </summary>
        EMWorkDayBiz workDayBiz;
        #endregion

        #region 公共参数

        /// <summary>
        /// One row per reminder scheme, replaced on each Start.
        /// </summary>
        public DataSet RemindSchema { get; private set; }

        /// <summary>
        /// A snapshot taken when Start begins, so log rows written during the same run are not in
        /// it.
        /// </summary>
        public DataSet RemindLog { get; private set; }

        /// <summary>
        /// Employee rows giving 员工编号 and 上级员工编号, used for every superior lookup.
        /// </summary>
        public DataSet EmployeeData { get; private set; }
        #endregion

        public EMRemindService()
        {
            dao = new SysRemindDAL();
            InitEmployeeData();
            // Employee data is loaded before the work-day helper is built, and stays loaded for
            // the lifetime of the service; Start loads it again only while it is missing.
            workDayBiz = new EMWorkDayBiz(dao.GetNoWorkDays(), dao.GetWorkTimeSpanDS());
        }

        /// <summary>
        /// 程序开始执行，检查并发送提醒
        /// </summary>
        public void Start()
        {
            //初始化数据
            if (EmployeeData == null)
                InitEmployeeData();
            // Runs every time, so scheme edits and newly written log rows take effect on the next
            // Start.
            InitRemindData();

            //循环配置信息，检测时间，发送提醒
            if (!RemindSchema.IsEmptyRows())
            {
                string queryCondition;
                DataSet sourceData;
                foreach(DataRow schemaRow in RemindSchema.Tables[0].Rows)
                {
                    int funID = schemaRow.EMGet<int>("FunID");
                    // The scheme's XML filter becomes a WHERE clause with its values inlined,
                    // which GetModuleData applies to the scheme's view.
                    queryCondition = MinoLix.Util.EMCustomQueryCondition.GetConditionByEMConditionXml(schemaRow.EMGet<string>("AppendSearchXml")).WhereConditionWithValues;
                    sourceData = dao.GetModuleData(schemaRow.EMGet<string>("数据视图名称"), queryCondition);//提醒的db数据

                    string keyFieldName = schemaRow.EMGet<string>("关键字段名称");
                    string baseDateField = schemaRow.EMGet<string>("RemindBaseDateField");
                    int baseSpan = schemaRow.EMGet<int>("RemindDateNum");

                    if (!sourceData.IsEmptyRows())
                    {
                        foreach (DataRow sourceRow in sourceData.Tables[0].Rows)
                        {
                            //计算是否该提醒
                            DateTime dbDatetime =  sourceRow.EMGet<DateTime>(baseDateField);
                            // The due date is GetWorkDate(base date, baseSpan days). A row whose
                            // due date is still ahead is skipped here and checked again on a later
                            // Start.
                            if (DateTime.Now < workDayBiz.GetWorkDate(dbDatetime, baseSpan, TimeSpanType.Day))
                                continue;//尚未到该提醒时间，继续
                            
                            string sourceVal = sourceRow.EMGet<string>(keyFieldName);
                            //已发送提醒的
                            EnumerableRowCollection<DataRow> logData = RemindLog.Tables[0].AsEnumerable().Where(row => row.EMGet<string>("SourceFieldValue") == sourceVal && row.EMGet<int>("FunID") == funID); ;
                            SendMessage(schemaRow, sourceRow, logData);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 发送通知
        /// </summary>
        private void SendMessage(DataRow schemaRow,DataRow sourceRow, IEnumerable<DataRow> logData)
        {
            int funID = schemaRow.EMGet<int>("FunID");
            bool isPreManRemind = schemaRow.EMGet<bool>("IsPreManRemind");
            string remindTitle = schemaRow.EMGet<string>("RemindTitle");
            string remindContent = schemaRow.EMGet<string>("RemindContent");
            string principalID = sourceRow.EMGet<string>("责任人");
            string keyVal = sourceRow.EMGet<string>(schemaRow.EMGet<string>("关键字段名称"));
            // Employee number of the first recipient, and also the starting point for type 2
            // escalation.
            string remindFieldValue = sourceRow.EMGet<string>(schemaRow.EMGet<string>("RemindFieldName"));


            // One object per record. DoSendToEmployees overwrites its recipients and date on each
            // call.
            EMSysRemind remind = new EMSysRemind()
            {
                FunId = funID,
                PrincipalCode = principalID,
                RemindContent = remindContent,
                Remindtheme = remindTitle,
                RemindType = "自由提醒",

                RemindManList = new List<string>(),
                SourceID = keyVal
            };

            if (logData == null || logData.Count() == 0)
            {
                DoSendToEmployees(remind, remindFieldValue);
            }
            else
            {
                // Sorted ascending, so Last() is the most recent reminder for this record.
                var lastLogData = logData.OrderBy(r => r.EMGet<DateTime>("RemindDate"));
                DateTime lastRemindDate = lastLogData.Last().EMGet<DateTime>("RemindDate");
                int superiorRemindDateNum = schemaRow.EMGet<int>("SuperiorRemindDateNum");
                // Both escalation types wait until the latest reminder date plus
                // SuperiorRemindDateNum days.
                bool isSuperiorReminDateArrived = DateTime.Now >= workDayBiz.GetWorkDate(lastRemindDate, superiorRemindDateNum, TimeSpanType.Day);

                switch (schemaRow.EMGet<int>("RemindType"))
                {
                    // Escalation starts from the person reminded last. The superior is logged as
                    // the new last recipient, so each wait climbs one level (A, then A's superior
                    // B, then B's superior C) until someone has no superior.
                    case 1://提醒后第几天提醒上级  
                        if (!isSuperiorReminDateArrived)//时间没有到，退出
                            break;

                        string lastRemindManId = lastLogData.Last().EMGet<string>("RemindManID");

                        if (EmployeeHasSuperior(lastRemindManId))
                        {
                            if (schemaRow.EMGet<bool>("IsPreManRemind"))
                            {
                                // Everyone reminded before receives the reminder again, with
                                // duplicates kept. The superior is appended last so that
                                // WriteRemindLog records the superior.
                                List<string> userIds = lastLogData.Select(r => r.EMGet<string>("RemindManID")).ToList();
                                userIds.Add(GetSuperiorEmployeeID(lastRemindManId));

                                DoSendToEmployees(remind, userIds.ToArray());
                            }
                            else
                                DoSendToEmployees(remind, GetSuperiorEmployeeID(lastRemindManId));
                        }
                        break;
                    // Always targets the superior of the remind-field employee. Once that superior
                    // is the last logged recipient, no further reminder is sent, so this type
                    // escalates only one level.
                    case 2://从xx日期提醒第几天后提醒上级

                        if (!isSuperiorReminDateArrived)
                            break;


                        if (EmployeeHasSuperior(remindFieldValue))
                        {
                            string superiorId = GetSuperiorEmployeeID(remindFieldValue);
                            if (superiorId != lastLogData.Last().EMGet<string>("RemindManID"))
                                DoSendToEmployees(remind, superiorId);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 发送消息
        /// </summary>
        private bool DoSendToEmployees(EMSysRemind remind, params string[] employees)
        {
            bool success = false;
            remind.RemindManList.Clear();
            remind.RemindManList.AddRange(employees);
            // The same timestamp goes into the stored reminder and the log row.
            remind.Reminddate = DateTime.Now;

            try
            {
                // The log row is written only after AddRemind succeeds. Exceptions are logged and
                // reported as false, so one failing record does not stop the loop in Start.
                if (dao.AddRemind(remind))
                {
                    WriteRemindLog(remind);
                    success = true;
                }
                else
                    success = false;
            }
            catch (Exception ex)
            {
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
                success = false;
            }
            return success;
        }
        /// <summary>
        /// 写日志
        /// </summary>
        private void WriteRemindLog(EMSysRemind remind)
        {
            try
            {
                // Only the last recipient is logged, and the escalation logic in SendMessage
                // depends on this.
                dao.WriteRemindLog(remind.FunId, remind.SourceID, remind.RemindManList.Last(), remind.Reminddate);
            }
            catch (Exception ex)
            {
                // If this write fails, the reminder is stored but the record has no matching log
                // row, so the next Start treats it as never reminded.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
        }

        /// <summary>
        /// 检查员工是否有直属上级
        /// </summary>
        private bool EmployeeHasSuperior(string employeeID)
        {
            DataRow dr = EmployeeData.Tables[0].AsEnumerable().Where(r => r.EMGet<string>("员工编号") == employeeID).FirstOrDefault();
            string superiorId = dr.EMGet<string>("上级员工编号");
            // An employee counts as having a superior only when 上级员工编号 is non-empty.
            if (string.IsNullOrEmpty(superiorId))
                return false;
            else
                return true;
        }

        /// <summary>
        /// 返回 员工的直接上级的员工编号
        /// </summary>
        private string GetSuperiorEmployeeID(string employeeID)
        {
            // An empty id returns an empty string instead of throwing.
            if (String.IsNullOrEmpty(employeeID))
                return "";
            var q = from odr in EmployeeData.Tables[0].AsEnumerable()
                    where odr.EMGet<string>("员工编号") == employeeID
                    select odr;
            // SendMessage does not catch this exception, so an unknown employee number ends the
            // current Start run.
            if (q == null || q.Count() == 0)
            {
                throw new Exception(string.Format("没有找到员工编号为{0}的数据！", employeeID));
            }
            // SingleOrDefault throws if two rows share the employee number.
            return q.SingleOrDefault().EMGet<string>("上级员工编号");
        }
        /// <summary>
        /// 初始提醒数据
        /// </summary>
        private void InitRemindData()
        {
            try
            {
                RemindSchema = dao.GetRemindProjectData();
                RemindLog = dao.GetRemindLogData();
            }
            catch (Exception ex)
            {
                // On failure the properties keep their previous values. If only the log load
                // fails, the new schemes are paired with the old log.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
        }
        /// <summary>
        /// 初始员工数据
        /// </summary>
        private void InitEmployeeData()
        {
            try
            {
                EmployeeData = dao.GetEmployeeData();
            }
            catch (Exception ex)
            {
                // After a failure EmployeeData stays null, and Start retries the load on its next
                // call.
                MinoLix.Common.EmException.ExceptionHandler.GetMessageAndLogByException(ex);
            }
        }


    }



}
