/*
 * Sets the values a year-segment chart page writes into its markup: function code, data type,
 * chart type and page height. Each value starts with a default and is then overridden, first from
 * stored per-user data and then from request parameters. A height parameter therefore takes
 * precedence whenever it is present.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;

public partial class WebPage_SL_EMYearSegmentChart_EMYearSegmentChart : EMSessionPage
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    #region//页面基本变量
    public string FunCode = "0";

    protected string showDataType = "";
    protected string showType = "";
    public string strPageHeight = "100%";
    #endregion
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    #region 事件处理

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        FunCode = EMModuleInfo.FunCode.ToString();

        //判断用户的浏览器版本，如果是IE9，则用客户的高度，
        if (Request.Browser.Version.Contains("9.0"))
        {
            // Keeps the default height if no height was stored for this user. Any browser version string that
            // contains "9.0" matches, not only version 9.
            object storedHeight = this.Application.Get(this.UserID + "-tabHeight");
            if (storedHeight != null)
            {
                this.strPageHeight = storedHeight.ToString() + "px";
            }
        }

        // With no request parameters, the defaults and the module's function code stay in place.
        if (XmlParam != null)
        {
            if (XmlParam.Contains("showDataType"))
            {
                showDataType = XmlParam.GetParamValue("showDataType");
            }
            if (XmlParam.Contains("funCode"))
            {
                FunCode = XmlParam.GetParamValue("funCode");
            }
            //画图类型
            if (XmlParam.Contains("showType"))
            {
                showType = XmlParam.GetParamValue("showType");
            }
            if (XmlParam.Contains("height"))
            {
                // The number is taken as pixels; for example "450" gives "450px".
                strPageHeight = XmlParam.GetParamValue("height")+"px";
            }
        }
    }
    #endregion
}
