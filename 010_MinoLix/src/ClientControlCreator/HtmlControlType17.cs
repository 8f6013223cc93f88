/*
 * Renders a lookup field: a read-only text box showing the current value, and a 25-unit button to
 * its right whose click calls the client CiteData10 function with the field's EMciteGNID,
 * EMFieldName and strSearchField.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Util.DS;

namespace MinoLix.ClientControlCreator
{
    internal class HtmlControlType17 : HtmlControl
    {
        public override int ControlType
        {
            get
            {
                return 17;
            }
        }
        public override void ToHtml(Panel tabpageControl)
        {
            int txtWidth = 0;
            int btnLeft = 0;
            int btnLeft2 = 0;
            // Both branches compute the same layout, reserving 27 units for the button and gaps.
            // Example: itxtWidth 200 and itxtLeft 100 give txtWidth 173, btnLeft 274, and a button
            // at 276 that ends at 301.
            if (DataSetUtil.IsEmptyRows(this.ControlPositionDs) == false)
            {
                txtWidth = this.itxtWidth - 27;
                btnLeft = this.itxtLeft + txtWidth + 1;
                btnLeft2 = btnLeft + 2;
            }
            else
            {
                txtWidth = this.itxtWidth - 27;
                btnLeft = this.itxtLeft + txtWidth + 1;
                btnLeft2 = btnLeft + 2;
            }
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl txtCite = CreateText();
            // The box cannot be typed into; a right-click calls cmd_ClearValue, so the value
            // changes only through that or through the lookup button.
            txtCite.Attributes.Add("oncontextmenu", "cmd_ClearValue(event)");
            txtCite.Attributes.Add("ControlType", "Cite17");
            txtCite.Style.Add("Width", txtWidth + this.strUnit);
            txtCite.Attributes.Add("onkeypress", "regInput(/~/)");
            txtCite.Attributes.Add("value", this.ControlValue);
            txtCite.Attributes.Add("ReadOnly", "true");
            txtCite.Attributes.Add("onkeydown", "return false");
            EMHtmlInputControl btnCite = new EMHtmlInputControl("button");
            btnCite.Name = "btnCite";
            btnCite.ID = "btn" + sControlID;
            btnCite.Style.Add("display", sDisplay);
            btnCite.Style.Add("Height", this.itxtHeight + this.strUnit);
            btnCite.Style.Add("Width", "25" + this.strUnit);
            btnCite.Style.Add("POSITION", "absolute");
            btnCite.Style.Add("LEFT", btnLeft2 + this.strUnit);
            btnCite.Style.Add("TOP", this.itxtTop + this.strUnit);
            btnCite.Style.Add("Background-Color", controlBackColor);
            btnCite.Style.Add("z-index", "10000");
            btnCite.Style.Add("font-weight", "bold");
            btnCite.Attributes.Add("class", "citebtn");
            btnCite.Style.Add("vertical-align", "middle");
            btnCite.Attributes.Add("onclick", "CiteData10('" + ControlFieldDr["EMciteGNID"] + "','" + ControlFieldDr["EMFieldName"] + "','" + strSearchField + "')");
            // The disabled attribute is written only when IsEnable is true, and it takes
            // strReadOnly as its value.
            if (this.IsEnable == true)
            {
                btnCite.Attributes.Add("disabled", this.strReadOnly);
            }
            // The button is added to the panel before the text box.
            tabpageControl.Controls.Add(btnCite);
            tabpageControl.Controls.Add(txtCite);
        }
        public override bool IsOccupySingleRow
        {
            get { return false; }
        }
        public override int DefaultHeight
        {
            get
            {
                return 20;
            }
        }
    }
}
