/*
 * Lets the user pick a template and download a transform report for a function. On the first load
 * it stores the function id and schema id from the XML parameters in hidden fields and lists the
 * pipe-separated template names from the service. On postback, btnOK_Click requests the report for
 * the stored function, the session GUID and the chosen template. It then sends the binary back as
 * an Excel attachment, or shows the service's error in an alert.
 */
using System;
using System.Linq;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.EMReport;
using RemObjects.SDK.Types;

public partial class WebPage_OutPutReport_TransformReport : EMSessionPage
{
    /// <summary>
    /// Recreated on every load so the postback handler has a connection object.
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
            string schemaID = this.XmlParam.GetParamValue("SchemaID");
            this.hidSchemaID.Value = schemaID;
            string outFileName = "";
            string templateNames = link.GetBrasaVelService().GetTemplateNames(funID, out outFileName);

            if (string.IsNullOrEmpty(templateNames))
            {
                // The alert names the function id, and the script asks the frame two parents up to
                // run HideYM.
                this.Response.Write("<script>alert('当前功能(" + funID.ToString() + ")没有模板！');window.parent.parent.HideYM();</script>");
                return;
            }
            // Each template name becomes both the text and the value of a radio item.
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
        Binary bin = new Binary();
        // hidFunID.Value is parsed here, so it relies on the first load having filled it.
        if (link.GetBrasaVelService().GetTransformReport(int.Parse(this.hidFunID.Value), 2, GUID, templateName, out bin, out outErr))
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bin.SaveToStream(stream);
                stream.Position = 0;
                // Clear removes buffered markup and End stops rendering, so the response carries
                // only the report bytes.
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
