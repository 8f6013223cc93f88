/*
 * Chooses what a layout widget shows and builds it as an HtmlControl. Iframe widgets get an iframe
 * whose src gets the widget's GUID and page width. Its height is decoded from a Base64 XML
 * parameter carried in the iframe URL. HTML widgets get a content builder created by reflection
 * from the widget's InstanceName. Any other widget falls back to a DataRemindBuilder.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using ContractMgrService.WigetCenter;

/// <summary>
/// Summary description for WidgetContentBuilder.
/// </summary>
public class WidgetContentBuilder
{
    public WidgetContentBuilder()
    {

    }

    public static HtmlControl CreatContent(EMLayOutWidget widget)
    {
        // Isiframe is checked before Ishtml, so a widget with both flags set is shown as an
        // iframe.
        if (widget.Isiframe)
        {
            HtmlGenericControl iframe = new HtmlGenericControl();
            iframe = new HtmlGenericControl();
            iframe.TagName = "iframe";
            //计算Iframe的宽度
            int frameWidth = (int)widget.Width - 30;
            // The parameters are joined with '&' only, so they are added to a query string that
            // Iframeurl already has.
            iframe.Attributes.Add("src", widget.Iframeurl + "&GUID=" + widget.GUID + "&PageWidth=" + frameWidth);
            iframe.Attributes.Add("onload", "");
            iframe.Attributes.Add("frameborder", "0");
            iframe.Attributes.Add("scroll", "no");
            iframe.Style.Add("width", "100%");
            iframe.Style.Add("height", GetIframeHeight(widget.Iframeurl));

            return iframe;
        }
        else if (widget.Ishtml)
        {
            // 通过反射获取实例对向
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // CreateInstance looks for the full type name in the running assembly. If no such type
            // exists it returns null and the next line throws NullReferenceException. A type that
            // does not implement IContentBuilder makes the cast throw InvalidCastException.
            IContentBuilder contentBuilder =
                 (IContentBuilder)asm.CreateInstance(widget.InstanceName);

            contentBuilder.Widget = widget;
            return contentBuilder.CreateContent();
        }
        return new DataRemindBuilder() { Widget = widget }.CreateContent();
    }

    public static string GetIframeHeight(string Iframeurl)
    {
        string strHeight = "";

        // Without "XmlParam=" the result is just "px". With it, everything after the first
        // "XmlParam=" to the end of the URL is taken as Base64 XML. A Height element is then found
        // anywhere in that XML, Base64-decoded, parsed as int and reduced by 30, so a decoded 300
        // gives "270px". A missing Height node throws NullReferenceException.
        if (Iframeurl.Contains("XmlParam="))
        {
            string param = Iframeurl.Substring(Iframeurl.IndexOf("XmlParam="), Iframeurl.Length - Iframeurl.IndexOf("XmlParam=")).Replace("XmlParam=", "");
            string paramXml = DecodeBase64(param);
            System.Xml.XmlDocument xmlDom = new System.Xml.XmlDocument();
            xmlDom.XmlResolver = null;
            xmlDom.LoadXml(paramXml);
            System.Xml.XmlNodeList heightNodeList = xmlDom.SelectNodes("/root");

            foreach (System.Xml.XmlNode heightNode in heightNodeList)
            {
                //解析Base64字符串，因为Iframe高度值是Num类型，所以这里还把它转了下
                strHeight = (int.Parse(DecodeBase64(heightNode.SelectSingleNode("//Height").InnerText.ToString())) - 30).ToString();
            }
        }

        return strHeight + "px";
    }

    /// <summary>
    /// Code page 65001 is UTF-8. Both catch blocks only rethrow, so invalid Base64 still reaches
    /// the caller as a FormatException.
    /// </summary>
    private static string DecodeBase64(string code)
    {

        string decode = "";
        try
        {
            byte[] bytes = Convert.FromBase64String(code);
            try
            {
                decode = System.Text.Encoding.GetEncoding(65001).GetString(bytes);
            }
            catch
            {
                throw;
            }
        }
        catch
        {
            throw;
        }
        return decode;
    }
}
