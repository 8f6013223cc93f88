using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class WebPage_SL_EMWFApproveProxyConfig : EMSessionPage
{
    public string FunCode = "0";
    protected string showDataType = "";
    protected string showType = "";
    public string strPageHeight = "100%";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        FunCode = EMModuleInfo.FunCode.ToString();
        #region IE9时增加动态计算高度
        // The version test is a substring match, so any version string containing "9.0" takes this
        // branch; the default height stays if the per-user tabHeight entry is missing from Application.
        if (Request.Browser.Version.Contains("9.0"))
        {
            object storedHeight = Application.Get(UserID + "-tabHeight");
            if (storedHeight != null)
            {
                strPageHeight = storedHeight.ToString() + "px";
            }
        }
        #endregion
        // A height passed in XmlParam overrides the IE9 height, and it is used as given with "px"
        // appended.
        if (XmlParam != null && XmlParam.Contains("height"))
        {
            strPageHeight = XmlParam.GetParamValue("height") + "px";
        }
    
    }
}
