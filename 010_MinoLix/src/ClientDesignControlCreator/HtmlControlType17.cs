/*
 * Design-time renderer for dynamic auto-field control type 17. ToHtml adds the base div and then a
 * plain text input from CreateText, with no script handlers or extra attributes. The control
 * shares its row with others and reports a default height of 20.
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
    class HtmlControlType17 : HtmlControl
    {
        public override int ControlType
        {
            get { return MinoLix.ClientDesignControlCreator.Util.ControlType17; }
        }

        public override void ToHtml(System.Web.UI.WebControls.Panel tabpageControl)
        {
            int txtW = 0;
            int citeBtnLeft = 0;
            int citeBtnR = 0;

            // Both branches give the same numbers. The text is 27 units narrower than itxtWidth,
            // and the button offset is 3 units past its end. For example, left 10 and width 100
            // give 73, 84 and 86.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(this.ControlPositionDs))
            {
                txtW = itxtWidth - 27;

                citeBtnLeft = itxtLeft + txtW + 1;
                citeBtnR = citeBtnLeft + 2;
            }
            else
            {
                txtW = itxtWidth - 27;
                citeBtnLeft = itxtLeft + txtW + 1;
                citeBtnR = citeBtnLeft + 2;
            }


            // The div is added before the input, matching the order the other renderers use.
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
