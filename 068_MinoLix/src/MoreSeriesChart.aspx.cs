/*
 * Page whose load handler is empty and has no session base class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

public partial class WebPage_DataStatisticor_MoreSeriesChart : Page
{
    protected void Page_Load(object sender, EventArgs e)
    {}
}
