/*
 * Represents an employee with an id, a name, a department and a list of posts, and is serializable
 * both ways. The constructors start with an empty post list, with a single post, or with the
 * caller's own list. Equals treats two employees as equal when their EmployeeId strings match,
 * ignoring every other member.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization; 
namespace MinoLix.BaseBusiness.Model
{
    /// <summary>员工（可以带有多个岗位信息）
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class Employee
    {
        /// <summary>
        /// The initializer gives every constructor a non-null empty list unless one replaces it.
        /// </summary>
        private List<Post> m_postList = new List<Post>();
      
        public Employee()
        {

        }
        public Employee(String employeeId)
        {
            this.EmployeeId = employeeId;
        }
        public Employee(String employeeId,Post post)
        {
            this.EmployeeId = employeeId;
            this.m_postList.Clear();
            this.m_postList.Add(post);
        }
        public Employee(String employeeId, List<Post> postList)
        {
            this.EmployeeId = employeeId;
            // Adopts the caller's list by reference, so changes made through either are seen by
            // both, and null makes PostList null.
            this.m_postList = postList;
        }
        public Employee(string employeeId,string employeeName  , string departId, string departName)
        {
            this.EmployeeId = employeeId;
            this.EmployeeFullName = employeeName;
            this.DepartId = departId;
            this.DepartName = departName;
        }
        /// <summary>员工编号
        /// 
        /// </summary>
        [DataMember]
        public String EmployeeId
        {
            get;
            set;
        }
        /// <summary>员工姓名
        ///
        /// </summary>
        [DataMember]
        public String EmployeeFullName
        {
            get;
            set;
        }

        /// <summary>员工岗位信息（可能一个人有多个岗位）
        ///
        /// </summary>
        [DataMember]
        public List<Post> PostList
        {
            get
            {
                return m_postList;
            }
            set
            {
                m_postList = value;
            }
        }
        /// <summary>部门编号
        /// 部门编号
        /// </summary>
        [DataMember]
        public String DepartId
        {
            get;
            set;
        }

        /// <summary>部门名称
        /// 部门名称
        /// </summary>
        [DataMember]
        public String DepartName
        {
            get;
            set;
        }

        /// <summary>判断是否相等
        /// 判断是否相等
        /// </summary>
        /// <param name="obj">比较的对象</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Null and DBNull.Value give false; any other non-Employee argument throws
            // InvalidCastException in the cast, and a null EmployeeId on the argument throws
            // NullReferenceException.
            if (obj == null || obj == DBNull.Value)
            {
                return false;
            }
            Employee current = (Employee)obj;
            // string.Equals is ordinal and case-sensitive, so "e01" and "E01" differ.
            return current.EmployeeId.Equals(this.EmployeeId);
        }
    }
}
