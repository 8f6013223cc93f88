/*
 * Renders control type 30 as the div from CreateDiv and a text input from CreateText. The input's
 * value attribute holds ControlValue, so the field shows its current value. It takes a whole row
 * and defaults to height 20.
 */
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlTextBoxSingleRow : HtmlControl
    {
        //数据库配置
        public override int ControlType
        {
            get
            {
                return 30;
            }
        }
        public override void ToHtml(Panel tabpageControl)
        {
            tabpageControl.Controls.Add(CreateDiv());

            EMHtmlInputControl textBox = this.CreateText();
            textBox.Attributes.Add("value", this.ControlValue);
            tabpageControl.Controls.Add(textBox);
        }

        public override bool IsOccupySingleRow
        {
            get { return true; }
        }

        public override int DefaultHeight
        {
            get { return 20; }
        }
    }
}
