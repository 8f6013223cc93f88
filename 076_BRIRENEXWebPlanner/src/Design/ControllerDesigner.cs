/*
 * Builds the HTML that a Controller shows at design time: a one-cell-wide table with a bold type
 * name and site name, then a line naming the controller's planner type.
 */
using System.Web.UI;
using System.Web.UI.Design;
using System.Text;
using System.ComponentModel;

namespace BRIRENEX.WebPlanner.Design
{
    public class ControllerDesigner : System.Web.UI.Design.ControlDesigner
    {
        public override string GetDesignTimeHtml()
        {
            StringBuilder sb = new StringBuilder();

            // The CSS system colour names (info, buttonhighlight, buttonshadow) give the box a
            // tooltip background with a raised border.
            sb.Append("<table cellpadding=4 cellspacing=0 style=\"" +
                "font:messagebox;" +
                "color:buttontext;" +
                "background-color:info;" +
                "border: solid 1px;" +
                "border-top-color:buttonhighlight;" +
                "border-left-color:buttonhighlight;" +
                "border-bottom-color:buttonshadow;" +
                "border-right-color:buttonshadow\">");

            // header row
            sb.Append("<tr>");
            sb.Append("<td>");
            // Component.Site is read directly, so the component must be sited when this HTML is
            // built.
            sb.AppendFormat("<span style=\"font-weight:bold\">{0}</span> - {1}", this.Component.GetType().Name, this.Component.Site.Name);
            sb.Append("</td>");
            sb.Append("</tr>");

            // message row
            sb.Append("<tr>");
            // The cast assumes the designed component is a Controller; any other component type
            // throws InvalidCastException here.
            sb.AppendFormat("<td>Use this non-visual control to <br/>configure the WebPlanner for <b>{0}</b> mode.",
                ((Controller)Component).PlannerTypeName);
            sb.Append("</td>");
            sb.Append("</tr>");

            sb.Append("</table>");

            return sb.ToString();
        }
    }
}
