/*
 * Tracks the page addresses of features as they are entered and left, handing every change and
 * lookup to a new CalnoTro instance on each call. The static class itself keeps no record of the
 * addresses. Callers register an address on entry, check it with IsExistUrl, and remove it on
 * exit.
 */
using MinoLix.CommonService;
using System.Collections.Generic;

public static class UrlValidateOperator
{
    #region 属性

    /// <summary>
    /// Static, so one list is shared by the whole process.
    /// </summary>
    private static List<string> _UsedUrl;
    public static List<string> UsedUrl
    {
        get { return UrlValidateOperator._UsedUrl; }
        set { UrlValidateOperator._UsedUrl = value; }
    }
    #endregion

    #region 方法

    /// <summary>
    /// 当进入某一功能时，将该功能的地址保存
    /// </summary>
    /// <param name="Url"></param>
    public static void RegisterUrl(string Url)
    {
        bool result = new CalnoTro().SavePageUrl(Url); 
    }

    /// <summary>
    /// 当退出某一功能时，将该功能的地址从保存的内存中移除
    /// </summary>
    /// <param name="Url"></param>
    public static void RemoveRegisterUrl(string Url)
    {
         bool result= new CalnoTro().DeletePageUrl(Url); 
    }
    
    public static void ClearRegisterUrl()
    {
      
    }

    /// <summary>
    /// 当退出某一功能之前，先判断该功能的地址是否在内存中，如果在内存中说明关闭
    /// </summary>
    /// <param name="Url"></param>
    /// <returns></returns>
    public static bool IsExistUrl(string Url)
    {
        return new CalnoTro().GetPageUrl(Url);
    }
    #endregion
}
