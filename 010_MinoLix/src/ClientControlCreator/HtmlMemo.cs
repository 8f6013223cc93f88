/*
 * Renders a memo field (control type 8) as its caption div followed by an absolutely positioned
 * textarea that carries the key field, field, caption and mandatory flag as attributes. Its size
 * and position come from the measured values in the base class, written with strUnit appended. The
 * memo always takes a full row and defaults to a height of 60.
 */
using System.Web.UI.WebControls;
using MinoLix.ClientControlCreator.Control.Base;

namespace MinoLix.ClientControlCreator
{
    internal class HtmlMemo : HtmlControl
    {
        public override int ControlType
        {
            get { return 8; }
        }

        public override void ToHtml(Panel tabpageControl)
        {
            //创建Div
            tabpageControl.Controls.Add(this.CreateDiv());

            //创建输入框
            EMHtmlTextArea textArea = new EMHtmlTextArea();
            textArea.ID = sControlID;
            textArea.Name = sControlName;
            textArea.Attributes.Add("KeyFieldName", strKeyFieldName);
            textArea.Attributes.Add("IsMustField", this.IsMandatory.ToString());//主界面必填标志
            textArea.Attributes.Add("FieldName", strFieldName);
            textArea.Attributes.Add("CaptionName", strtxtCaptionName);
            textArea.Attributes.Add("class", "txtline");
            textArea.Attributes.Add("oncontextmenu", "oncontextmenuEnabled(event,'" + sControlID + "')");

            // The readOnly attribute is written only when IsEnable is true, and its value is
            // whatever strReadOnly holds.
            if (IsEnable)
            {
                textArea.Attributes.Add("readOnly", this.strReadOnly);
            }
            textArea.Attributes.Add("rows", "2");
            textArea.Attributes.Add("cols", "30");
            //锁定该控件不能放大、缩小
            textArea.Attributes.Add("ondrag", "return false");
            //设置Style
            textArea.Style.Add("display", this.sDisplay);
            // Height and width are the measured values with strUnit appended, so they override the
            // rows and cols attributes set above for layout.
            textArea.Style.Add("Height", this.itxtHeight + this.strUnit);
            textArea.Style.Add("Width", this.itxtWidth + this.strUnit);
            textArea.Style.Add("POSITION", "absolute");
            textArea.Style.Add("LEFT", this.itxtLeft + this.strUnit);
            textArea.Style.Add("TOP", this.itxtTop + this.strUnit);
            textArea.Style.Add("Background-Color", this.controlBackColor);

            //设置Value值
            textArea.Value = this.ControlValue;

            //添加到控件集合
            tabpageControl.Controls.Add(textArea);
        }

        /// <summary>
        /// 备注控发占一行
        /// </summary>
        public override bool IsOccupySingleRow
        {
            // Returning true makes FormTabPage advance the cell index by 2 or 3 and use this memo
            // as the reference for the next Measure.
            get { return true; }
        }

        /// <summary>
        /// 控件默认高度
        /// </summary>
        public override int DefaultHeight
        {
            get { return 60; }
        }
    }
}
