/*
 * Looks up an appSettings key and returns its value. When the key is absent it returns null and
 * logs that at Debug level through NLog.
 */
using System.Configuration;
using NLog;
/// <summary>
/// 做Web时，有访问webconfig文件的
/// </summary>
public class EMWebCommonTool
{
    public EMWebCommonTool()
	{
        
	}
    public static object GetWebconfigKeyObj(string strkeyname)
    {
        object ret = System.Configuration.ConfigurationManager.AppSettings[strkeyname];
        if(ret==null)
        {
            Logger logger=NLog.LogManager.GetCurrentClassLogger();
            logger.Debug("webconfig中没有配置:"+strkeyname);
        }
        return ret;
    }
}
