/*
 * Holds seven values as a plain data object whose properties each read and write one private
 * field, with no checks or side effects.
 */
namespace MinoLix.EntityClass.EntityWorkFlow 
{

 public class PostCN 
 {
     
 string postNo;

 string postName;

 string description;

 string duties;

 bool enabled;

 int approvalTimeLimit;

 bool selected;


 
    // constructor
    public PostCN()
    {
    
    }
 
 // properties 

     public string 岗位编号 { get { return postNo ; } set { postNo = value ; } }

     public string 岗位名称 { get { return postName ; } set { postName = value ; } }

     public string 说明 { get { return description ; } set { description = value ; } }

     public string 岗位职责 { get { return duties ; } set { duties = value ; } }

     public bool 启用标志 { get { return enabled ; } set { enabled = value ; } }

     /// <summary>
     /// Stored as given: it is zero when never set, and negative values are not rejected.
     /// </summary>
     public int 审批时限 { get { return approvalTimeLimit ; } set { approvalTimeLimit = value ; } }

     public bool 选择 { get { return selected ; } set { selected = value ; } }


 }


}
