/*
 * Draws a titled frame as a fieldset with a legend holding sTitle. It is placed absolutely from
 * iLabLeft, iLabTop, iLabWidth and iLabHeight plus strUnit, so 10 and px give 10px. It uses divId
 * as its ID and, unlike most controls here, does not call CreateDiv. Its type code is 0; it takes
 * a row of its own and defaults to height 10.
 */
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace MinoLix.ClientDesignControlCreator
{
    class HtmlGroupBox : HtmlControl
    {
        //数据库配置
        public override int ControlType
        {
            get
            {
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
            HtmlGenericControl fieldSet = new HtmlGenericControl();
            fieldSet.TagName = "fieldset";
            fieldSet.ID = divId;
            fieldSet.Style.Add("position", "absolute");
            fieldSet.Style.Add("Left", this.iLabLeft.ToString() + strUnit);
            fieldSet.Style.Add("Top", this.iLabTop + strUnit);
            fieldSet.Style.Add("Width", this.iLabWidth + strUnit);
            fieldSet.Style.Add("Height", this.iLabHeight + strUnit);
            fieldSet.Attributes.Add("class", "DVDivStyle");

            HtmlGenericControl legend = new HtmlGenericControl();
            legend.TagName = "legend";
            legend.InnerText = this.sTitle;

            fieldSet.Controls.Add(legend);
            tabpageControl.Controls.Add(fieldSet);
        }

        public override bool IsOccupySingleRow
        {
            get { return true; }
        }

    }
}
