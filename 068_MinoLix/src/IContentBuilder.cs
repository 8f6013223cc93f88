/*
 * Contract for objects that build one HTML control for their assigned layout widget.
 */
using System.Web.UI.HtmlControls;

/// <summary>
/// 布局部件内容生成
/// </summary>
public interface IContentBuilder
{
    EMLayOutWidget Widget { get; set; }

    HtmlControl CreateContent();
}
