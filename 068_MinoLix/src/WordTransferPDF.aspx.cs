/*
 * PDF export page for a record. It reads FieldVal from XmlParam and runs the approval check with
 * "303" and that value. If the record is not approved, the title is hidden, a message is written
 * and URL stays null. Otherwise URL points to ReadDoc.aspx with the GUID and the raw XmlParam.
 * Either way the key value, user ID, optional TryTime, PdfType and function code are copied into
 * hidden fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.Util.Xml;

public partial class WebPage_Office_WordTransferPDF : EMSessionPage
{
    public string URL;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        //和OfficePageForSign类似
        string param = Request.QueryString["XmlParam"];
        string val = XmlParam.GetParamValue("FieldVal");
        string approveMsg = "";
        MinoLix.DataVindicationServer.EMDataVindicatorSer vindicatorSer = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
        if (!vindicatorSer.CheckData_Approve("303", val, out approveMsg))
        {
            divtitle.Visible = false;
            Response.Write("当前数据没有通过审批,请审批后再导出！");
        }
        else
        {
            // Builds the same ReadDoc.aspx URL shape as the signing page, with both values
            // URL-encoded.
            URL = "ReadDoc.aspx?GUID=" + HttpUtility.UrlEncode(GUID) + "&XmlParam=" + HttpUtility.UrlEncode(param);
        }
        hiddkeyFieldValue.Value = val;
        hiddUserId.Value = this.UserID;
        // TryTime is copied only when the request has one; otherwise the hidden field is not
        // changed.
        if(Request["TryTime"]!=null) hiddTryTime.Value = Request["TryTime"].ToString();
        // PdfType is stored URL-encoded.
        hiddPdfType.Value = HttpUtility.UrlEncode(XmlParam.GetParamValue("PdfType") );
        hiddFunId.Value = EMModuleInfo.FunCode.ToString();
    }
}
