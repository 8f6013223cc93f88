/*
 * Renders control type 24 as an absolutely positioned textarea, two rows by thirty columns, after
 * the div from CreateDiv. The textarea carries the field's key, mandatory flag, field name and
 * caption as attributes and its current value as content. It is 27 units narrower than the
 * configured field width, takes a row of its own and has a default height of 60.
 */
using System;

using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using MinoLix.Util.DS;
using MinoLix.Util.Str;


namespace MinoLix.ClientDesignControlCreator
{
    class HtmlControlType24 : HtmlControl
    {
        //数据库配置
        public override int ControlType
        {
            get
            {
                return 24;
            }
        }

        public override void ToHtml(Panel tabpageControl)
        {

            int Width = 0;
            int positionLeft = 0;
            int labLeft = 0;
            String importMode = this.ControlFieldDr["EMImportMode"].ToString();

            // Both branches give the same width: for itxtWidth 200, the textarea is 173 units
            // wide.
            if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(this.ControlPositionDs))
            {

                Width = this.itxtWidth - 27;

                positionLeft = this.itxtLeft + Width + 1;
                labLeft = positionLeft + 2;
            }
            else
            {
                Width = this.itxtWidth - 27;
                positionLeft = this.itxtLeft + Width + 1;
                labLeft = positionLeft + 2;
            }
            tabpageControl.Controls.Add(CreateDiv());
            // A plain HtmlTextArea is used here, so reading Name back goes through the base class
            // rather than a stored field as in EMHtmlTextArea.
            HtmlTextArea textBox = new HtmlTextArea();

            textBox.ID = this.sControlID;
            textBox.Name = this.sControlName;
            textBox.Attributes.Add("KeyFieldName", this.strKeyFieldName);
            textBox.Attributes.Add("IsMustField", this.IsMandatory.ToString());
            textBox.Attributes.Add("FieldName", this.strFieldName);
            textBox.Attributes.Add("CaptionName", this.strtxtCaptionName);
            textBox.Attributes.Add("class", "textline");
            if (this.IsEnable)
            {
                textBox.Attributes.Add("disabled", this.strReadOnly);
            }
            textBox.Attributes.Add("rows", "2");
            textBox.Attributes.Add("cols", "30");
            // Returning false from ondrag stops drag operations that start in the textarea.
            textBox.Attributes.Add("ondrag", "return false");

            textBox.Style.Add("display", this.sDisplay);
            // The inline Height and Width styles set the drawn size; the rows and cols attributes
            // apply only where no style size is given.
            textBox.Style.Add("Height", this.itxtHeight + this.strUnit);
            textBox.Style.Add("Width", Width + this.strUnit);
            textBox.Style.Add("POSITION", "absolute");
            textBox.Style.Add("LEFT", this.itxtLeft + this.strUnit);
            textBox.Style.Add("TOP", this.itxtTop + this.strUnit);
            textBox.Style.Add("Background-Color", this.controlBackColor);
            textBox.Value = this.ControlValue;

            tabpageControl.Controls.Add(textBox);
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
