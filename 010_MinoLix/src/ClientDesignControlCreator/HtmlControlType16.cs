/*
 * Design-time renderer for control type 16: a label div and a text input that spans a whole row.
 * The input gets sControlID as its id and a width equal to itxtWidth, so no space is kept for a
 * button. ActualControlID reports sControlID with "GUID" appended, which differs from the id set
 * on the input.
 */
using System.Web;
using System.Web.UI.WebControls;
using MinoLix.Util.DS;
using MinoLix.Util;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlControlType16 : HtmlControl
    {
        public override int ControlType { get { return 16; } }

        public override void ToHtml(Panel tabpageControl)
        {
            int textWidth = 0;
            int tempTextWidth = 0;
            int buttonLeft = 0;

            if (!DataSetUtil.IsEmptyRows(ControlPositionDs))
            {
                textWidth = itxtWidth;
                tempTextWidth = itxtLeft + textWidth + 1;
                buttonLeft = tempTextWidth + 1;

            }
            else
            {
                textWidth = itxtWidth;
                itxtWidth = textWidth;
                tempTextWidth = itxtLeft + textWidth + 1;
                buttonLeft = tempTextWidth + 1;
            }
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl t_text = CreateText();
            // Setting ID and Width after CreateText makes these the values the input renders with.
            t_text.ID = sControlID;
            t_text.Style.Add("Width", textWidth + strUnit);
            tabpageControl.Controls.Add(t_text);


        }

        public override bool IsOccupySingleRow
        {
            get
            {
                return true;
            }
        }
        public override int DefaultHeight { get { return 20; } }

        public override string ActualControlID
        {
            get { return sControlID + "GUID"; }
        }
    }
}
