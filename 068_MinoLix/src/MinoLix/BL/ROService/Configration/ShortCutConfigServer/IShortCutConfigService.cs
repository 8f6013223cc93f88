/*
 * Declares a RemObjects SDK service for per-user shortcut settings. It reads the modules a user
 * may access and the saved shortcut modules, and saves the configuration as XML.
 */
using RemObjects.SDK.Server;

namespace MinoLix.BL.ROService.Configration.ShortCutConfigServer
{
    public interface IShortCutConfigService : RemObjects.SDK.IROService
    {

        //获取当前用户下的模块权限
        bool GetPopedomList(string userId, out string dataXml, out string errMsg);

        //获取个人快捷方式配置的模块
        bool GetShortcutData(string userId, out string dataXml, out string errMsg);

        //保存个人配置
        bool SaveShortcutConfig(string userId, string configXml, out string errMsg);
    }

}
