/*
 * Renders a group box as an absolutely placed fieldset at the label position and width, with a
 * legend showing sTitle.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace MinoLix.ClientControlCreator
{
    internal class HtmlGroupBox:HtmlControl
    {
        public override int ControlType
        {
            get
            {
                // This is the same value ClientDesignForm writes into EMImputType for the rows it
                // creates from group box data.
                return 0;
            }
        }
        public override int DefaultHeight
        {
            get
            {
                return 10;
            }
        }
        public override void ToHtml(Panel tabpageControl)
        {
            HtmlGenericControl fieldDiv = new HtmlGenericControl();
            fieldDiv.TagName = "fieldset";
            fieldDiv.ID = this.divId;
            fieldDiv.Style.Add("position", "absolute");
            // z-index 0 keeps the fieldset below the inputs and buttons shown elsewhere in this
            // code, which use z-index 1 or 10000.
            fieldDiv.Style.Add("z-index", "0");
            fieldDiv.Style.Add("Left", this.iLabLeft.ToString() + this.strUnit);
            fieldDiv.Style.Add("Top", this.iLabTop.ToString() + this.strUnit);
            fieldDiv.Style.Add("Width", this.iLabWidth.ToString() + this.strUnit);
            // Height is fixed at one unit, whatever controls belong to the group.
            fieldDiv.Style.Add("Height", "1" + this.strUnit);
            HtmlGenericControl lenD = new HtmlGenericControl();
            lenD.TagName = "legend";

            lenD.InnerText = this.sTitle;
            fieldDiv.Controls.Add(lenD);
            tabpageControl.Controls.Add(fieldDiv);
        }
        public override bool IsOccupySingleRow
        {
            get { return true; }
        }
    }
}
