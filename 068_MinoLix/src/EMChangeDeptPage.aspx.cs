/*
 * After the base session page load runs, reads the page mode, multi-choice flag and department
 * code list from the page's XML parameters into public fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class WebPage_SL_EMChangeDeptLib_EMChangeDeptPage : EMSessionPage
{
    public string PageMode = "";
    public string mutilchoose = "";
    public string DeptCodeList = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        PageMode = XmlParam.GetParamValue("PageMode");
        mutilchoose = XmlParam.GetParamValue("mutilchoose");
        // Commas in the incoming list become semicolons, so "A,B" is exposed as "A;B".
        DeptCodeList = XmlParam.GetParamValue("DeptCodeList").Replace(",", ";");
    }
}
