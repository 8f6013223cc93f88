/*
 * Builds a DevExpress tab control with one tab per detail (child) table of the template named by
 * TID. Each tab holds an empty iframe whose id is "iframe" plus the table name, for client script
 * to load. Page_Load copies TID and GUID into hidden fields and builds tabs only when TID is
 * non-empty. The tab list comes from a chain of lookups: template row, then its 功能编号, then the
 * first control row's EMGNID, then the child table list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web;

public partial class WebPage_BillTempletManager_DetailTempletPageControl : EMSessionPage
{
    BillTempletBll bl;
    public string TID;
    int EMheight;
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        bl = new BillTempletBll();
        TID = this.XmlParam.GetParamValue("TID");
        TGuid.Value = this.XmlParam.GetParamValue("TID");

        GuidHidd.Value = GUID;
        if (TID != "")
        {
            CreatChildControl();
        }
    }

    public WebPage_BillTempletManager_DetailTempletPageControl()
    {
        TID = "";
        EMheight = 260;
       
    }
    private void CreatChildControl()
    {
        DataSet dsTemplet = new DataSet();
        DataSet ds = new DataSet();
        dsTemplet = bl.GetBillByID(TID);
        ds = bl.GetControlType(dsTemplet.Tables[0].Rows[0]["功能编号"].ToString());
        // Both lookups read row 0, so an unknown template or function throws, and EMGNID must
        // parse as an int.
        int GUIDPID = int.Parse(ds.Tables[0].Rows[0]["EMGNID"].ToString());
        DataSet chlidtableset = bl.GetChlidTableControl(GUIDPID);
        foreach (DataRow dr in chlidtableset.Tables[0].Rows)
        {
            createControl(dr);
        }
    }
    private void createControl(DataRow dr)
    {
        TabPage p1 = new TabPage();
        // The detail table name serves as the tab's name, its caption and the suffix of the iframe
        // id.
        p1.Name = dr["DetailTableName"].ToString();
        p1.Text = dr["DetailTableName"].ToString();
        HtmlGenericControl div = new HtmlGenericControl("div");
        // The iframe has no src; client script finds it by the "iframe" prefix plus the tab name.
        div.InnerHtml = "<iframe frameborder=\"0\" scrolling=\"no\" id=\"iframe" + p1.Name + "\" style=\"width:100%; overflow: scroll;\"></iframe>";
        p1.Controls.Add(div);
        ASPxPageControl1.TabPages.Add(p1);
        if (ASPxPageControl1.TabPages.Count > 0)
        {
            // Tells client script that at least one detail tab exists.
            Ifhasdetail.Value = "hasdetail";
        }       
    }
    protected void ASPxPageControl1_TabClick(object sender, EventArgs e)
    {
        // Registers, under a new GUID key each time, a startup script that only defines function
        // aa, which alerts the active tab's caption; the function is not called here.
        ClientScript.RegisterStartupScript(typeof(System.String), Guid.NewGuid().ToString(), "function aa(){alert('" + ASPxPageControl1.ActiveTabPage.Text + "')}");
    }
}
