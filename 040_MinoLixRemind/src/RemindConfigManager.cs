/*
 * Turns reminder configuration rows into CircleRemindConfig objects. Periodic configs from
 * RemindConfigDAL are mapped by GetRemindConfigListFromDataSet. Bill configs for one function and
 * subtype are mapped by GetEMModuleBillRemindConfigListFromDataSet, which fills a different set of
 * fields. Both mappers resolve post lists to employee numbers through PostManager, one database
 * query per post, and both return null instead of an empty list when the data set has no rows.
 */
using System;
using System.Data;
using System.Collections.Generic;
using MinoLix.Remind.DAL;
using MinoLix.Util.DS;
using MinoLix.BaseBusiness;
using System.Linq;
using MinoLix.Util.Collection;


namespace MinoLix.Remind
{
	/// <summary>
	/// 提醒配置
	/// </summary>
	public class RemindConfigManager
	{
		private const string REMIND_CONFIG = "RemindConfig";
		private const string REMIND_NONCIRCLE_CONFIG = "NonCircleRemindConfig";


		/// <summary>
		/// 获得所有的提醒配置信息
		/// </summary>
		/// <returns></returns>
		public List<CircleRemindConfig> GetRemindConfigList()
		{
			List<CircleRemindConfig> configList = new List<CircleRemindConfig>();

			RemindConfigDAL dao = new RemindConfigDAL();
			// Covers only active periodic configs whose validity window includes the current
			// database time; returns null when none match.
			configList = GetRemindConfigListFromDataSet(dao.GetRemindConfigData());

			return configList;
		}
		/// <summary>
		/// 获得所有的提醒配置信息
		/// </summary>
		/// <returns></returns>
		public List<CircleRemindConfig> GetNonCircleRemindConfigList(int funcId, string execType)
		{
			string cacheKey = REMIND_NONCIRCLE_CONFIG + funcId.ToString() + execType;
			List<CircleRemindConfig> configList = new List<CircleRemindConfig>();

			RemindConfigDAL dao = new RemindConfigDAL();
			// Returns null when no bill config exists for this function and subtype.
			configList = this.GetEMModuleBillRemindConfigListFromDataSet(dao.GetNonCircleRemindConfigData(funcId, execType));

			return configList;
		}

		/// <summary>
		/// 获得所有的提醒配置信息
		/// </summary>
		/// <returns></returns>
		public List<CircleRemindConfig> GetAllRemindConfigList(out DataSet ds)
		{
			RemindConfigDAL dao = new RemindConfigDAL();
			// The raw data set also goes back through the out parameter, so the caller gets every
			// periodic config row, active or not, next to the mapped list.
			ds = dao.GetAllRemindConfigData();

			return GetRemindConfigListFromDataSet(ds);
		}

		private List<CircleRemindConfig> GetRemindConfigListFromDataSet(DataSet ds)
		{
			if (DataSetUtil.IsEmptyRows(ds))
			{
				return null;
			}
			PostManager postManager = new PostManager();
			List<CircleRemindConfig> configList = new List<CircleRemindConfig>();
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				CircleRemindConfig config = new CircleRemindConfig();
				config.ConfigId = row["ConfigID"].ToString();

				// Each EMTo call passes a fallback of its own: 0 here, false for most flags, true
				// for 是否已激活, 1 for the interval and day fields, and DateTime.Now for the validity
				// dates.
				config.FuncId = row["功能编号"].EMTo<int>(0);
				config.FuncName = row["功能名称"].ToString();
				config.ActivityName = row["节点名称"].ToString();
				config.MessageTemplate = row["消息模板"].ToString();
				config.ConditionExpression = row["条件表达式"].ToString();
				
				// The remind-user list starts as the employees of the configured posts and is then
				// merged with the explicit comma-separated 提醒人列表.
				config.RemindUserList = postManager.GetEmployeeList(row["提醒岗位列表"].ToString());
				ICollection<string> reUserList = CollectionUtil.GetSplitStringList(row["提醒人列表"].ToString(), ',');
				config.RemindUserList = CollectionUtil.Merge<string>(config.RemindUserList, reUserList).ToList();

				config.RemindUserFullNameList = CollectionUtil.GetSplitStringList(row["提醒人全名列表"].ToString(), ',').ToList();
				// The post column is read twice: once resolved to employees above, and once kept
				// here as raw ids.
				config.RemindPostList = CollectionUtil.GetSplitStringList(row["提醒岗位列表"].ToString(), ',').ToList();
				config.RemindPostFullNameList = CollectionUtil.GetSplitStringList(row["提醒岗位全名列表"].ToString(), ',').ToList();
				config.IsRemindShareUser = row["是否提醒共享人"].EMTo<bool>(false);
				config.IsRemindHandleUser = row["是否提醒经手人"].EMTo<bool>(false);
				config.IsRemindDutyUser = row["是否提醒责任人"].EMTo<bool>(false);
				config.IsCircleRemind = row["是否周期性提醒"].EMTo<bool>(false);

				config.RemindUserFieldList = row["提醒人字段列表"].ToString();
				config.FilterMode = row["过滤模式"].ToString();
				config.DoWorkDLLPath= row["DoWorkDLLPath"].ToString();
				config.DoWorkType = row["DoWorkType"].ToString();
				config.IsSendEMail = row["是否发送电子邮件"].EMTo<bool>(false);
				config.IsSendMobilePhone = row["是否发送短信"].EMTo<bool>(false);
				config.IsActivation = row["是否已激活"].EMTo<bool>(true);
				config.IsRepeartRemind = row["是否重复提醒"].EMTo<bool>(false);

				config.RemindCycleType = row["周期提醒类别"].ToString();
				// Kept as text. Task.CheckIsSend splits it on commas and compares each entry with
				// the current hour written with two digits, as in "08,17".
				config.ExecTimeHour = row["执行时间"].ToString();
				config.IntervalDayPerDayExec = row["每天每隔天执行"].EMTo<int>(1);
				config.IntervalWeekPerWeekExec = row["每周每隔周执行"].EMTo<int>(1);
				// Task.CheckIsSend indexes this comma list by weekday and expects at least 7
				// entries; the month list needs 12. "1" marks an active slot.
				config.ExecWeekList = row["执行星期列表"].ToString();
				config.PerMonthPlanType = row["每月计划类型"].ToString();
				config.ExecMonthList = row["执行月份列表"].ToString();
				config.PerMonthExecDay = row["每月执行天"].EMTo<int>(1);
				config.PerMonthExecWeek = row["每月执行周"].EMTo<int>(1);
				config.StartTime = row["开始有效日期"].EMTo<DateTime>(DateTime.Now);
				config.EndTime = row["结束有效日期"].EMTo<DateTime>(DateTime.Now);

				config.DutyUserId = row["责任人"].ToString();
				config.ReferenceField = row["参考人字段"].ToString();
				// An empty 部门范围 leaves ReferenceMode at the config's default. A non-empty value
				// must be an enum member name or number, otherwise Enum.Parse throws and the whole
				// mapping fails.
				if (row["部门范围"] != null && !string.IsNullOrEmpty(row["部门范围"].ToString()))
				{
					ReferenceMode mode = (ReferenceMode)Enum.Parse(typeof(ReferenceMode), row["部门范围"].ToString());
					config.ReferenceMode = mode;
				}

				configList.Add(config);
			}
			return configList;
		}
		private List<CircleRemindConfig> GetEMModuleBillRemindConfigListFromDataSet(DataSet ds)
		{
			if (DataSetUtil.IsEmptyRows(ds))
			{
				return null;
			}
			PostManager postManager = new PostManager();
			List<CircleRemindConfig> configList = new List<CircleRemindConfig>();
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				CircleRemindConfig config = new CircleRemindConfig();
				config.ConfigId = row["ConfigID"].ToString();
				config.FuncId = row["功能编号"].EMTo<int>(0);
				config.FuncName = row["功能名称"].ToString();
				config.MessageTemplate = row["消息模板"].ToString();

				// Unlike the periodic mapping, post employees go to RemindPostUserList, and the
				// explicit users stay unmerged in RemindUserList.
				config.RemindPostUserList = postManager.GetEmployeeList(row["提醒岗位列表"].ToString());
				config.RemindUserList = CollectionUtil.GetSplitStringList(row["提醒人列表"].ToString(), ',').ToList();

				config.RemindUserFullNameList = CollectionUtil.GetSplitStringList(row["提醒人全名列表"].ToString(), ',').ToList();
				config.RemindPostList = CollectionUtil.GetSplitStringList(row["提醒岗位列表"].ToString(), ',').ToList();
				config.RemindPostFullNameList = CollectionUtil.GetSplitStringList(row["提醒岗位全名列表"].ToString(), ',').ToList();

				// Comma-separated names of columns that hold people to remind, the kind of name
				// list FieldManager.GetEmployeeList reads from a row.
				config.RemindFieldList = CollectionUtil.GetSplitStringList(row["充当提醒人字段列表"].ToString(), ',').ToList();

				config.IsRemindShareUser = row["是否提醒共享人"].EMTo<bool>(false);
				config.IsRemindHandleUser = row["是否提醒经手人"].EMTo<bool>(false);
				config.IsRemindDutyUser = row["是否提醒责任人"].EMTo<bool>(false);
				config.IsSendEMail = row["是否发送电子邮件"].EMTo<bool>(false);
				config.IsSendMobilePhone = row["是否发送短信"].EMTo<bool>(false);
				config.IsActivation = row["是否已激活"].EMTo<bool>(true);

				config.DutyUserId = row["责任人"].ToString();

				config.ReferenceField = row["参考人字段"].ToString();
				if (row["部门范围"] != null && !string.IsNullOrEmpty(row["部门范围"].ToString()))
				{
					ReferenceMode mode = (ReferenceMode)Enum.Parse(typeof(ReferenceMode), row["部门范围"].ToString());
					config.ReferenceMode = mode;
				}

				configList.Add(config);
			}
			return configList;
		}

	}
}
