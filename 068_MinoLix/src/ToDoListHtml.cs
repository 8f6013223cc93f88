using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;
using PririRo.EM.SOA;

/*
 * 功能：获得生成待办提醒是的Html
 */


public class ToDoListHtml
{
    public ToDoListHtml()
    {
    }

    /// <summary>
    /// 功能: 生成待办事项的提醒的html并返回
    /// </summary>
    /// <param name="userID"></param>
    /// <param name="sourceDS"></param>
    /// <param name="ToDoListCount"></param>
    /// <returns></returns>
    public string GetToDoListHtml(string userID, DataSet sourceDS,int ToDoListCount)
    {
        StringBuilder sbRetHtml = new StringBuilder();
        string link = EMWebCommonTool.GetWebconfigKeyObj("ToDoListLinkUrl") == null ? "" : EMWebCommonTool.GetWebconfigKeyObj("ToDoListLinkUrl").ToString();
        // The count shown comes from the caller, not from the rows below, so the two can differ.
        sbRetHtml.Append("<div class=\"nocontent\">您有(<span id=\"toDoListCount\">" + ToDoListCount + "</span>)条待办事项等待您处理</div>");
        // With no rows, only the heading is returned.
        if (!MinoLix.Util.DS.DataSetUtil.IsEmptyRows(sourceDS))
        {
            DataTable dtDataTable = sourceDS.Tables[0];
                sbRetHtml.Append("<div id=\"coRemindDiv\" class=\"coRemind\">");
                sbRetHtml.Append("<table cellpadding=\"1\" cellspacing=\"1\" border=\"0\" width=\"99%\">");
                int rowsCount = dtDataTable.Rows.Count;
                // With 1, every reminder gets its own table row; with 2, a row opens at i=0 and 2
                // and closes at i=1, 3 or the last item.
                int cellRowCount = 1;
                for (int i = 0; i < rowsCount; i++)
                {
                    DataRow dr = dtDataTable.Rows[i];
                    EMSOABLL soaBll = new EMSOABLL();
                    DataSet soaTempDs = new DataSet();
                    // One query per reminder; the first row's GUID of the result goes into the
                    // link, or an empty GUID when the result has no rows.
                    soaTempDs = soaBll.GetSOADataByFK(dr["编号"].ToString());
                    if (i % cellRowCount == 0)
                    {
                        sbRetHtml.Append("<tr align=\"left\">");
                    }
                    string soaGuid = MinoLix.Util.DS.DataSetUtil.IsEmptyRows(soaTempDs) ? "" : Convert.ToString(soaTempDs.Tables[0].Rows[0]["GUID"]);
                    // The values are URL-encoded into the query, and the whole href is then
                    // attribute-encoded at the next step.
                    string href = link + "?UserID=" + HttpUtility.UrlEncode(userID) + "&GUID=" + HttpUtility.UrlEncode(soaGuid);
                    sbRetHtml.Append("<td style=\"\"><a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\" ");
                    sbRetHtml.Append("remindtype=\"" + HttpUtility.HtmlAttributeEncode(dr["提醒类别"].ToString()) + "\" ");//提醒类别
                    sbRetHtml.Append("gnid=\"" + HttpUtility.HtmlAttributeEncode(dr["功能编号"].ToString()) + "\" ");//功能编号
                    sbRetHtml.Append("sourceID=\"" + HttpUtility.HtmlAttributeEncode(dr["来源编号"].ToString()) + "\" ");//来源编号
                    sbRetHtml.Append("remindcontent=\"" + HttpUtility.HtmlAttributeEncode(dr["提醒内容"].ToString()) + "\" ");//提醒内容
                    sbRetHtml.Append("funName=\"" + HttpUtility.HtmlAttributeEncode(dr["功能名称"].ToString() + "-" + dr["提醒类别"].ToString()) + "\" ");//功能名称-提醒类别
                    sbRetHtml.Append("title=\"" + HttpUtility.HtmlAttributeEncode("内容：" + dr["提醒内容"].ToString() + " 提交于：" + dr["登记日期"].ToString()) + "\">");
                    sbRetHtml.Append("<img style='border:none;' src='WebPage/Images/P_leftbtn.gif' />");
                    // Spaces are removed from the provider name before it is HTML-encoded; the
                    // subject and function name are only encoded.
                    sbRetHtml.Append("来自 <b>" + HttpUtility.HtmlEncode(dr["提供人姓名"].ToString().Replace(" ", "")) + " </b>" + HttpUtility.HtmlEncode(dr["提醒主题"].ToString()) + " (" + HttpUtility.HtmlEncode(dr["功能名称"].ToString()) + ")");
                    sbRetHtml.Append("</a></td>");
                    if ((i + 1) % cellRowCount == 0 || i == rowsCount - 1)
                    {
                        sbRetHtml.Append("</tr>");
                    }
                }
                sbRetHtml.Append("</table></div>");
        }
        return sbRetHtml.ToString();
    }
}
