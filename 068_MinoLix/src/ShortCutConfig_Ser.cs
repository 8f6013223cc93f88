/*
 * Forwards shortcut configuration calls to the remote ShortCutConfigService. Each public method
 * passes its arguments straight through and returns the remote Boolean result with its out
 * strings.
 */
using System;

public class ShortCutConfig_Ser : AccessROServer
{
    private MinoLix.BL.ROService.Configration.ShortCutConfigServer.IShortCutConfigService ShortCutConfigSer
    {
        get
        {
            // Creates a new proxy on every access, built on the binMessageStand message and
            // ipTcpChannelStand channel, so each wrapper call uses its own proxy.
            return MinoLix.BL.ROService.Configration.ShortCutConfigServer.CoShortCutConfigService.Create(binMessageStand, ipTcpChannelStand);
        }
    }

    public bool GetPopedomList(String userId, out String dataXml, out String errMsg)
    {
        return ShortCutConfigSer.GetPopedomList(userId, out dataXml, out errMsg);
    }

    public bool GetShortcutData(String userId, out String dataXml, out String errMsg)
    {
        return ShortCutConfigSer.GetShortcutData(userId, out dataXml, out errMsg);
    }

    public bool SaveShortcutConfig(String userId, String configXml, out String errMsg)
    {
        return ShortCutConfigSer.SaveShortcutConfig(userId, configXml, out errMsg);
    }
}
