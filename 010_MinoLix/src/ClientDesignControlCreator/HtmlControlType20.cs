/*
 * Renders control type 20 with the same two elements as the other simple types. The div from
 * CreateDiv is appended first, then the text input built by CreateText with no extra attributes or
 * styles. The control does not take a row of its own, and its default height is 20.
 */
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlControlType20 : HtmlControl
    {
        //数据库配置
        public override int ControlType
        {
            get
            {
                return 20;
            }
        }

        public override void ToHtml(Panel tabpageControl)
        {
            int Width = 0;
            int positionLeft = 0;
            int ButtonLeft = 0;

            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(this.ControlPositionDs))
            {

                Width = this.itxtWidth - 27;

                positionLeft = this.itxtLeft + Width + 1;
                ButtonLeft = positionLeft + 2;
            }
            else
            {
                Width = this.itxtWidth - 27;
                positionLeft = this.itxtLeft + Width + 1;
                ButtonLeft = positionLeft + 2;
            }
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
