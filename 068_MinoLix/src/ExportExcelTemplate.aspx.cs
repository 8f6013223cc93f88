/*
 * Sends the current module's stored data as an Excel download named ImportFailedData.xls.
 * Page_Load fetches the data XML for EMModuleInfo.FunCode through CalnoTro and turns it into a
 * DataSet. When that set is not empty, ImportModExcelData writes its first table to a stream that
 * becomes the response body. An empty set leaves the page's normal output.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MinoLix.Javascript;
using System.Data;
using MinoLix.EMData;
using MinoLix.CommonService;
using MinoLix.Util.Xml;
using System.IO;


public partial class WebPage_ImportModExcelData_ExportExcelTemplate : EMSessionPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        CalnoTro CS_Ser = new CalnoTro();
        string strDataXml,strErr;
        CS_Ser.GetDataXml(EMModuleInfo.FunCode, "1", out strDataXml, out strErr);
        DataSet ds=DSXmlConvertor.GetDSFromXml(strDataXml);
        if (!MinoLix.Util.DS.DataSetUtil.IsEmpty(ds))
        {
            ImportModExcelData imoder = new ImportModExcelData();
            Stream ms1 = imoder.FailedExcelStream(false, ds.Tables[0]);
            ms1.Position = 0;
            Response.Clear();
            Response.AddHeader("Content-Disposition", "attachment;filename=ImportFailedData.xls");
            Response.AddHeader("Content-Length", ms1.Length.ToString());
            Response.ContentType = "application/excel";
            Response.BinaryWrite(((MemoryStream)ms1).ToArray());
            Response.End();
            ms1.Close();
        }
       
    }
}
