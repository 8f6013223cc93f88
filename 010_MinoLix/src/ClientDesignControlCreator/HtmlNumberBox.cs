/*
 * Renders a numeric input field by adding the container from CreateDiv and then the text input
 * from CreateText to the Panel. Before that, ToHtml works out a width and left offsets, trimming
 * 27 from the width when strAttachCaptionName is set. Neither CreateDiv nor CreateText is passed
 * these values.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using MinoLix.Util.DS;
using System.Web.UI.HtmlControls;


namespace MinoLix.ClientDesignControlCreator
{
    class HtmlNumberBox:HtmlControl
    {
        #region 属性定义
        public override int ControlType
        {
            // Type code 2 identifies this control kind to the shared HtmlControl logic.
            get { return 2; }
        }
        #endregion

        public override void ToHtml(System.Web.UI.WebControls.Panel tabpageControl)
        {
            int textlength = 0;
            int labellft = 0;
            int textleft = 0;
            // A non-empty attached caption reserves 27 of itxtWidth. For itxtWidth 120 and
            // itxtLeft 30 this gives textlength 93, labellft 124 and textleft 125.
            if (!string.IsNullOrEmpty(this.strAttachCaptionName))
            {
                if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(ControlPositionDs))
                {
                    textlength = this.itxtWidth - 27;
                    labellft = this.itxtLeft + textlength + 1;
                    textleft = labellft + 1;
                }
                else
                {
                    textlength = this.itxtWidth - 27;
                    labellft = this.itxtLeft + textlength + 1;
                    textleft = labellft + 1;
                }
            }
            else
            {
                // Without an attached caption the full width is kept. The same input gives 120,
                // 151 and 152.
                textlength = this.itxtWidth;
                labellft = this.itxtLeft + textlength + 1;
                textleft = labellft + 1;
            }
            // 普通文本框的容器
            tabpageControl.Controls.Add(this.CreateDiv());
    
            // CreateText builds the input itself from the base class state.
            EMHtmlInputControl textBox = this.CreateText();
            tabpageControl.Controls.Add(textBox);
        }


        public override bool IsOccupySingleRow
        {
            get
            {
                // A number box can share its row with other controls.
                return false;
            }
        }
        /// <summary>
        /// 默认高度
        /// </summary>
        public override int DefaultHeight
        {
            get
            {
                // 20 is the default height for a single-line numeric input.
                return 20;
            }
        }
    }
}
