/*
 * Serves the company icon as raw bytes. It loads the company info text from the server, converts
 * it to a DataSet, and writes the 公司图标 field of the first row straight into the response. A load
 * failure or an exception is shown as a browser alert instead.
 */
using System;
using System.Data;
using MinoLix.Common;
using MinoLix.Util.Xml;

public partial class AlviNo_HiddenAspx_CompanyInformation_CompanyInformation : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AccessROServer asserver = new AccessROServer();
        byte[] CompanyIcon = null;
        DataSet ds = new DataSet();
        try
        {
            string sFileContext;
            string sErrMsg;
            if (asserver.GetCompanyInfo().Load(out sFileContext, out sErrMsg))
            {
                ds = MinoLix.OperateDataSet.OperateDataSet.ToDataSet(sFileContext);
                // This needs at least one table with one row. An empty result throws here and ends
                // in the catch below.
                CompanyIcon = (byte[])ds.Tables[0].Rows[0]["公司图标"];
                Response.BinaryWrite(CompanyIcon);
            }
            else
            {
                Response.Write("<script>window.alert('" + sErrMsg + "');</script>");
            }
        }

        catch (Exception ex)
        {
            Response.Write("<script>window.alert('" + ex.Message + "');</script>");
        }
    }
}
