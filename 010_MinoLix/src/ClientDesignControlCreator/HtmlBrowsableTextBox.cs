/*
 * Design-time renderer for control type 10. It adds a label div and then the text input from
 * CreateText to the panel, in that order. The control does not take a whole row, and its default
 * height is 20.
 */
using System.Web.UI.WebControls;
using MinoLix.Util.DS;
using MinoLix.Util;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlBrowsableTextBox : HtmlControl
    {
        public override int ControlType { get { return 10; } }

        public override void ToHtml(Panel tabpageControl)
        {
            int textWidth = 0;
            int tempTextWidth = 0;
            int buttonLeft = 0;

            // With itxtWidth 150 and itxtLeft 10, both branches give textWidth 123, tempTextWidth
            // 134 and buttonLeft 136.
            if (!DataSetUtil.IsEmptyRows(ControlPositionDs))
            {
                textWidth = itxtWidth - 27;
                tempTextWidth = itxtLeft + textWidth + 1;
                buttonLeft = tempTextWidth + 2;

            }
            else
            {
                textWidth = itxtWidth - 27;
                tempTextWidth = itxtLeft + textWidth + 1;
                buttonLeft = tempTextWidth + 2;
            }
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
