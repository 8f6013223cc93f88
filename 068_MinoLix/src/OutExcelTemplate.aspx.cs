/*
 * Sends the Excel template for the current function as a download. Page_Load asks the service for
 * the template XML, turns it into a DataSet and passes the first table to ExportExcel. ExportExcel
 * renders that table as an HTML grid and labels the response as Excel content. Exceptions are
 * logged and shown as a client alert.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using MinoLix.CommonService;
using MinoLix.Util.Xml;
using MinoLix.Javascript;
using System.Web.SessionState;
using MinoLix.Util;
using System.Web.Profile;

public partial class WebPage_OutFile_OutExcelTemplate : EMSessionPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        CalnoTro service = new CalnoTro();
        try
        {
            DataSet ds = null;
            string xmlData;
            string errorInfo;
            if (service.GetExcelTempleXml(this.EMModuleInfo.FunCode, out xmlData, out errorInfo))
            {
                ds = DSXmlConvertor.GetDSFromXml(xmlData);
            }
            // Only the first table of the converted data set is exported.
            ExportExcel(ds.Tables[0]);
            return;
        }
        catch (Exception Exc)
        {
            this.Logger.Debug(Exc);
            // The shared adapter needs the current Response before Alert.
            JavaScriptAdapter.UniqueInstance.Initiator = Response;
            JavaScriptAdapter.UniqueInstance.Alert(Exc.Message);
        }
    }
    #region DataTable 转成 Excel输出
    public void ExportExcel(DataTable dtTable)
    {
        DataGrid dgGrid = null;
        HttpContext curContext = HttpContext.Current;
        StringWriter strWriter = null;
        HtmlTextWriter htmlWriter = null;
        // A null table writes nothing, and the normal page renders.
        if (dtTable != null)
        {
            //写Excel头部 
            curContext.Response.ContentType =
            "application/vnd.ms-excel";
            curContext.Response.ContentEncoding =
            Encoding.UTF8;
            curContext.Response.Charset = "";
            //写Excel文件内容 
            strWriter = new StringWriter();
            htmlWriter = new HtmlTextWriter(strWriter);
            dgGrid = new DataGrid();
            dgGrid.DataSource = dtTable.DefaultView;
            // Paging is off, so every row is rendered into one table.
            dgGrid.AllowPaging = false;
            dgGrid.DataBind();
            dgGrid.RenderControl(htmlWriter);
            curContext.Response.Write(strWriter.ToString());
            // Response.End stops the page after the grid, so no page markup follows the data.
            curContext.Response.End();
        }
    }
    #endregion

}
