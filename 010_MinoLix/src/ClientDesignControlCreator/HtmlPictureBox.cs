/*
 * Renders control type 12 as an absolutely positioned image element, added after the div from
 * CreateDiv. The image is sized from the field's height and a reduced width. It takes a row of its
 * own and defaults to height 60.
 */
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlPictureBox : HtmlControl
    {
        //数据库配置
        public override int ControlType
        {
            get
            {
                return 12;
            }
        }
        public override void ToHtml(Panel tabpageControl)
        {
            int Width = 0;
            int positionLeft = 0;
            int ButtonLeft = 0;

            // Both branches give the same width: 27 and 25 come off itxtWidth, so 200 becomes 148.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(this.ControlPositionDs))
            {
                Width = this.itxtWidth - 27 - 25;//去padding及citebtn宽度

                positionLeft = this.itxtLeft + Width + 1;
                ButtonLeft = positionLeft + 1;
            }
            else
            {
                Width = this.itxtWidth - 27 - 25;
                positionLeft = this.itxtLeft + Width + 1;
                ButtonLeft = positionLeft + 1;
            }

            tabpageControl.Controls.Add(CreateDiv());


            HtmlImage imapBox = new HtmlImage();
            imapBox.ID = this.sControlID;
            imapBox.Attributes.Add("class", "DVDivStyle");
            imapBox.Style.Add("display", this.sDisplay);
            imapBox.Style.Add("Height", this.itxtHeight + this.strUnit);
            imapBox.Style.Add("Width", Width + this.strUnit);
            imapBox.Style.Add("POSITION", "absolute");
            // Left and top use the field's own coordinates, so the reduced width trims only the
            // right side.
            imapBox.Style.Add("LEFT", this.itxtLeft + strUnit);
            imapBox.Style.Add("TOP", this.itxtTop + strUnit);
            // Returning false from keydown cancels key presses handled on the image.
            imapBox.Attributes.Add("onkeydown", "return false");
            tabpageControl.Controls.Add(imapBox);

        }

        public override bool IsOccupySingleRow
        {
            get { return true; }
        }

        public override int DefaultHeight
        {
            get
            {
                return 60;
            }
        }


    }
}
