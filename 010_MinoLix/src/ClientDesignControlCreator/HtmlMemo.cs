/*
 * Renders control type 8 as a multi-line textarea after the div from CreateDiv. Unlike type 24, it
 * keeps the full itxtWidth, sets readOnly instead of disabled, and uses the class txtline. It
 * takes a row of its own and defaults to height 60.
 */
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using MinoLix.Util.DS;
using MinoLix.Util.Str;

using MinoLix.ClientDesignControlCreator.Control.Base;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlMemo : HtmlControl
    {
        public override int ControlType
        {
            get { return 8; }
        }
        public override void ToHtml(Panel tabpageControl)
        {
            tabpageControl.Controls.Add(CreateDiv());
            // EMHtmlTextArea returns the Name assigned below exactly as stored.
            EMHtmlTextArea textBox = new EMHtmlTextArea();

            textBox.ID = this.sControlID;
            textBox.Name = this.sControlName;
            textBox.Attributes.Add("KeyFieldName", this.strKeyFieldName);
            textBox.Attributes.Add("IsMustField", this.IsMandatory.ToString());
            textBox.Attributes.Add("FieldName", this.strFieldName);
            textBox.Attributes.Add("CaptionName", this.strtxtCaptionName);
            textBox.Attributes.Add("class", "txtline");
            if (this.IsEnable)
            {
                // A readOnly textarea stays selectable and is included in form posts, which a
                // disabled one would not be.
                textBox.Attributes.Add("readOnly", this.strReadOnly);
            }
            textBox.Attributes.Add("rows", "2");
            textBox.Attributes.Add("cols", "30");
            textBox.Attributes.Add("ondrag", "return false");
            
            textBox.Style.Add("display", this.sDisplay);
            textBox.Style.Add("Height", this.itxtHeight + this.strUnit);
            // The width is the configured itxtWidth with no reduction, so 200 stays 200 plus
            // strUnit.
            textBox.Style.Add("Width", this.itxtWidth + this.strUnit);
            textBox.Style.Add("POSITION", "absolute");
            textBox.Style.Add("LEFT", this.itxtLeft + this.strUnit);
            textBox.Style.Add("TOP", this.itxtTop + this.strUnit);
            textBox.Style.Add("Background-Color", this.controlBackColor);
            // Value becomes the textarea's content, so ControlValue shows as the initial text.
            textBox.Value = this.ControlValue;

            tabpageControl.Controls.Add(textBox);
        }

        public override bool IsOccupySingleRow
        {
            get { return true; }
        }

        public override int DefaultHeight
        {
            get { return 60; }
        }
    }
}
