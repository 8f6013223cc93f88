/*
 * Creates one EMSysRemind data-model instance for each holder and keeps it in a private field.
 */
using EMSysRemindDAL.DataModel;

namespace EMSysRemindBLL
{
    public class RemindModelHolder
    {
        EMSysRemind _dal = new EMSysRemind();
        public RemindModelHolder()
        {
        }
    }
}
