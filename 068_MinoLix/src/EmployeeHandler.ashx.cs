/*
 * HTTP handler that answers either an approval time-limit query or an employee table for a
 * position, using a workflow client adapter. ProcessRequest reads the request values and picks a
 * branch from "type". For "timelimit" it passes "users" to the adapter and writes the returned
 * json. For any other type it fetches employee XML by user and position, turns it into a DataSet
 * and renders it as HTML through JQTableCreator. GetTblStaffData is a separate renderer that
 * builds thead and tbody markup by rendering the shared TblEmployee control several times. Because
 * IsReusable is false, ASP.NET does not reuse an instance, so the per-request fields start fresh
 * each time.
 */
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using MinoLix.Util.Str;

/// <summary>
/// Handler2 的摘要说明
/// </summary>
public class EmployeeHandler : IHttpHandler
{

    /// <summary>
    /// Filled in ProcessRequest and read both by JQTableCreator and by GetTblStaffData. It stays an
    /// empty DataSet if the workflow lookup fails.
    /// </summary>
    DataSet DSEmployeeInfo = new DataSet();//用于存储WF取得的员工信息
    HtmlTable TblEmployee = new System.Web.UI.HtmlControls.HtmlTable();
    WorkFlowClientAdapter WFAdapter = new WorkFlowClientAdapter();
    string selectedPostID = string.Empty;
    string userID = string.Empty;

    public EmployeeHandler()
    {
        TblEmployee.ID = "TblStaff";
        TblEmployee.Width = "600";
    }

    /// <summary>
    /// The table rows come from the DSEmployeeInfo field. The method renders the empty table once
    /// to get the table element and its attributes as XML, then adds thead and tbody nodes. It then
    /// renders the header row alone and the data rows alone, and copies each result into the
    /// matching node.
    /// </summary>
    private string GetTblStaffData(DataSet ds)
    {
        #region
        XmlDocument xdoc = new XmlDocument();
        StringWriter sw = new StringWriter();
        HtmlTextWriter htw = new HtmlTextWriter(sw);
        TblEmployee.RenderControl(htw);
        htw.Flush();
        htw.Close();
        // LoadXml requires the rendered markup to be well-formed XML. Each
        // SelectSingleNode("table") also relies on table being the document root.
        xdoc.LoadXml(sw.ToString());

        XmlNode theadNode = xdoc.CreateElement("thead");
        XmlNode tbodyNode = xdoc.CreateElement("tbody");
        xdoc.SelectSingleNode("table").AppendChild(theadNode);
        xdoc.SelectSingleNode("table").AppendChild(tbodyNode);

        HtmlTableRow ht = new HtmlTableRow();
        foreach (DataColumn dc in DSEmployeeInfo.Tables[0].Columns)
        {
            HtmlTableCell htc = new HtmlTableCell();
            htc.InnerText = dc.ColumnName;
            ht.Cells.Add(htc);
        }
        TblEmployee.Rows.Add(ht);

        sw = new StringWriter();
        htw = new HtmlTextWriter(sw);
        TblEmployee.RenderControl(htw);
        htw.Flush();
        htw.Close();
        XmlDocument xdocH = new XmlDocument();
        xdocH.LoadXml(sw.ToString());

        // The thead receives only the first tr of the header-only render.
        xdoc.SelectSingleNode("table").SelectSingleNode("thead").InnerXml = xdocH.SelectSingleNode("table").SelectSingleNode("tr").OuterXml;

        // The header row is cleared before the data rows are added, so the body render holds data
        // rows only. With no data rows, tbody stays empty.
        TblEmployee.Rows.Clear();
        foreach (DataRow dr in DSEmployeeInfo.Tables[0].Rows)
        {
            HtmlTableRow htr = new HtmlTableRow();
            foreach (DataColumn dc in DSEmployeeInfo.Tables[0].Columns)
            {
                HtmlTableCell htc = new HtmlTableCell();
                htc.InnerText = dr[dc.ColumnName].ToString();
                htr.Cells.Add(htc);
            }
            TblEmployee.Rows.Add(htr);
        }
        sw = new StringWriter();
        htw = new HtmlTextWriter(sw);
        TblEmployee.RenderControl(htw);
        htw.Flush();
        htw.Close();
        XmlDocument xdocB = new XmlDocument();
        xdocB.LoadXml(sw.ToString());

        // The tbody receives every tr of the second render. Appending "" has no effect on the
        // result.
        xdoc.SelectSingleNode("table").SelectSingleNode("tbody").InnerXml = xdocB.SelectSingleNode("table").InnerXml + "";

        return xdoc.OuterXml;
        #endregion
    }



    public bool IsReusable
    {
        get
        {
            return false;
        }
    }

    public void ProcessRequest(HttpContext context)
    {

        selectedPostID = context.Request["positionID"];//得到传入参数，岗位ID
        // The key is read as "uesrID" exactly as spelled, so callers must send that name.
        userID = context.Request["uesrID"];//得到传入参数，员工ID
        string sTblID = context.Request["tableID"];
        string sData = string.Empty;
        string sMsg = string.Empty;
        string sCallType = context.Request["type"];

        string users = context.Request["users"];

        string json = "";
        string extra = "";

        if (sCallType == "timelimit")
        {
            // The json output is what gets written to the response. The extra output is not used
            // here.
            WFAdapter.GetApproveTimeLimit(users, out json, out extra);
        }
        else
        {
            if (WFAdapter.GetEmpInfoByPostID(userID, selectedPostID, out sData, out sMsg))//往HttpHandler传递
            {
                //OA项目
                DSEmployeeInfo = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(sData);
            }
            else
            {
                // The error text is stored in context.Items so the error page can read it. The
                // true argument keeps the form and query values for that page. Server.Transfer
                // ends the current response, so the table is not built on this path.
                context.Items.Add("errorInfo", sMsg);
                context.Server.Transfer("~/WorkFlow/ErrorMsg.aspx", true);
            }

            // "tableID" from the request becomes the id of the generated table.
            json = JQTableCreator.GetJQTableHtml(DSEmployeeInfo, sTblID);
        }

        context.Response.Write(json);
    }
}
