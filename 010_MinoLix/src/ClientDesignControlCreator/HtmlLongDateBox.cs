/*
 * Renders the design-time placeholder for a long-date field: the CreateDiv element followed by a
 * plain text input from CreateText, with no value or script attached. It reports ControlType 6 and
 * a default height of 20, and shares its row with other controls.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.DS;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlLongDateBox : HtmlControl
    {
        public override int ControlType
        {
            get
            {
                return 6;
            }
        }
        public override void ToHtml(System.Web.UI.WebControls.Panel tabpageControl)
        {
            int btnLeft = 0;
            int txtWidth = 0;
            if (DataSetUtil.IsEmptyRows(this.ControlPositionDs) == false)
            {
                btnLeft = this.itxtLeft + this.itxtWidth;
                txtWidth = this.itxtWidth;
            }
            else
            {
                btnLeft = this.itxtLeft + this.itxtWidth;
                txtWidth = this.itxtWidth - 18;
            }
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl text = CreateText();
            tabpageControl.Controls.Add(text);
        }
        public override bool IsOccupySingleRow
        {
            get { return false; }
        }
        public override int DefaultHeight
        {
            get
            {
                return 20;
            }
        }
    }
}
