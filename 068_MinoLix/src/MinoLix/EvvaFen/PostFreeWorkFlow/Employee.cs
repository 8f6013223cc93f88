/*
 * Data-contract type that carries one employee's identifier, name, department and post name,
 * together with a list of post numbers, through WCF serialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace MinoLix.EvvaFen.PostFreeWorkFlow
{
    #region 数据契约

    [DataContract]
    public class Employee
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        [DataMember]
        public string EmployeeId { get; set; }
        /// <summary>
        /// 用户名称
        /// </summary>
        [DataMember]
        public string EmployeeName { get; set; }
        /// <summary>
        /// 部门编号
        /// </summary>
        [DataMember]
        public string DepartId { get; set; }
        /// <summary>
        /// 部门名称
        /// </summary>
        [DataMember]
        public string DepartName { get; set; }
        /// <summary>
        /// 岗位名称
        /// </summary>
        [DataMember]
        public string PostsName { get; set; }

        /// <summary> 岗位编号列表 </summary>
        [DataMember]
        List<string> m_PostIdList;
        /// <summary> 岗位编号列表 </summary>    
        public List<string> PostIdList
        {
            // The list is serialized through the private field marked [DataMember], so its name in
            // the message is m_PostIdList rather than PostIdList.
            get { return this.m_PostIdList; }
            set { this.m_PostIdList = value; }
        }

         
        /// <summary>
        /// The constructor sets an empty list, but data-contract deserialization does not run
        /// constructors, so a deserialized instance holds whatever the message supplied and may
        /// have a null list.
        /// </summary>
        public Employee()
        {
            m_PostIdList = new List<string>();
        }
    }

    #endregion
}
