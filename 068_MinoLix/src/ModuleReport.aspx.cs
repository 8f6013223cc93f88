/*
 * Lets the user pick a report template for one record and download the generated report. On the
 * first load it stores the function id and key value from the XML parameters in hidden fields and
 * fills a radio list with the pipe-separated template names that the flex report service returns.
 * On postback, btnOK_Click sends those stored values and the chosen template to the service. If
 * that succeeds, it streams the returned binary back as an Excel attachment; otherwise it shows
 * the service's error text in an alert.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.EMReport;
using MinoLix.Util.Xml;

public partial class WebPage_OutPutReport_ModuleReport : EMSessionPage
{
    /// <summary>
    /// Created again on every load, postbacks included, so btnOK_Click always finds a live
    /// connection object.
    /// </summary>
    private AccessROServer link;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        link = new AccessROServer();
        if (!this.Page.IsPostBack)
        {
            int funID = int.Parse(this.XmlParam.GetParamValue("FunID"));
            this.hidFunID.Value = funID.ToString();
            string pkValue = this.XmlParam.GetParamValue("KeyValue");
            this.hidKeyValue.Value = pkValue;
            string outFileName = "";
            string templateNames = link.GetFlexReportService().GetTemplateNames(funID, out outFileName);
            if (string.IsNullOrEmpty(templateNames))
            {
                // With no templates the list stays empty, and the script asks the frame three
                // parents up to run HideYM.
                this.Response.Write("<script>alert('当前功能没有模板！');window.parent.parent.parent.HideYM();</script>");
                return;
            }
            // Each name is both the text and the value of its item; for example, "A|B" gives two
            // items, A and B.
            string[] strTemplates = templateNames.Split('|');
            foreach (string str in strTemplates)
            {
                this.rblTemplates.Items.Add(new ListItem() { Text = str, Value = str });
            }
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        string templateName = this.rblTemplates.SelectedValue;
        if (string.IsNullOrEmpty(templateName))
        {
            Response.Write("<script>alert('请选择模板！');</script>");
            return;
        }
        string outErr = "";
        RemObjects.SDK.Types.Binary bin = new RemObjects.SDK.Types.Binary();
        // hidFunID.Value is parsed here, so it relies on the first load having written a number
        // into it.
        if (link.GetFlexReportService().GenerateModuleReport(int.Parse(this.hidFunID.Value), templateName, this.hidKeyValue.Value, out bin, out outErr))
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bin.SaveToStream(stream);
                stream.Position = 0;
                // Clear drops any markup buffered so far, so the body holds only the file bytes,
                // and End stops normal page rendering after them.
                Response.Clear();
                Response.AddHeader("Content-Disposition", "attachment;filename=Test.xls");
                Response.AddHeader("Content-Length", stream.Length.ToString());
                Response.ContentType = "application/excel";
                Response.BinaryWrite(stream.ToArray());
                Response.End();
            }
        }
        else
        {
            Response.Write("<script>alert('" + outErr + "');</script>");
        }
    }
}
