/*
 * Browser kinds; the grid body table gets zero cell padding for IE8.
 */
namespace MelsaNia
{
    /// <summary>
    /// 浏览器类型
    /// </summary>
    public enum BrowserType
    {
        IE6 = 0,
        IE7 = 1,
        IE8 = 2,
        FireFox = 3,
        Chorme = 4,
    }
}
