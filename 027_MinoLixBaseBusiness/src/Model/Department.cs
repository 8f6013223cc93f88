/*
 * Holds a department's id, name and parent-department id as plain auto-properties, marked for both
 * binary serialization and DataContractSerializer so it can be passed between processes or
 * services.
 */
using System;
using System.Runtime.Serialization;

namespace MinoLix.BaseBusiness.Model
{
    /// <summary>部门信息
    /// 
    /// </summary>
    [Serializable]
    [DataContract]
    public class Department
    { 
       /// <summary>部门编号
       /// 
       /// </summary>
       [DataMember]
        public String DepartmentId
        {
            get;
            set;
        }
       /// <summary>部门名称
       /// 
       /// </summary>
       [DataMember]
       public String DepartmentName
       {
           get;
           set;
       }
       /// <summary>上级部门编号
       /// 
       /// </summary>
       [DataMember]
       public String PDepartmentId
       {
           get;
           set;
       }

    }
}
