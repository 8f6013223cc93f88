/*
 * Client-side event names, each written exactly as the lowercase HTML attribute it matches, such
 * as onclick.
 */
namespace MelsaNia.DrataFen.Rule
{
    /// <summary>
    /// EMGrid中用于枚举各web控件事件类型
    /// </summary>
    public enum DrataFenEventType
    {
        onclick, onpropertychange, ondblclick, onfocus,
        onblur, onmouseover, onmouseout, onmousedown,
        onmouseup, onkeypress, onkeyup, onkeydown, onchange,
    }
}
