/*
 * Renders control type 20 as a label div, a read-only text input and a 25-unit button placed just
 * right of the input. The input ignores typing, so its value is filled by the script the button's
 * onclick calls. That call receives the EMFieldName, EMciteGNID and EMLinkKeyField values from
 * ControlFieldDr, plus strSearchField. Right-clicking the input calls cmd_ClearValue with the same
 * cite id and search field.
 */
using System.Web;
using System.Web.UI.WebControls;
using MinoLix.Util.DS;
using MinoLix.Util;

namespace MinoLix.ClientControlCreator
{
    class HtmlControlType20 : HtmlControl
    {
        public override int ControlType { get { return 20; } }

        public override void ToHtml(Panel tabpageControl)
        {
            int textWidth = 0;
            int tempTextWidth = 0;
            int buttonLeft = 0;

            // Both branches produce the same layout. Example: itxtLeft 10 and itxtWidth 150 give a
            // text width of 123, tempTextWidth 134 and buttonLeft 136. The input then ends at 133
            // and the 25-wide button starts 3 units past it.
            if (!DataSetUtil.IsEmptyRows(ControlPositionDs))
            {
                textWidth = itxtWidth - 27;
                tempTextWidth = itxtLeft + textWidth + 1;
                buttonLeft = tempTextWidth + 2;

            }
            else
            {
                textWidth = itxtWidth - 27;
                tempTextWidth = itxtLeft + textWidth + 1;
                buttonLeft = tempTextWidth + 2;
            }
            tabpageControl.Controls.Add(CreateDiv());
            EMHtmlInputControl t_text = CreateText();

            t_text.Attributes.Add("oncontextmenu", @"cmd_ClearValue(event,'" + ControlFieldDr["EMciteGNID"] + @"','" + strSearchField + @"')");
            t_text.Attributes.Add("onkeypress", @"regInput(/~/)");

            t_text.Attributes.Add("ControlType", "moreCite");
            t_text.Style.Add("Width", textWidth + strUnit);
            t_text.Attributes.Add("value", ControlValue);
            t_text.Attributes.Add("ReadOnly", "true");
            // Returning false from keydown blocks keyboard editing on top of the ReadOnly
            // attribute.
            t_text.Attributes.Add("onkeydown", "return false");

            EMHtmlInputControl buttonText = new EMHtmlInputControl("button");
            buttonText.Name = "btnCite";
            buttonText.ID = "btn" + sControlID;
            buttonText.Style.Add("display", sDisplay);
            // The button reuses the input's height and top, so the two line up on the same row.
            buttonText.Style.Add("Height", itxtHeight + strUnit);
            buttonText.Style.Add("Width", "25" + strUnit);
            buttonText.Style.Add("POSITION", "absolute");
            buttonText.Style.Add("LEFT", buttonLeft + strUnit);
            buttonText.Style.Add("z-index", "10000");
            buttonText.Style.Add("TOP", itxtTop + strUnit);
            buttonText.Attributes.Add("class","citebtn");


            buttonText.Attributes.Add("onclick", @"CiteMoreData('" + ControlFieldDr["EMFieldName"] + @"','" + ControlFieldDr["EMciteGNID"] + @"','" + strSearchField + @"','" + ControlFieldDr["EMLinkKeyField"] + @"')");

            if (IsEnable)
            {

                buttonText.Attributes.Add("disabled", strReadOnly);

            }


            buttonText.Style.Add("font-weight", "bold");
            buttonText.Style.Add("vertical-align", "middle");


            tabpageControl.Controls.Add(buttonText);
            tabpageControl.Controls.Add(t_text);
        }

        public override bool IsOccupySingleRow
        {
            get
            {
                return false;
            }
        }
        public override int DefaultHeight { get { return 20; } }
    }
}
