/*
 * Renders a numeric input, optionally followed by a caption div holding strAttachCaptionName.
 * Before it is written out, the stored value is formatted by getControlValueByMoneyNumeric with
 * MaxMoneyNumeric. Client handlers restrict key presses and block paste. When AllowCalculate is
 * set, a change recomputes dependent fields. ToHtml first computes the input width and the
 * caption's left offset, then adds the base div, the input and, if present, the caption.
 */
using MinoLix.Util.DS;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace MinoLix.ClientControlCreator
{
    class HtmlNumberBox : HtmlControl
    {
        public override int ControlType
        {
            get { return MinoLix.ClientControlCreator.Util.ControlType02; }
        }

        /// <summary>
        /// A null or empty value gives an empty string without calling the formatter.
        /// </summary>
        private string GetFormatMoney(string moneyValue)
        {
            string strvalue = string.Empty;
            if (!string.IsNullOrEmpty(moneyValue))
            {
                strvalue = getControlValueByMoneyNumeric(moneyValue, MaxMoneyNumeric);
            }
            return strvalue;
        }

        public override void ToHtml(Panel tabpageControl)
        {
            int txtw = 0;
            int clickLeft = 0;
            int clickR = 0;

            // The input shrinks by 27 units only when a caption exists and ControlPositionDs has
            // no rows. Otherwise it keeps itxtWidth. The caption starts 2 units past the input's
            // end. For example, left 50, width 120, a caption and no position rows give txtw 93,
            // clickLeft 144 and clickR 145.
            if (!string.IsNullOrEmpty(strAttachCaptionName))
            {
                if (!DataSetUtil.IsEmptyRows(ControlPositionDs))
                {
                    txtw = itxtWidth;
                    clickLeft = this.itxtLeft + txtw + 1;
                    clickR = clickLeft + 1;
                }
                else
                {
                    txtw = this.itxtWidth - 27;
                    clickLeft = this.itxtLeft + txtw + 1;
                    clickR = clickLeft + 1;
                }
            }
            else
            {
                txtw = itxtWidth;
                clickLeft = this.itxtLeft + txtw + 1;
                clickR = clickLeft + 1;
            }

            tabpageControl.Controls.Add(this.CreateDiv());

            EMHtmlInputControl txtInput = CreateText();
            txtInput.Attributes.Add("ControlType", "num");
            // Turning ime-mode off keeps input method editors out, so only direct key input
            // reaches WriteInt.
            txtInput.Style.Add("ime-mode", "disabled");
            txtInput.Attributes.Add("onkeypress", "WriteInt(this)");
            txtInput.Attributes.Add("maxlength", 16 + strUnit);
            txtInput.Style.Add("width", txtw + strUnit);
            txtInput.Attributes.Add("value", GetFormatMoney(this.ControlValue));
            txtInput.Attributes.Add("onpaste", "return false");
            if (AllowCalculate)
            {
                // The change script resets a non-numeric value to 0 after an alert. It then passes
                // the calculate field list and the result field to NumberAndMoneyOnChange.
                txtInput.Attributes.Add("onchange", "if(isNaN(this.value)){alert('非法数字！');this.value='0';};NumberAndMoneyOnChange(this,'" + CalculateFieldList + "','" + CalculateResultField + "');");
            }
            // The blur handler is attached only when sControlEvent is true.
            if (sControlEvent)
            {
                txtInput.Attributes.Add("onblur", "TextOnBlur(this)");
            }
            tabpageControl.Controls.Add(txtInput);

            if (!string.IsNullOrEmpty(strAttachCaptionName))
            {
                // The caption uses the input's top and height, so it lines up beside the number.
                // Its name comes from sNotSaveControlValName.
                HtmlGenericControl div = new HtmlGenericControl();
                div.ID = "DIVCaption_" + divId;
                div.TagName = "DIV";
                div.Attributes.Add("name", sNotSaveControlValName);
                div.Attributes.Add("oncontextmenu", "return false");
                div.Style.Add("display", sDisplay);
                div.Style.Add("POSITION", "absolute");
                div.Style.Add("Height", itxtHeight + strUnit);
                div.Style.Add("LEFT", clickR + strUnit);
                div.Style.Add("TOP", itxtTop + strUnit);
                div.InnerText = strAttachCaptionName;
                tabpageControl.Controls.Add(div);
            }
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
