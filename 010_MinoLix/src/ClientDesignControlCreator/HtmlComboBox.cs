/*
 * Renders control type 11 at design time as the div from CreateDiv followed by a plain text input
 * from CreateText, with no option list. It shares its row and defaults to height 20.
 */
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlComboBox : HtmlControl
    {
        //数据库配置
        public override int ControlType
        {
            get
            {
                return 11;
            }
        }
        public override void ToHtml(Panel tabpageControl)
        {

            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl textBox = CreateText();
            
            tabpageControl.Controls.Add(textBox);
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
