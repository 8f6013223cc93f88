/*
 * Builds HTML markup strings for buttons, with each static method assembling one <button
 * type="button"> element in a StringBuilder and returning it as text. Every variant writes an id,
 * inline onclick script, a pixel width and height and a title. It then chooses between plain
 * caption text and a small layout table that places an image beside or above the caption. The
 * methods keep no state and do not call one another; they differ in CSS class, the extra
 * attributes they add and how the table is arranged. Arguments are inserted verbatim with no HTML
 * encoding, so callers must pass text already fit for its place in the markup.
 */
using System.Text;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace MinoLix.EMControl
{
    /// <summary>
    /// Holds the builders; the constructor does nothing because every method is static.
    /// </summary>
    public class EMButtonCreator
    {
        public EMButtonCreator()
        {

        }

        /// <summary>
        /// Toolbar-style button with the fixed class dvtopBtn. Mouse movement and exit call the
        /// page scripts BtnCss and remveCss with the button itself, so those functions must exist
        /// on the page.
        /// </summary>
        public static string CreateOpeatorButton(string scontrolID, string sName, string strcontrolname, string sTitle,
            int iwidth, int iheight, string strimgurl, string strevent)
        {
            StringBuilder strapp = new StringBuilder();
            strapp.Append("<button ");
            strapp.Append("class=\"dvtopBtn\" ");
            // Sizes come from the ints as pixels: iwidth 80 and iheight 24 produce
            // style="width:80px; height:24px".
            strapp.Append("id=\"" + scontrolID +
                "\" name=\"" + sName + "\" onmousemove=\"BtnCss(this)\" onmouseout=\"remveCss(this)\" onclick=\"" + strevent +
                "\" type=\"button\" runat=\"server\" style=\"width:" + iwidth +
                "px; height:" + iheight +
                "px\" title=\"" + sTitle + "\">");
            // With an image URL the button holds a one-row table, with the image cell on the left
            // and the caption cell on the right. With a null or empty URL the caption is the only
            // content.
            if (!string.IsNullOrEmpty(strimgurl))
            {
                strapp.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:hand\">");
                strapp.Append("<tr >");
                strapp.Append("<td align=\"center\" valign=\"top\">");
                strapp.Append("<img src=" + strimgurl + " />");
                strapp.Append("</td>");
                strapp.Append("<td align=\"center\" valign=\"top\" >");
                strapp.Append(strcontrolname);
                strapp.Append("</td>");
                strapp.Append("</tr>");
                strapp.Append("</table>");
            }
            else
            {
                strapp.Append(strcontrolname);
            }
            strapp.Append("</button>");
            return strapp.ToString();
        }

        //通用按钮实现
        public static string CreateButton(string scontrolID, string strcontrolname, string sTitle,
            int iwidth, int iheight, string strimgurl, string strevent)
        {
            // Same layout as the operator button, but with jQuery UI button classes and without
            // the name attribute or mouse handlers.
            StringBuilder strapp = new StringBuilder();
            strapp.Append("<button ");
            strapp.Append("class=\"ui-button  ui-state-default ui-corner-all ui-button-text-only\" ");
            strapp.Append("id=\"" + scontrolID +
                "\"  onclick=\"" + strevent +
                "\" type=\"button\" runat=\"server\" style=\"width:" + iwidth +
                "px; height:" + iheight +
                "px\" title=\"" + sTitle + "\">");
            if (!string.IsNullOrEmpty(strimgurl))
            {
                strapp.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:hand\">");
                strapp.Append("<tr >");
                strapp.Append("<td align=\"center\" valign=\"top\">");
                strapp.Append("<img src=" + strimgurl + " />");
                strapp.Append("</td>");
                strapp.Append("<td align=\"center\" valign=\"top\" >");
                strapp.Append(strcontrolname);
                strapp.Append("</td>");
                strapp.Append("</tr>");
                strapp.Append("</table>");
            }
            else
            {
                strapp.Append(strcontrolname);
            }
            strapp.Append("</button>");
            return strapp.ToString();
        }

        /// <summary>
        /// The class is optional here: when cssClass is null or empty, no class attribute is
        /// written at all.
        /// </summary>
        public static string CreateButton(string scontrolID, string strcontrolname, string sTitle,
            int iwidth, int iheight, string strimgurl, string strevent,string cssClass)
        {
            StringBuilder strapp = new StringBuilder();
            strapp.Append("<button ");
            if (!string.IsNullOrEmpty(cssClass))
            {
                strapp.Append("class=\"" + cssClass + "\" ");
            }
            strapp.Append("id=\"" + scontrolID +
                "\" onclick=\"" + strevent +
                "\" type=\"button\" runat=\"server\" style=\"width:" + iwidth +
                "px; height:" + iheight +
                "px\" title=\"" + sTitle + "\">");
            if (!string.IsNullOrEmpty(strimgurl))
            {
                // Image and caption get separate rows with the image on top, and width and height
                // at 100% make the table fill the button.
                strapp.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"width:100%; height:100%;cursor:hand\">");
                strapp.Append("<tr >");
                strapp.Append("<td align=\"center\" valign=\"top\">");
                strapp.Append("<img src=" + strimgurl + " />");
                strapp.Append("</td>");
                strapp.Append("</tr >");
                strapp.Append("<tr >");
                strapp.Append("<td align=\"center\" valign=\"top\" >");
                strapp.Append(strcontrolname);
                strapp.Append("</td>");
                strapp.Append("</tr>");
                strapp.Append("</table>");
            }
            else
            {
                strapp.Append(strcontrolname);
            }
            strapp.Append("</button>");
            return strapp.ToString();
        }

        //文件头按钮
        public static string CreateButton(string scontrolID, string strcontrolname, string strCaption,string strcontroltitle, int iwidth, int iheight, string strimgurl, string strevent, string cssClass, bool isTr,string btnimgcss)
        {
            // strcontrolname becomes the name attribute and strcontroltitle goes into the title
            // written after the id. strCaption supplies the visible text in both branches.
            StringBuilder strapp = new StringBuilder();
            strapp.Append("<button name=\"" + strcontrolname + "\"");
            if (!string.IsNullOrEmpty(cssClass))
            {
                strapp.Append("class=\"" + cssClass + "\" ");
            }
            strapp.Append("id=\"" + scontrolID +
                "\" title=\"" + strcontroltitle + "\" onclick=\"" + strevent +
                "\" type=\"button\" runat=\"server\" style=\"width:" + iwidth +
                "px; height:" + iheight +
                "px\" title=\"" + strCaption + "\">");
            // The table form is chosen when either strimgurl or btnimgcss is non-empty. The image
            // cell carries only the btnimgcss class and no img tag, so any picture has to come
            // from that CSS class.
            if (!string.IsNullOrEmpty(strimgurl) || !string.IsNullOrEmpty(btnimgcss))
            {
                strapp.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:default; font-size:12px;\">");
                strapp.Append("<tr >");
                // Cell ids are derived from scontrolID, so page script can reach the image and
                // caption cells; for example, btnSave gives imgbtnSave and titlebtnSave.
                strapp.Append("<td align=\"center\" id=\"img" + scontrolID + "\" class=\"" + btnimgcss + "\">");
                strapp.Append("</td>");
                // When isTr is true, the first row is closed and a second one opened, putting the
                // caption under the image. When it is false, both cells stay in one row with the
                // caption to the right.
                if (isTr)
                {
                    strapp.Append("</tr >");
                    strapp.Append("<tr >");
                }
                strapp.Append("<td align=\"center\" id=\"title" + scontrolID + "\" >");
                strapp.Append(strCaption);
                strapp.Append("</td>");
                strapp.Append("</tr>");
                strapp.Append("</table>");
            }
            else
            {
                strapp.Append(strCaption);
            }
            strapp.Append("</button>");
            return strapp.ToString();
        }

        //Create DVTopButton
        public static string CreateDVTopButton(string scontrolID, string strcontrolname, string strCaption, string strcontroltitle, int iwidth, int iheight,string strevent, string cssClass)
        {
            // Caption-only button with no image table, and otherwise the same attributes as the
            // builder above.
            StringBuilder strapp = new StringBuilder();
            strapp.Append("<button name=\"" + strcontrolname + "\"");
            if (!string.IsNullOrEmpty(cssClass))
            {
                strapp.Append("class=\"" + cssClass + "\" ");
            }
            strapp.Append("id=\"" + scontrolID +
                "\" title=\"" + strcontroltitle + "\" onclick=\"" + strevent +
                "\" type=\"button\" runat=\"server\" style=\"width:" + iwidth +
                "px; height:" + iheight +
                "px\" title=\"" + strCaption + "\">");
            strapp.Append(strCaption);
            strapp.Append("</button>");
            return strapp.ToString();
        }

        /// <summary>
        /// Same as the builder that takes strCaption, except that no name attribute is written and
        /// strcontrolname serves as the visible caption in both branches.
        /// </summary>
        public static string CreateButton(string scontrolID, string strcontrolname, string strcontroltitle,
             int iwidth, int iheight, string strimgurl, string strevent, string cssClass, bool isTr, string btnimgcss)
        {
            StringBuilder strapp = new StringBuilder();
            strapp.Append("<button ");
            if (!string.IsNullOrEmpty(cssClass))
            {
                strapp.Append("class=\"" + cssClass + "\" ");
            }
            strapp.Append("id=\"" + scontrolID +
                "\" title=\"" + strcontroltitle + "\" onclick=\"" + strevent +
                "\" type=\"button\" runat=\"server\" style=\"width:" + iwidth +
                "px; height:" + iheight +
                "px\" title=\"" + strcontrolname + "\">");
            if (!string.IsNullOrEmpty(strimgurl) || !string.IsNullOrEmpty(btnimgcss))
            {
                strapp.Append("<table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" style=\"cursor:default; font-size:12px;\">");
                strapp.Append("<tr >");
                // Same derived ids as above: img plus scontrolID here, and title plus scontrolID
                // on the caption cell.
                strapp.Append("<td align=\"center\" id=\"img" + scontrolID + "\" class=\"" + btnimgcss + "\">");
                strapp.Append("</td>");
                if (isTr)
                {
                    strapp.Append("</tr >");
                    strapp.Append("<tr >");
                }
                strapp.Append("<td align=\"center\" id=\"title" + scontrolID + "\" >");
                strapp.Append(strcontrolname);
                strapp.Append("</td>");
                strapp.Append("</tr>");
                strapp.Append("</table>");
            }
            else
            {
                // With neither an image URL nor an image class, the button holds only the caption
                // text.
                strapp.Append(strcontrolname);
            }
            strapp.Append("</button>");
            return strapp.ToString();
        }
    }
}
