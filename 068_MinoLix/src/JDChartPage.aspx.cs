/*
 * Shows a chart frame whose Mode comes from the request parameters; the optional height parameter
 * sets the page height in pixels, otherwise 100%.
 */
using System;
using System.Web.UI;

public partial class JDChartPage : EMSessionPage
{
    public string Mode;
    public string strPageHeight="100%";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        this.Mode = XmlParam.GetParamValue("Mode");
        if (XmlParam.Contains("height"))
        {
            //Frame的height不用考虑出现滚动条
            this.strPageHeight = XmlParam.GetParamValue("height") + "px";
        }
    }
}
