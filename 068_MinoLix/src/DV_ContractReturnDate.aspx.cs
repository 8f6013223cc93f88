/*
 * Saves a return date for the record whose key arrives as the KeyFieldVal parameter. An empty date
 * or a failed update is reported in an alert; on success the page alerts and calls parent.HideYM()
 * to close itself from the parent page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.DataVindicationServer;
using MinoLix.EMData;
using Mirono.DEO.Typed;
using NLog;
using MinoLix.Javascript;
using DevExpress.Web;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Xml.XPath;

/// <summary>
/// 未归档日期修改
/// </summary>
public partial class WebPage_DVindication_DV_ContractReturnDate : EMSessionPage
{

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void UpdateContractReturnDate(object sender, EventArgs e)
    {
        string strKeyfiledValue = XmlParam.GetParamValue("KeyFieldVal");
        string strReturndate = txtreturndate.Value;
        JavaScriptAdapter jsAd = JavaScriptAdapter.UniqueInstance;
        jsAd.Initiator = Response;

        // The empty check happens before any server call, so no update is attempted without a
        // date.
        if (string.IsNullOrEmpty(strReturndate))
        {
            jsAd.Alert("归档日期不能为空,请填写!");
            return;
        }
        string strServerMsg;
        // strServerMsg carries the server's reason, which is shown as-is when the update returns
        // false.
        bool isUpdate = new EMDataVindicatorSer().UpdateContractReturnDate(strKeyfiledValue, strReturndate, out strServerMsg);
        if (isUpdate==false)
        {
            jsAd.Alert(strServerMsg);
            return;
        }
        Response.Write("<script>alert('保存成功！');parent.HideYM();</script>");
    }
}
