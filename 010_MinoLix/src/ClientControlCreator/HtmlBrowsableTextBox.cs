/*
 * Renders control type 10 as a read-only text input with a 25-unit button beside it, both placed
 * from the field's layout values. ToHtml first works out the input width and the button's left
 * edge. It then adds the div from CreateDiv, builds the input from CreateText and builds the
 * button. The button's click and the right-click handlers on both elements call page script with
 * the row's EMciteGNID, EMFieldName and strSearchField values.
 */
using MinoLix.ClientControlCreator.Control.Base;


using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;



using MinoLix.Util.DS;
using MinoLix.Util.Str;

namespace MinoLix.ClientControlCreator
{
    class HtmlBrowsableTextBox : HtmlControl
    {
        //数据库配置
        public override int ControlType
        {
            get
            {
                return 10;
            }
        }
        public override void ToHtml(Panel tabpageControl)
        {
            int Width = 0;
            int positionLeft = 0;
            int ButtonLeft = 0;

            // Both branches take 27 off the field width to leave room for the button. For
            // itxtWidth 150 and itxtLeft 100, Width is 123, positionLeft is 224 and ButtonLeft is
            // 226.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(this.ControlPositionDs))
            {
               
                Width = this.itxtWidth - 27;
                // Only this branch clamps: itxtWidth 20 gives -7, which is raised to 0, so the
                // button starts at itxtLeft + 3.
                if (Width <= 0)
                {
                    Width = 0;
                }
                positionLeft = this.itxtLeft + Width + 1;
                ButtonLeft = positionLeft + 2;
            }
            else
            {
                Width = this.itxtWidth - 27;
                positionLeft = this.itxtLeft + Width+1;
                ButtonLeft = positionLeft + 2;
            }
            tabpageControl.Controls.Add(CreateDiv());


            EMHtmlInputControl textBox = CreateText();
            textBox.Attributes.Add("oncontextmenu", "cmd_ClearValue(event,'" + this.ControlFieldDr["EMciteGNID"].ToString() + "','" + this.strSearchField + "')");
            textBox.Attributes.Add("ReadOnly", "true");
            textBox.Attributes.Add("ControlType", "Cite10");
            textBox.Style.Add("Width", Width + this.strUnit);
            textBox.Attributes.Add("value", this.ControlValue);
            textBox.Style.Add("Background-Color", this.controlBackColor);
            textBox.Attributes.Add("value", this.ControlValue);

            // Returning false from keydown blocks keyboard edits on top of the ReadOnly attribute.
            textBox.Attributes.Add("onkeydown", "return false");
        
            EMHtmlInputControl button = new EMHtmlInputControl("button");
            button.Name = "btnCite";
            button.ID = "btn" + sControlID;
            button.Attributes.Add("onclick", "CiteData10('" + ControlFieldDr["EMciteGNID"] + "','" + ControlFieldDr["EMFieldName"] + "','" + this.strSearchField + "')");
            button.Style.Add("display", this.sDisplay);
            button.Style.Add("Width", "25"+this.strUnit);
            // Absolute placement at ButtonLeft and the input's top puts the button in the strip
            // freed beside the narrowed input. The high z-index keeps it above neighbouring
            // content.
            button.Style.Add("POSITION", "absolute");
            button.Style.Add("LEFT", ButtonLeft + strUnit);
            button.Style.Add("TOP", itxtTop + strUnit);
            button.Style.Add("z-index", "10000");
            button.Attributes.Add("class", "citebtn");
            button.Attributes.Add("oncontextmenu", "cmd_ButtonClearValue(event,'" + this.ControlFieldDr["EMciteGNID"].ToString() + "','" + this.strSearchField + "')");
            if (this.IsEnable)
            {
                button.Attributes.Add("disabled", this.strReadOnly);
            }
            button.Style.Add("font-weight", "bold");
            button.Style.Add("vertical-align", "middle");

            // The button is appended before the input, so it comes first in the panel's markup.
            tabpageControl.Controls.Add(button);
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
