using System;
using System.Collections.Generic;
using MinoLix.Util.Collection;
using MinoLix.BaseBusiness;

namespace MinoLix.Remind
{
	/// <summary>
	/// 业务节点
	/// </summary>
	public class BusinessActivity:EMRemindConfig
	{
        /// <summary>
        /// 是否自动发送消息,如果为否则生成消息缓冲表信息
        /// </summary>
        public bool IsAutoSendMessage { get; set; }
		/// <summary>
		/// 提醒时间
		/// </summary>
		public DateTime RemindDateTime
		{
			get;
			set;
		}

		/// <summary>
		/// 分割字段值
		/// </summary>
		internal string SplitTime { get; set; }

		/// <summary>
		/// 条件序列
		/// </summary>
		internal List<Condition> ConditionList { get; set; }
	
	}

}
