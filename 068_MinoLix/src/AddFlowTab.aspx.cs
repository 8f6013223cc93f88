/*
 * Fills the sel_TabList drop-down with tab sheets fetched as XML on every request, postbacks
 * included. Each row's Chinese column is the item text and TabSheetID is the value. If the fetch
 * fails, the error is alerted, the window is told to close, and no items are added.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using MinoLix.Javascript;
using MinoLix.Util.Xml;

public partial class ContractSoftWare_Config_AddFlowTab : EMSessionPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        DataSet ds = null;
        Navigation_Ser getData = new Navigation_Ser();
        string strDS, strError;
        if (getData.GetFlowNavTabSheet(out strDS, out strError) == true)
        {
            ds = DSXmlConvertor.GetDSFromXml(strDS);
        }
        else
        {
            JavaScriptAdapter.UniqueInstance.Initiator = Response;
            JavaScriptAdapter.UniqueInstance.Alert(strError);//"获取数据出错！"
            JavaScriptAdapter.UniqueInstance.Close();
            return;
        }


        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            this.sel_TabList.Items.Add(new System.Web.UI.WebControls.ListItem(dr["Chinese"].ToString(), dr["TabSheetID"].ToString()));
        }

    }
}
