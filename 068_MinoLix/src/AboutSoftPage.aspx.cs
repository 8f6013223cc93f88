using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;

public partial class AboutSoftPage : System.Web.UI.Page {
    public string LVersion = "";

    protected void Page_Load(object sender, EventArgs e) {
        string tempVersion = string.Empty;
        string servicesPath = Server.MapPath("../../Bin/App_Code.dll");
        if (File.Exists(servicesPath)) {
            System.Diagnostics.FileVersionInfo versioninfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(servicesPath);
            if (File.Exists(servicesPath)) {
                tempVersion = versioninfo.FileVersion;
            }
        }
        // Stays empty when the DLL is missing, so the title then ends with a bare space.
        LVersion = tempVersion;
        div_Title.InnerText = "示例管理软件系列之 协同合同管理平台 CMExpert " + LVersion;
        div_phone.InnerText = "业务咨询 000-00000000";
        div_Soft.InnerText = "示例软件公司版权所有，所有权利保留";
        div_www.InnerText = "http://www.vendor.example";
        div_email.InnerText = "Mail:info@vendor.example";
    }
}
