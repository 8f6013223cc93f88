/*
 * Result of a check: a pass flag that defaults to true and a message that defaults to empty.
 */
using MinoLix.EMRemindConfig.Designer;

namespace MinoLix.EMRemindConfig.Designer
{
    public class CheckResult
    {
         private bool isPass=true;

         public bool IsPass
         {
             get { return isPass; }
             set { isPass = value; }
         }
         private string message="";

         public string Message
         {
             get { return message; }
             set { message = value; }
         }
    }
}
