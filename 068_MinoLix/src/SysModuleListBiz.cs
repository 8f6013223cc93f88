/*
 * Passes module-list queries unchanged to a new SysModuleListDAL created for each call: all
 * modules, modules for one function ID, or the extended module data for a function ID.
 */
using System.Data;

public class SysModuleListBiz
{
    public SysModuleListBiz()
    { }

    public DataSet GetSysModuleListData()
    {
        SysModuleListDAL dal = new SysModuleListDAL();
        return dal.GetSysModuleListData();
    }

    public DataSet GetSysModuleListData(int funId)
    {
        SysModuleListDAL dal = new SysModuleListDAL();
        return dal.GetSysModuleListData(funId);
    }

    public DataSet GetSysModuleExtend(int funId)
    {
        SysModuleListDAL dal = new SysModuleListDAL();
        return dal.GetSysModuleExtend(funId);
    }
}
