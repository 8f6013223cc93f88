/*
 * Renders a date-time input that opens the WdatePicker calendar on focus with the format
 * yyyy-MM-dd HH:mm:ss. The input is marked ControlType datetime and class Wdate. ToHtml adds the
 * base div, then the input holding ControlValue. The control shares a row and defaults to a height
 * of 20.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.DS;
namespace MinoLix.ClientControlCreator
{
    class HtmlLongDateBox : HtmlControl
    {
        public override int ControlType
        {
            get { return MinoLix.ClientControlCreator.Util.ControlType06; }
        }
        public override void ToHtml(Panel tabpageControl)
        {
            int txtLeft = 0;
            int txtwidth = 0;
            if (!DataSetUtil.IsEmptyRows(ControlPositionDs))
            {
                txtLeft = this.itxtLeft + this.itxtWidth;
                txtwidth = this.itxtWidth;
            }
            else
            {
                txtLeft = this.itxtLeft + itxtWidth;
                txtwidth = this.itxtWidth- 18;
            }
            tabpageControl.Controls.Add(this.CreateDiv());
            EMHtmlInputControl txtInput = this.CreateText();
            // WdatePicker is a client script function, so the page must load it for this focus
            // handler to work. The dateFmt fixes the text form the picker writes back.
            txtInput.Attributes.Add("onfocus", "WdatePicker({skin:'whyGreen',dateFmt:'yyyy-MM-dd HH:mm:ss'})");
            txtInput.Attributes.Add("ControlType", "datetime");
            txtInput.Attributes.Add("class", "Wdate");
            txtInput.Attributes.Add("value", ControlValue);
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
