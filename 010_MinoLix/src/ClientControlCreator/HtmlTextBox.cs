/*
 * Renders a plain text input holding ControlValue after the CreateDiv element, with optional
 * client scripts.
 */
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MinoLix.ClientControlCreator
{
    internal class HtmlTextBox : HtmlControl
    {
        public override int ControlType
        {
            get
            {
                return 1;
            }
        }
        public override void ToHtml(Panel tabpageControl)
        {
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl text = CreateText();
            // With AllowCalculate, a change calls NumberAndMoneyOnChange with CalculateFieldList
            // and CalculateResultField.
            if (this.AllowCalculate == true)
            {
                text.Attributes.Add("onchange", "NumberAndMoneyOnChange(this,'" + CalculateFieldList + "','" + CalculateResultField + "');");
            }
            // When sControlEvent is true, leaving the box calls TextOnBlur.
            if (this.sControlEvent == true)
            {
                text.Attributes.Add("onblur", "TextOnBlur(this)");
            }
            else
            {
                //类型为textbox的控件没有触发离开事件
            }
            text.Attributes.Add("value", this.ControlValue);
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
