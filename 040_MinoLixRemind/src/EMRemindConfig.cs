using System;
using System.Collections.Generic;

using MinoLix.BaseBusiness;

namespace MinoLix.Remind
{
    /// <summary>
    /// 提醒配置
    /// </summary>
    [Serializable]
    public abstract class EMRemindConfig
    {
        #region Public Property
        /// <summary>
        /// 配置编号
        /// </summary>
        public string ConfigId { get; set; }

        /// <summary>
        /// 活动名称
        /// </summary>
        public string ActivityName { get; set; }

        /// <summary>
        /// 功能ID
        /// </summary>
        public int FuncId { get; set; }

        /// <summary>
        /// 功能名
        /// </summary>
        public string FuncName { get; set; }

        /// <summary>
        /// 符合条件
        /// </summary>
        public string ConditionExpression { get; set; }

        /// <summary>
        /// 消息模板
        /// </summary>
        public string MessageTemplate { get; set; }

        /// <summary>
        /// 提醒人包含的属性字段集合
        /// </summary>
        public string RemindUserFieldList { get; set; }

        /// <summary>
        /// 提醒人列表
        /// </summary>
        public List<string> RemindUserList { get; set; }

        /// <summary>
        /// 提醒人全名列表
        /// </summary>
        public List<string> RemindUserFullNameList { get; set; }        

        /// <summary>
        /// 提醒岗位
        /// </summary>
        public List<string> RemindPostList { get; set; }

        /// <summary>
        /// 提醒岗位用户ID列表
        /// </summary>
        public List<string> RemindPostUserList { get; set; }

        /// <summary>
        /// 提醒岗位用户全名列表
        /// </summary>
        public List<string> RemindPostFullNameList { get; set; }  

        /// <summary>
        /// 提醒字段名
        /// </summary>
        public List<string> RemindFieldList { get; set; }

        /// <summary>
        /// 是否提醒共享人
        /// </summary>
        public bool IsRemindShareUser { get; set; }

        /// <summary>
        /// 是否提醒经手人
        /// </summary>
        public bool IsRemindHandleUser { get; set; }

        /// <summary>
        /// 是否提醒责任人
        /// </summary>
        public bool IsRemindDutyUser { get; set; }
        
        /// <summary>
        /// 是否发送手持终端消息
        /// </summary>
        public bool IsSendMobilePhone { get; set; }

        /// <summary>
        /// 是否发送电子邮件
        /// </summary>
        public bool IsSendEMail { get; set; }

        /// <summary>
        /// 参考人
        /// </summary>
        public string ReferenceField { get; set; }

        /// <summary>
        /// 参照方式
        /// </summary>
        public ReferenceMode ReferenceMode { get; set; }
        #endregion

        #region Override Method
        /// <summary>
        /// 重载判断是否相等
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Null and DBNull never equal a config. Any other object is cast straight to
            // EMRemindConfig, so a non-config argument throws InvalidCastException rather than
            // returning false.
            if (obj == null || obj == DBNull.Value)
            {
                return false;
            }

            // Equality depends only on ConfigId, so two configs with the same node id are the same
            // entry whatever their other settings. The call runs on the other object's ConfigId,
            // so that one must not be null.
            EMRemindConfig other = (EMRemindConfig)obj;
            return other.ConfigId.Equals(ConfigId);
        }
        #endregion
    }
}
