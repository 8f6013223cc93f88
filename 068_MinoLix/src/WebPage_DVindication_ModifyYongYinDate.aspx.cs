/*
 * Lets the user set the YongYin date for a record. On first load the date box defaults to today.
 * Saving sends the record key from XmlParam and the entered date to the data-maintenance service,
 * and any failure is reported through an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MinoLix.Javascript;
using MinoLix.WordCompare;

public partial class WebPage_DVindication_ModifyYongYinDate : EMSessionPage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Only on the first load, so a postback keeps the date the user typed.
        if (!Page.IsPostBack)
        {
            this.txtreturndate.Value = DateTime.Now.ToString("yyyy-MM-dd");
        }
    }
    /// <summary>
    /// 保存确认日期
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void UpdateContractReturnDate(object sender, EventArgs e)
    {
        string strContractId = XmlParam.GetParamValue("KeyFieldVal");
        string strReturnDate = this.txtreturndate.Value;
        JavaScriptAdapter js = JavaScriptAdapter.UniqueInstance;
        js.Initiator = Response;
        // An empty date stops here, before any service call is made.
        if (string.IsNullOrEmpty(strReturnDate))
        {
            js.Alert("用印日期不能为空,请填写!");
            return;
        }
        MinoLix.DataVindicationServer.EMDataVindicatorSer datavindicatorser = new MinoLix.DataVindicationServer.EMDataVindicatorSer();
        string errMsg = "";

        // UpdateYongYinDate returns false and fills errMsg when it fails; that message is shown as
        // is.
        if (datavindicatorser.UpdateYongYinDate(strContractId, strReturnDate, out errMsg) == false)
        {
            js.Alert(errMsg);
            return;
        }
        else
        {
            // On success the script calls parent.HideYM, so this page runs inside a frame whose
            // parent defines that function.
            Response.Write("<script>alert('保存成功！');parent.HideYM();</script>");
        }
    }
}
