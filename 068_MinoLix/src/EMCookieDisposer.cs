/*
 * Static helpers that set, read and expire cookies on the current HTTP request and response, all
 * scoped to path / so that one name refers to the same cookie across the site.
 */
using System;
using System.Web;

/// <summary>
/// 封装标准cookie的操作代码，提供简单的cookie操作接口
/// </summary>
public static class EMCookieDisposer
{
    /// <summary>
    /// 设置Cookie
    /// </summary>
    /// <param name="strName">cookie名称</param>
    /// <param name="strVal">cookie值</param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void SetCookie(string strName, string strVal)
    {
        //日期加1
        HttpCookie cookie = new HttpCookie(strName);
        // The cookie lasts one day from the server's local time and is marked HttpOnly, which
        // keeps client script from reading it. Set replaces any cookie of the same name already in
        // the response.
        cookie.Expires = DateTime.Now.AddDays(1);
        cookie.Value = strVal;
        cookie.Path = "/";
        cookie.HttpOnly = true;
        HttpContext.Current.Response.Cookies.Set(cookie);
    }

    /// <summary>
    /// 得到Cookie
    /// </summary>
    /// <param name="strName">cookie名称</param>
    /// <returns>返回cookie各字段值</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetCooike(string strName)
    {
        // Reads from the request, so a cookie set during this same request is not visible until
        // the browser sends it back; a missing name returns null.
        HttpCookie cookie = HttpContext.Current.Request.Cookies[strName];
        if (null != cookie)
        {
            return cookie.Value;
        }
        return null;
    }

    /// <summary>
    /// 删除cookie
    /// </summary>
    /// <param name="strName">cookie名称</param>
    /// <returns>删除是否成功</returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool DelCookie(string strName)
    {
        try
        {
            if (null != HttpContext.Current.Response.Cookies[strName])
            {
                HttpCookie cookie = HttpContext.Current.Response.Cookies[strName];
                // An expiry date of yesterday makes the browser drop the cookie, and the path must
                // be / to match the cookie written by SetCookie.
                cookie.Expires = DateTime.Now.AddDays(-1);
                cookie.Path = "/";
                HttpContext.Current.Response.Cookies.Set(cookie);
            }
            else
            {
                //不存在就不需要删除
            }
            return true;
        }
        catch (Exception)
        {
            // Any exception, such as having no current HttpContext, is reported as false.
            return false;
        }
    }
}
