/*
 * Design-time renderer for control type 1. It adds a label div from CreateDiv, then the input from
 * CreateText unchanged. The control shares its row and has a default height of 20.
 */
using System.Web.UI.WebControls;
using MinoLix.Util;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlTextBox : HtmlControl
    {
        public override int ControlType { get { return 1; } }

        public override void ToHtml(Panel tabpageControl)
        {
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl t_text = CreateText();
            tabpageControl.Controls.Add(t_text);

        }

        public override bool IsOccupySingleRow
        {
            get
            {
                return false;
            }
        }
        public override int DefaultHeight { get { return 20; } }
    }
}
