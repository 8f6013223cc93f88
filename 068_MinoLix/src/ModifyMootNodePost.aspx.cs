/*
 * Builds the HTML rows of a post-selection table for one countersign step. Each post in the
 * workflow's post list becomes a row with a checkbox, checked in advance when its ID is among the
 * step's approval post IDs. The request identifiers are kept in hidden fields, and the markup is
 * exposed through FuncationPostDataToHtmlTable for the page to render.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization.Json;

using System.Text;
using System.Linq;
using System.Web;

public partial class WorkFlow_WorkFlow_ModifyMootNodePost : EMSOABasePage
{    
    public string Choose = "选择";
    public string PostID = "岗位编号";
    public string PostName = "岗位名称";
    public string OK = "确定";
    public string Close = "关闭";
    public string FuncationPostDataToHtmlTable = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string wfid = XmlParam.GetParamValue("wfid");
        // Convert.ToInt32 turns a null parameter into 0 and throws FormatException on non-numeric
        // text.
        int flowStepID = Convert.ToInt32(XmlParam.GetParamValue("flowStepID"));
        HidGnid.Value = XmlParam.GetParamValue("gnid");
        HidSourceid.Value = XmlParam.GetParamValue("sourceid");
        HidFsid.Value = flowStepID.ToString();
        HidWfid.Value = wfid;

        string allPostXml = "", xmlWFAppPostIDS = "", smootnodepostids = "";
        WorkFlowClientAdapter wfa = new WorkFlowClientAdapter();
        wfa.GetWFMootNodePosts(wfid, flowStepID, out allPostXml, out xmlWFAppPostIDS, out smootnodepostids);
        DataSet dsAllpost = new DataSet();
        dsAllpost =MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(allPostXml);
        DataSet dsWFAppPostIDs = new DataSet();
        dsWFAppPostIDs = MinoLix.Util.Xml.DSXmlConvertor.GetDSFromXml(xmlWFAppPostIDS);

        // Only the first row is read; for example "P1,P2" splits into "P1" and "P2", and a post is
        // checked only when its ID equals one of them exactly, case included.
        string[] appPostIds = dsWFAppPostIDs.Tables[0].Rows[0]["审批岗位编号"].ToString().Split(',');
        StringBuilder sb = new StringBuilder();
        foreach (DataRow dr in dsAllpost.Tables[0].Rows)
        {
            if (appPostIds.Contains(dr["岗位编号"].ToString()))
            {
                sb.Append("<tr onclick=\"showChkBoxSelRow(this)\"> <td style=\"border-color:Gray\"><input name=\"CRName\" type=\"checkbox\" checked=\"checked\"/></td>");
            }
            else
            {
                sb.Append("<tr onclick=\"showChkBoxSelRow(this)\"> <td style=\"border-color:Gray\"><input name=\"CRName\" type=\"checkbox\" /></td>");
            }
            // Names and IDs are HTML-encoded because they are written straight into the markup.
            sb.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["岗位名称"].ToString()) + "</td>");
            sb.Append("<td style=\"border-color:Gray\">" + HttpUtility.HtmlEncode(dr["岗位编号"].ToString()) + "</td></tr>\n");
            
        }

        FuncationPostDataToHtmlTable = sb.ToString();

    }
}
