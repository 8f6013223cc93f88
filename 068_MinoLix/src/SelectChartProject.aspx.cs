/*
 * Lists the chart schemes bound to a business function as a clickable radio list. Page_Load takes
 * the function ID and window height from the query string and hands the ID to
 * LoadChartProjectList. That method fetches the schemes through FlashChartBLL and writes one row
 * per scheme. The first scheme's ProjectId and SchemeName are kept in hidden fields as the default
 * selection.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

public partial class WebPage_DataStatisticor_SelectChartProject : EMSessionPage
{
    public int ipageH;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        txtGUID.Value = this.GUID;

        // funId and winH must both parse as integers; nothing catches a failure here.
        int functionid = int.Parse(Request.QueryString["funId"]);
        ipageH = int.Parse(Request.QueryString["winH"]);
        this.tab_content.Style.Add("height", ipageH + "px");
        this.LoadChartProjectList(functionid);
    }

    /// <summary>
    /// 加载(与业务功能绑定的)图表列表
    /// </summary>
    /// <param name="funId">业务功能ID</param>
    private void LoadChartProjectList(int funId)
    {
        FlashChartBLL flashChartBLL = new FlashChartBLL();

        DataSet ds = flashChartBLL.FlashChartProjectData(funId);

        // An empty result hides the list and the content table and writes only a plain-text
        // message.
        if (DataSetUtil.IsEmptyRows(ds))
        {
            this.td_ProjectList.Visible = false;
            this.tab_content.Visible = false;
            Response.Write("没有配置！");
            return;
        }

        StringBuilder sb = new StringBuilder();

        sb.Append("<table style=\"width:170px;\"  border=\"0\" cellpadding=\"0\" cellspacing=\"0\">");
        sb.Append("    <tr >");

        sb.Append("        <td class=\"navTitle\">统计报表列表</td>");
        sb.Append("        <td align=\"right\"></td>");

        sb.Append("    </tr>");

        int i = 0;
        foreach (DataRow dr in ds.Tables[0].Rows)
        {
            // Only the first row fills the hidden ProjectId and SchemeName fields.
            if (i == 0)
            {
                this.txtProjectId.Value = dr["ProjectId"].ToString();
                this.txtprojectName.Value = dr["SchemeName"].ToString();
            }

            sb.Append("    <tr>");

            // Clicking a row passes its ProjectId and SchemeName to cmd_OpenFlashChart. The name
            // is escaped for the JS string, then for the HTML attribute, and HTML-encoded for
            // display.
            sb.Append("        <td class=\"navContent\" onclick=\"cmd_OpenFlashChart('" + dr["ProjectId"].ToString() + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(dr["SchemeName"].ToString())) + "')\" colspan=\"2\"><a href='#'><input type='radio' name='rdo_Scheme' id=\"rdo_" + dr["ProjectId"].ToString() + "\">" + HttpUtility.HtmlEncode(dr["SchemeName"].ToString()) + "</a></td>");

            sb.Append("    </tr>");

            i++;
        }

        sb.Append("</table>");

        //汇总分类列表
        this.div_ProjectList.InnerHtml = sb.ToString();

    }
}
