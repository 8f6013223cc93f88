/*
 * Declares a RemObjects SDK service for a user's shortcut configuration. It reads the modules the
 * user may access and the saved shortcuts, saves a new configuration passed as XML, and lists all
 * system modules.
 */
using RemObjects.SDK.Server;

namespace EMShortcutFunAndAddConfig
{
    public interface IEMShortcutFunAndAddConfigServerService : RemObjects.SDK.IROService
    {
        //获取当前用户下的模块权限
        bool GetPopedomList(string userId, out string dataXml, out string ErrMsg);

        //获取个人快捷配置模块
        bool GetShortcutData(string userId, out string dataXml, out string ErrMsg);

        //保存个人配置
        bool SaveShortcutData(string userId, string configXml, out string ErrMsg);

        bool GetSysModuleListDS(out string dataXml, out string ErrMsg);
    }
}
