/*
 * Holds the values of one reminder to be sent, as plain get/set properties with no validation.
 * SysRemindDAL.RemindData reads it and writes one row of 预警提醒信息表 per recipient in RemindManList,
 * copying every other property unchanged into each row.
 */
using System;
using System.Collections.Generic;

namespace EMSysRemindDAL.DataModel
{
    /// <summary>
    /// EMSysRemind 提醒消息发送编辑信息
    /// </summary>
    public class EMSysRemind
    {
        public EMSysRemind() { }
      
        /// <summary>
        /// 功能模块编号
        /// </summary>
        private int _funId;
        /// <summary>
        /// Written to 功能编号 of every generated row.
        /// </summary>
        public int FunId
        {
            get { return _funId; }
            set { _funId = value; }
        }

        /// <summary>
        /// 来源单据编号
        /// </summary>
        private string _sourceID;
        /// <summary>
        /// Written to 来源编号 of every generated row.
        /// </summary>
        public string SourceID
        {
            get { return _sourceID; }
            set { _sourceID = value; }
        }

       /// <summary>
       /// 责任人员工编号，如果是系统提醒，责任人员工编号就是提醒人员工编号
       /// </summary>
        private string _principalCode;
        /// <summary>
        /// Written to 责任人 of every row, whichever recipient that row is for.
        /// </summary>
        public string PrincipalCode
        {
            get { return _principalCode; }
            set { _principalCode = value; }
        }

        /// <summary>
        /// 提醒人员工编号集合
        /// </summary>
        private List<string> _RemindManList;
        /// <summary>
        /// Starts as null and must be set before AddRemind, since RemindData enumerates it; each
        /// entry, duplicates included, becomes its own row.
        /// </summary>
        public List<string> RemindManList
        {
            get { return _RemindManList; }
            set { _RemindManList = value; }
        }

        /// <summary>
        /// 提醒类型
        /// </summary>
        private string _RemindType;
        public string RemindType 
        {
            get { return _RemindType; }
            set { _RemindType = value; }
        }
 
        /// <summary>
        /// 提醒内容
        /// </summary>
        private string _remindContent;
        public string RemindContent
        {
            get { return _remindContent; }
            set { _remindContent = value; }
        }

        /// <summary>
        /// 提醒时间
        /// </summary>
        private DateTime _reminddate;
        /// <summary>
        /// An unset value stays at DateTime.MinValue and is written as is into 提醒时间.
        /// </summary>
        public DateTime Reminddate 
        {
            get { return _reminddate; }
            set { _reminddate = value; }
        }

        /// <summary>
        /// 提醒主题
        /// </summary>
        private string _remindtheme;
        public string Remindtheme 
        {
            get { return _remindtheme; }
            set { _remindtheme = value; }
        }
      
    }
}
