/*
 * Renders the edit history of a bookmark template as HTML when the page loads. Page_Load reads
 * TemplateId, FunId and SourceId from XmlParam, fetches the history rows through BMTemplateBLL,
 * and turns each row into a numbered, clickable title over a table of its bookmark values. The
 * built markup replaces the inner HTML of div_tab.
 */
using System;
using MinoLix.Biz.EMBookMarkTemplate;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MinoLix.Javascript;
 
using MinoLix.Util.DS;
using System.Xml;
using MinoLix.Util.Xml;
 

public partial class WebPage_FormatBookmark_HistroyFreeBook : EMSessionPage
{
    protected HtmlGenericControl div_tab;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);

        string templateId = XmlParam.GetParamValue("TemplateId");
        // int.Parse throws if FunId is missing or not numeric, so the page fails before any data
        // is fetched.
        int funID =int.Parse(XmlParam.GetParamValue("FunId"));
        string sourceId = XmlParam.GetParamValue("SourceId");

        BMTemplateBLL bll = new BMTemplateBLL();

        DataSet historyDS = bll.GetBMHistoryData(templateId, funID, sourceId);

        // With no history rows, div_tab keeps its existing markup.
        if (!DataSetUtil.IsEmptyRows(historyDS))
        {
            StringBuilder sb = new StringBuilder();
            int num = 1;
            foreach (DataRow dr in historyDS.Tables[0].Rows)
            {
                // Title and content div share num, so the title of block 3 toggles divcontent3.
                sb.Append("<div class='divTitlestyle' onclick=\"OperatorDivContent(this,'divcontent" + num + "')\" title='单击隐藏或显示内容'>");
                sb.Append("第 " + num + " 次修改：");
                sb.Append("</div >");
                sb.Append("<div id='divcontent" + num + "'>");
                sb.Append("<table  border=\"1\" cellpadding=\"0\" cellspacing=\"0\" style=\"border-collapse:collapse; width:570px;\">");

                // A row with null or empty FreeBookMarkXml still gets its title and an empty
                // table.
                if (dr["FreeBookMarkXml"] != DBNull.Value && !String.IsNullOrEmpty(dr["FreeBookMarkXml"].ToString()))
                {
                    XmlDocument httpXmlDoc = XmlOperator.Load(dr["FreeBookMarkXml"].ToString());
                    XmlNodeList httpNodeList = XmlOperator.GetNodeList(httpXmlDoc, "BookMark");

                    sb.Append("<tr >");
                    sb.Append("<td style='width:180px; '>");
                    sb.Append("修改日期：");
                    sb.Append("</td>");
                    sb.Append("<td>");
                    sb.Append(HttpUtility.HtmlEncode(dr["logDate"].ToString()));
                    sb.Append("</td>");
                    sb.Append("</tr>");



                    // Each BookMark node becomes one row: first child's text as label, second
                    // child's as value, both HTML-encoded.
                    foreach (XmlNode itemNode in httpNodeList)
                    {
                        sb.Append("<tr>");
                        sb.Append("<td>");
                        sb.Append(HttpUtility.HtmlEncode(itemNode.ChildNodes[0].InnerText));
                        sb.Append("</td>");

                        sb.Append("<td>");
                        sb.Append(HttpUtility.HtmlEncode(itemNode.ChildNodes[1].InnerText));
                        sb.Append("</td>");
                        sb.Append("</tr>");


                    }
                }
                // num rises for every row, even those without XML, so numbers and ids follow row
                // order.
                num++;
                sb.Append("</table>");
                sb.Append("</div >");
                sb.Append("<div style='height:10px;'>");
                sb.Append("</div >");


            }

            div_tab.InnerHtml = sb.ToString();
        }
    }
}
