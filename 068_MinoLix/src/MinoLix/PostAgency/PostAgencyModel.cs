/*
 * Data contract holding one post agency record as ten auto-properties: ids and names of two users,
 * a post id and name, start and end times, a status and an integer ID. Each property carries
 * DataMember, so DataContractSerializer includes all ten. Because no Name is given, each uses its
 * own property name as the element name.
 */
using MinoLix.DataBaseClient;
using MinoLix.Common;
using MinoLix.Util.Str;
using MinoLix.ExtendButton;
using MinoLix.Util.DS;
using MinoLix.Common.EmException;


namespace MinoLix.PostAgency
{
    /// <summary>
    /// 岗位代理的实体
    /// </summary>
    [System.Runtime.Serialization.DataContract()]
    public class PostAgencyModel
    {
        /// <summary>
        /// 代理接受人编号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string 代理接受人编号
        {
            get;
            set;
        }
        /// <summary>
        /// 代理接受人姓名
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string 代理接受人姓名
        {
            get;
            set;
        }
        /// <summary>
        /// 代理发起人编号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string 代理发起人编号
        {
            get;
            set;
        }

        /// <summary>
        /// 代理发起人姓名
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string 代理发起人姓名
        {
            get;
            set;
        }

        /// <summary>
        /// 代理岗位编号
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string 代理岗位编号
        {
            get;
            set;
        }

        /// <summary>
        /// 岗位名称
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string 岗位名称
        {
            get;
            set;
        }

        /// <summary>
        /// 代理开始时间
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string 代理开始时间
        {
            // Start and end times are plain strings, so no date format is enforced, and comparing
            // two of them is textual, not chronological.
            get;
            set;
        }

        /// <summary>
        /// 代理结束时间
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string 代理结束时间
        {
            get;
            set;
        }

        /// <summary>
        /// 代理状态
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public string 代理状态
        {
            // The status is free text, with no fixed set of values in this type.
            get;
            set;
        }

        /// <summary>
        /// 主键ID
        /// </summary>
        [System.Runtime.Serialization.DataMember()]
        public int ID
        {
            // An unset ID stays 0, the int default.
            get;
            set;
        }
    }

}
