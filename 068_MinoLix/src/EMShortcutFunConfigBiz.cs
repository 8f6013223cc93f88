/*
 * Wraps a ShortCutConfig_Ser object so that each call either returns its data or throws, instead
 * of reporting success through a boolean and out parameters. Every call writes the server's XML
 * and error text into the shared fields dataXml and errMsg. On failure the error text is raised as
 * an Exception. On success the two read methods convert dataXml into a DataSet. Because these
 * fields are overwritten on every call, the result always reflects the most recent call on the
 * instance.
 */
using System;
using System.Data;
using MinoLix.Util.Xml;

public class EMShortcutFunConfigBiz
{
   /// <summary>
   /// 服务器端快捷功能配置
   /// </summary>
   private ShortCutConfig_Ser sccwarp;
   private String dataXml;                 //XML数据
   private String errMsg;                  //错误信息
   public EMShortcutFunConfigBiz()
    {
        dataXml = "";
        errMsg = "";
        this.sccwarp = new ShortCutConfig_Ser();
    }
    /// <summary>
    /// 从XML中获取数据
    /// </summary>
    /// <returns></returns>
    private System.Data.DataSet GetServerData()
    {
        return DSXmlConvertor.GetDSFromXml(dataXml);
    }
    /// <summary>
    /// 抛出异常信息
    /// </summary>
    private void ThrowServerException()
    {
        throw new Exception(errMsg);
    }

    #region 快捷功能配置数据操作
    /// <summary>
    /// 获取权限列表
    /// </summary>
    /// <param name="strUserID">用户ID</param>
    /// <returns>权限列表</returns>
    public DataSet GetPopedomList(string strUserID)
    {
        // When the call fails, ThrowServerException raises the errMsg this same call just filled,
        // so GetServerData is never reached with stale or partial XML.
        if (!sccwarp.GetPopedomList(strUserID, out dataXml, out errMsg))
        {
            ThrowServerException();
        }
        return GetServerData();
    }

    public DataSet GetShortcutData(string strUserID)
    {
        if (!sccwarp.GetShortcutData(strUserID, out dataXml, out errMsg))
        {
            ThrowServerException();
        }
        return GetServerData();
    }

    public void SaveShortcutFunConfig(string UserId,string strXml)
    {
        // Saving only checks for success, and dataXml keeps whatever the last read method left in
        // it.
        if (!sccwarp.SaveShortcutConfig(UserId,strXml, out errMsg))
        {
            ThrowServerException();
        }

    }
    #endregion
}
