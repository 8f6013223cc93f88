/*
 * Renders an HtmlControl and its children to a markup string by writing into an in-memory
 * StringWriter.
 */
using System.IO;
using System.Web.UI.HtmlControls;
using System.Web.UI;

public static class HtmlStringCreator
{
    public static string GetHtmlString(HtmlControl control)
    {
        StringWriter sw = new StringWriter();
        HtmlTextWriter hw = new HtmlTextWriter(sw);

        control.RenderControl(hw);
        // Flushes buffered output so that sw holds all of the markup.
        hw.Flush();
        hw.Close();

        return sw.ToString();
    }
}
