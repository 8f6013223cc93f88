/*
 * An HTTP handler that inserts approval nodes into a workflow. It reads the workflow parameters
 * and the insert position from the request. It turns the posted table XML into DataSet XML and
 * passes that to WorkFlowClientAdapter.InsertNode. The response is written only when an error
 * message comes back.
 */
using System;
using System.Web;
using System.Xml;
using System.Data;
using MinoLix.Util;


using MinoLix.OperateDataSet;
using System.Web.SessionState;

public class InsertNodeHandler : IHttpHandler
{
	/// <summary>
	/// Expects a TblInsertNode root with tr rows of td cells. Cells 0, 1 and 3 fill the approval
	/// mode, post number and approver number. Cell 2 is not read, and every row needs at least four
	/// cells.
	/// </summary>
	private string GetXmlStrIndeInfo(string htmlNodeinfo)
	{
		DataSet indenodeinfoDS = new DataSet();
		indenodeinfoDS.Tables.Add();
		indenodeinfoDS.Tables[0].Columns.Add("审批方式");
		indenodeinfoDS.Tables[0].Columns.Add("审批人编号");
		indenodeinfoDS.Tables[0].Columns.Add("审批岗位编号");

		XmlDocument xmldoc = new XmlDocument();
		// With no resolver, external resources referenced by the posted XML are not fetched.
		xmldoc.XmlResolver = null;
		xmldoc.LoadXml(htmlNodeinfo);

		//遍历table中各个tr
		XmlNodeList trlist = xmldoc.SelectSingleNode("TblInsertNode").SelectNodes("tr");
		foreach (XmlNode trnode in trlist)
		{
			DataRow newrow = indenodeinfoDS.Tables[0].NewRow();
			//审批方式
			newrow["审批方式"] = trnode.SelectNodes("td")[0].InnerText;
			//审批岗位编号
			newrow["审批岗位编号"] = trnode.SelectNodes("td")[1].InnerText;
			//审批人编号
			newrow["审批人编号"] = trnode.SelectNodes("td")[3].InnerText;

			indenodeinfoDS.Tables[0].Rows.Add(newrow);
		}

		return MinoLix.Util.Xml.DSXmlConvertor.GetXmlFromDS(indenodeinfoDS);
	}

	/// <summary>
	/// Returning false makes ASP.NET create a new handler instance for each request.
	/// </summary>
	public bool IsReusable
	{
		get
		{
			return false;
		}
	}

	public void ProcessRequest(HttpContext context)
	{
		HttpRequest httprequest = context.Request;
		HttpResponse httpresponse = context.Response;
		WorkFlowClientAdapter wfclient = new WorkFlowClientAdapter();
		// 其他用于流程的参数
		var handleParam = new WorkFlowHandleParameter();
		// A missing Gnid gives 0. A non-numeric value throws FormatException.
		handleParam.GNID = Convert.ToInt32(httprequest["Gnid"]);
		handleParam.PKInfo = httprequest["PK"];
		handleParam.UserID = httprequest["UesrID"];
		handleParam.PrincipalID = httprequest["PrincipalID"];

		var insertPos = httprequest["insertPos"];
		var nodeInfo = httprequest["nodeInfo"];
		bool isPre = false;
		string errmsg = string.Empty;

		// Only the exact, case-sensitive value "Pre" sets isPre. Any other value, or none, leaves
		// it false.
		if (insertPos == "Pre")
		{
			isPre = true;
		}
		else
		{
			isPre = false;
		}
		string nodeInfoXmlStr = GetXmlStrIndeInfo(nodeInfo);
		wfclient.InsertNode(handleParam, nodeInfoXmlStr, isPre, out errmsg);
		if (!string.IsNullOrEmpty(errmsg))
		{
			httpresponse.Write(errmsg);
		}
	}
}
