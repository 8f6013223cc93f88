/*
 * Renders control type 30 as a label div followed by a text input that takes a whole row. When
 * AllowCalculate is set, a change calls NumberAndMoneyOnChange with CalculateFieldList and
 * CalculateResultField. When sControlEvent is set, leaving the field calls TextOnBlur.
 */
using System.Web.UI.WebControls;
using MinoLix.Util;

namespace MinoLix.ClientControlCreator
{
    class HtmlTextBoxSingleRow : HtmlControl
    {
        public override int ControlType { get { return 30; } }

        public override void ToHtml(Panel tabpageControl)
        {
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl text = CreateText();

            if (AllowCalculate)
            {
                text.Attributes.Add("onchange", "NumberAndMoneyOnChange(this,'" + CalculateFieldList + "','" + CalculateResultField + "');");
            }

            if (sControlEvent)
            {
                text.Attributes.Add("onblur", "TextOnBlur(this)");
            }
            text.Attributes.Add("value", ControlValue);
            tabpageControl.Controls.Add(text);

        }

        public override bool IsOccupySingleRow
        {
            get
            {
                return true;
            }
        }
        public override int DefaultHeight { get { return 20; } }
    }
}
