/*
 * Loads node configuration rows from the business engine detail table, by function number or by
 * node number, and turns each row into a BusinessActivity. A row's recipients are the employees of
 * its listed posts plus its named user ids. Its condition XML is parsed by ConditionHelper, which
 * resolves each next node id by calling GetBusinessActivityById, so loading one node also loads
 * the nodes its conditions point to. The interval column is turned into the reminder time by
 * GetSplitDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.Data.SqlClient;

using MinoLix.Remind.DAL;
using MinoLix.Util.Collection;
using MinoLix.Util.DS;
using MinoLix.BaseBusiness;

namespace MinoLix.Remind
{
    //ERPSEND302--用以配置引擎信息
    public class BusinessEngineHelper
    {
        //根据功能列,获得配置列表
        public List<BusinessActivity> GetRemindConfigListByFuncId(int funcId)
        {
            // The empty list is replaced on the next step, so the result is null, not an empty
            // list, when the query returns no rows.
            List<BusinessActivity> configList = new List<BusinessActivity> { };
            BusinessEngineConfigDAL dal = new BusinessEngineConfigDAL();
            
            configList = GetRemindConfigListFromDataSet(dal.GetBusinessEngineConfig(funcId));

            return configList;
        }

        //根据配置ID,获得配置类
        public BusinessActivity GetBusinessActivityById(string configId)
        {
            BusinessEngineConfigDAL dal = new BusinessEngineConfigDAL();
            // The node number is matched by the query; when several rows match, only the first is
            // returned, and null is returned when none match.
            List<BusinessActivity> configList = GetRemindConfigListFromDataSet(dal.GetBusinessEngineConfig(configId));

            if (configList != null && configList.Count > 0)
            {
                return configList[0];
            }

            return null;
        }

        #region 依赖于DataSet转换配置类
        /// <summary>
        /// 根据流程引擎配置表数据集转换为实体对象集合
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        private List<BusinessActivity> GetRemindConfigListFromDataSet(DataSet ds)
        {
            // Null rather than an empty list is returned for an empty data set, and both public
            // lookups pass that null on.
            if (DataSetUtil.IsEmptyRows(ds))
            {
                return null;
            }

            List<BusinessActivity> configList = new List<BusinessActivity> { };
            BusinessActivity config;
            PostManager postMgr = new PostManager();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                config = new BusinessActivity();
                config.ConfigId = row["节点编号"].ToString();
                config.FuncId = row["功能编号"].EMTo(0);
                // The node name column fills both FuncName and ActivityName.
                config.FuncName = row["节点名称"].ToString();
                config.ActivityName = row["节点名称"].ToString();
                config.MessageTemplate = row["消息模板"].ToString();
                config.ConditionExpression = row["条件表达式"].ToString();

                //提醒人列表中即包含了用户Id,也包含了岗位ID,分开之后要一起处理
                config.RemindUserList = postMgr.GetEmployeeList(row["提醒岗位列表"].ToString());
                ICollection<string> remindUserIdList = row["提醒人列表"].ToString().GetSplitStringList(',');                
                // CollectionUtil.Merge combines the post employees with the named user ids, and
                // its result replaces the post-only list.
                config.RemindUserList = CollectionUtil.Merge(config.RemindUserList,remindUserIdList).ToList();

                config.RemindUserFullNameList = row["提醒人全名列表"].ToString().GetSplitStringList(',').ToList();
                // The post column is read twice: once above, where it is resolved to employees,
                // and here, where the raw post ids are kept.
                config.RemindPostList = row["提醒岗位列表"].ToString().GetSplitStringList(',').ToList();
                config.RemindPostFullNameList = row["提醒岗位全名列表"].ToString().GetSplitStringList(',').ToList();
                  
                config.IsRemindShareUser = row["是否提醒共享人"].EMTo(false);
                config.IsRemindHandleUser = row["是否提醒经手人"].EMTo(false);
                config.IsRemindDutyUser = row["是否提醒责任人"].EMTo(false);

                config.RemindUserFieldList = row["提醒人字段列表"].ToString();
                config.IsSendEMail = row["是否发送电子邮件"].EMTo(false);
                config.IsSendMobilePhone = row["是否发送短信"].EMTo(false);

                config.ReferenceField = row["参考人字段"].ToString();

                // Enum.Parse accepts a member name or a number and throws on an empty or unknown
                // value, which ends the whole load with no list returned.
                ReferenceMode rm = (ReferenceMode)Enum.Parse(typeof(ReferenceMode), row["部门范围"].ToString());
                config.ReferenceMode = rm;

                //根据条件进行比对
                ConditionHelper ch = new ConditionHelper();
                // Each next node id in the condition XML is looked up with its own query, so this
                // step can reach the database several times per row.
                config.ConditionList = ch.GetConditionList(row["条件表达式"].ToString());

                //新增是否自动提醒字段
                config.IsAutoSendMessage = row["是否自动提醒"].EMTo(false);

                config.SplitTime = row["间隔时间"].ToString();
                // The reminder time is fixed when the row is loaded, counted from the current
                // moment.
                config.RemindDateTime = GetSplitDate(config.SplitTime);

                configList.Add(config);
            }

            return configList;
        }
        #endregion

        /// <summary>
        /// 计算出提醒时间
        /// 
        /// 格式: 天数:时:分:秒
        /// </summary>
        /// <param name="splitString"></param>
        /// <returns></returns>
        public DateTime GetSplitDate(string splitString)
        {
            // A null or empty interval gives now plus ten minutes.
            if (string.IsNullOrEmpty(splitString))
            {
                DateTime val = DateTime.Now;
                return val.AddMinutes(10);
            }

            // The format is days:hour:minute:second; any count of parts other than four also gives
            // now plus ten minutes.
            string[] value = splitString.Split(':');
            if (value.Length == 4)
            {
                int day = 1;
                int hour = 12;
                int minute = 0;
                int second = 0;

                // int.TryParse sets its out value to 0 on failure, so the 1, 12, 0, 0 defaults
                // never survive. A bad part becomes 0: "x:9:30:0" gives today at 09:30:00.
                int.TryParse(value[0], out day);
                int.TryParse(value[1], out hour);
                int.TryParse(value[2], out minute);
                int.TryParse(value[3], out second);

                DateTime now = DateTime.Now;
                DateTime targetDay = now.AddDays(day);
                // Only the date of now plus the days is kept, and the given time replaces the
                // current time of day. "2:9:30:0" gives two days ahead at 09:30:00, while
                // "0:8:0:0" read at 10:00 gives a time already past today. An hour above 23, or a
                // minute or second above 59, makes the DateTime constructor throw.
                return new DateTime(targetDay.Year, targetDay.Month, targetDay.Day, hour, minute, second);
            }
            else
            {
                return DateTime.Now.AddMinutes(10);
            }
        }
    }
}
