/*
 * Renders control type 4 as an absolutely positioned checkbox input at the measured left and top,
 * with its caption div placed 25 units right and 4 units down from that point; it shares a row and
 * defaults to a height of 20.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MinoLix.ClientDesignControlCreator
{
    internal class HtmlControlType4 : HtmlControl
    {
        public override int ControlType
        {
            get { return 4; }
        }

        public override void ToHtml(Panel tabpageControl)
        {
            int _Left;
            int _Top;

            // Offsets the caption from the checkbox, e.g. itxtLeft 100 and itxtTop 40 give a label
            // at 125 and 44, before strUnit is appended.
            _Left = this.itxtLeft + 25;
            _Top = this.itxtTop + 4;

            //创建输入框
            EMHtmlInputControl input = new EMHtmlInputControl("checkbox");
            input.ID = sControlID;
            input.Attributes.Add("class", "DVDivStyle");
            input.Style.Add("POSITION", "absolute");
            input.Style.Add("LEFT", this.itxtLeft + this.strUnit);
            input.Style.Add("TOP", this.itxtTop + this.strUnit);
            input.Style.Add("display", this.sDisplay);
            //添加到控件集合
            tabpageControl.Controls.Add(input);

            //创建Label标签
            HtmlGenericControl div = CreateDiv();
            div.Style.Add("LEFT", _Left + this.strUnit);
            div.Style.Add("TOP", _Top + this.strUnit);
            tabpageControl.Controls.Add(div);
        }

        /// <summary>
        /// 字符控发不占一行
        /// </summary>
        public override bool IsOccupySingleRow
        {
            get { return false; }
        }
        /// <summary>
        /// 控件默认高度
        /// </summary>
        public override int DefaultHeight
        {
            get { return 20; }
        }
    }
}
