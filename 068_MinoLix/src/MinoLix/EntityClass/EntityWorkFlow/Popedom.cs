/*
 * Carries seven values as a plain data object; each property reads and writes one private field
 * without validation, so any string, including null or empty, is kept as given.
 */
namespace MinoLix.EntityClass.EntityWorkFlow 
{

 public class Popedom 
 {
     
 /// <summary>
 /// Until a property sets them, the strings stay null and the bool stays false.
 /// </summary>
 string employeeNo;

 string name;

 string postNo;

 string postName;

 string departmentNo;

 bool isExternalEvaluator;

 string independentOrgCode;


 
    // constructor
    public Popedom()
    {
    
    }
 
 // properties 

     public string 员工编号 { get { return employeeNo ; } set { employeeNo = value ; } }

     public string 姓名 { get { return name ; } set { name = value ; } }

     public string 岗位编号 { get { return postNo ; } set { postNo = value ; } }

     public string 岗位名称 { get { return postName ; } set { postName = value ; } }

     public string 部门编号 { get { return departmentNo ; } set { departmentNo = value ; } }

     public bool 是否外部评测人 { get { return isExternalEvaluator ; } set { isExternalEvaluator = value ; } }

     public string 独立组织编码 { get { return independentOrgCode ; } set { independentOrgCode = value ; } }


 }


}
