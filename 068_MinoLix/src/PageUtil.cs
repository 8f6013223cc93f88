/*
 * Helpers that store a message in the request items and transfer the request server-side to a
 * workflow prompt or association page.
 */
using System.Web;

/// <summary>
/// 页面跳转工具
/// </summary>
public class PageUtil
{
    /// <summary>
    /// 转到提示信息页面
    /// </summary>
    public static void GoPromptPage(HttpContext context, string promptInfo)
    {
        // Items.Add throws if PromptInfo is already present in this request.
        context.Items.Add("PromptInfo", promptInfo);
        context.Server.Transfer("~/WorkFlow/PromptInfo.aspx", true);
    }

    /// <summary>
    /// 转到关联信息页面
    /// </summary>
    public static void GoPageContidion(HttpContext context, string promptInfo)
    {
        context.Items.Add("PromptInfo", promptInfo);
        context.Server.Transfer("~/WorkFlow/AssociateInfo.aspx", true);
    }
}
