/*
 * Design-time renderer for dynamic auto-field control type 18. ToHtml adds the base div and then a
 * plain text input from CreateText to the panel, with no extra attributes. It shares a row with
 * other controls and defaults to a height of 20.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using MinoLix.Util.DS;

using System.Web.UI.HtmlControls;

namespace MinoLix.ClientDesignControlCreator
{
    /// <summary>
    /// 动态自动字段
    /// </summary>
    class HtmlControlType18 : HtmlControl
    {
        public override int ControlType
        {
            get { return MinoLix.ClientDesignControlCreator.Util.ControlType18; }
        }

        public override void ToHtml(System.Web.UI.WebControls.Panel tabpageControl)
        {
            tabpageControl.Controls.Add(this.CreateDiv());
            EMHtmlInputControl txtInput = this.CreateText();
            tabpageControl.Controls.Add(txtInput);
        }

        public override bool IsOccupySingleRow
        {
            get { return false; }
        }

        public override int DefaultHeight
        {
            get { return 20; }
        }
    }
}
