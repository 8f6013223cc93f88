/*
 * Builds the HTML for a reminder widget and returns it inside a generic HTML control. BuildHtml
 * writes a search condition that filters on the current user from Widget.SessionXml, then adds any
 * SearchXml conditions from the widget's search group. It chooses a data view from the widget's
 * function number and registers the search through EMSessionNotFunId to get a GUID. It then loads
 * the grid data with that GUID. Each row shown becomes a clickable table cell with encoded
 * attributes, and a footer row adds refresh and "更多..." links. Widget must be assigned before
 * CreateContent is called.
 */
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

/// <summary>
/// 协同提醒
/// </summary>
public class CoRemindBuilder : IContentBuilder
{
    private EMLayOutWidget widget;

    public CoRemindBuilder()
    { }

    public EMLayOutWidget Widget
    {
        get { return widget; }
        set { widget = value; }
    }

    /// <summary>
    /// The parameterless HtmlGenericControl renders as a span, so the whole reminder table sits
    /// inside one span element.
    /// </summary>
    public HtmlControl CreateContent()
    {
        return new HtmlGenericControl
        {
            InnerHtml = BuildHtml()
        };
    }

    private string BuildHtml()
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        DataSet result = new DataSet();
        // The base condition matches 被提醒人编号 against the CurrentUser text from the session XML.
        // That text is inserted into the XML as it is.
        string xmlFindCondition = "<SearchXml><XFieldName>被提醒人编号</XFieldName><XOperator>Equal</XOperator>"
            + "<XDataType>string</XDataType><XConditionValue>"
            + MinoLix.Util.Xml.XmlOperator.GetInnerText(Widget.SessionXml, "CurrentUser")
            + "</XConditionValue><XLinkLogic>and</XLinkLogic><XLeftParenthesis>(</XLeftParenthesis>"
            + "<XConditionType>isvalue</XConditionType><XRightParenthesis>)</XRightParenthesis></SearchXml>";

        // Each //SearchXml node found in the search group is appended by its OuterXml. The result
        // is a run of sibling SearchXml elements with the user filter first and no common root.
        if (!string.IsNullOrEmpty(widget.XmlSearchGroup))
        {
            System.Xml.XmlDocument xmlDoc = MinoLix.Util.Xml.XmlOperator.Load(widget.XmlSearchGroup);

            System.Xml.XmlNodeList searchXmlNodeList = xmlDoc.SelectNodes("//SearchXml");

            foreach (System.Xml.XmlNode node in searchXmlNodeList)
            {
                xmlFindCondition += node.OuterXml;
            }
        }

        EMSessionNotFunId sess = new EMSessionNotFunId();
        sess.FindCondition = xmlFindCondition;
        // Function numbers 0, 502 and 522 use the fixed view "提醒信息视图". Any other number gets its
        // view name from GetViewName.
        string viewName = "";
        //开发后台 协通功能
        if (Widget.GNID == 0 || Widget.GNID == 502 || Widget.GNID == 522) viewName = "提醒信息视图";//为0代表是协同提醒
        else
            viewName = new MinoLix.Web.BLL.EMDataCommon.WebDALCommonService().GetViewName(Widget.GNID);//根据功能编号找

        sess.DataViewName = viewName;//提醒视图
        // The search asks for 30 records, ordered by 登记日期 descending, so the newest reminders come
        // first. The GUID returned by GetSearchGUID is the only value handed to GetGridData, so
        // these settings reach the data call through it.
        sess.LoadRecordNumber = 30;
        sess.OldGUID = Widget.GUID;
        sess.KeyFieldName = "编号";
        sess.OrderByFieldList = "<root><XFieldName>登记日期</XFieldName><XOrder>desc</XOrder></root>";
        sess.OutSearchFieldList = "*";

        string searchGUID = sess.GetSearchGUID();
        MinoLix.Web.BLL.EMDataCommon.WebDALCommonService dataCommonEngine = new MinoLix.Web.BLL.EMDataCommon.WebDALCommonService();
        result = dataCommonEngine.GetGridData(searchGUID);


        // When no rows come back, only the "no data" image and message are returned, with no table
        // and no footer links.
        if (MinoLix.Util.DS.DataSetUtil.IsEmptyRows(result))
        {
            sb.Append("<img src=\"../Images/nodata.gif\" /><div class=\"nocontent\">没有可以显示的内容</div>");
            return sb.ToString();
        }

        DataTable dt = result.Tables[0];

        #region 基本信息

        sb.Append("<div id=\"coRemindDiv\" class=\"coRemind\">");
        sb.Append("<table cellpadding=\"1\" cellspacing=\"1\" border=\"0\" width=\"99%\">");

        // count is the smaller of Widget.Datarowcount and the rows returned. Datarowcount 10 with
        // 30 rows shows 10; Datarowcount 50 with 30 rows shows 30. With cel = 1, i % 1 is always
        // 0, so every reminder opens and closes its own table row.
        int count = 0, cel = 1;

        if (Widget.Datarowcount <= dt.Rows.Count)
            count = Widget.Datarowcount;
        else
            count = dt.Rows.Count;

        for (int i = 0; i < count; i++)
        {
            DataRow dr = dt.Rows[i];

            if (i % cel == 0)
            {
                sb.Append("<tr align=\"left\">");
            }

            sb.Append("<td colspan=2 style=\"\"><a href=\"javascript:void(0);\" ");
            // Each data value is attribute-encoded so quotes in the data cannot end the attribute
            // early. OpenWinModle receives the anchor itself and reads these attributes from it.
            sb.Append("remindtype=\"" + HttpUtility.HtmlAttributeEncode(dr["提醒类别"].ToString()) + "\" ");
            sb.Append("gnid=\"" + HttpUtility.HtmlAttributeEncode(dr["功能编号"].ToString()) + "\" ");
            sb.Append("sourceID=\"" + HttpUtility.HtmlAttributeEncode(dr["来源编号"].ToString()) + "\" ");
            sb.Append("remindcontent=\"" + HttpUtility.HtmlAttributeEncode(dr["提醒内容"].ToString()) + "\" ");
            sb.Append("funName=\"" + HttpUtility.HtmlAttributeEncode(dr["功能名称"].ToString() + "-" + dr["提醒类别"].ToString()) + "\" ");
            sb.Append("title=\"" + HttpUtility.HtmlAttributeEncode("内容：" + dr["提醒内容"].ToString() + " 提交于：" + dr["登记日期"].ToString()) + "\" ");
            sb.Append("onclick=\"OpenWinModle(this)\">");
            sb.Append("<img style='border:none;' src='../Images/P_leftbtn.gif' />");


            // When EMInfoSequenceBuilderID is non-empty, the link text comes from
            // InfoSequenceBuilder for the row. Otherwise the default text "来自 name subject
            // (function)" is used, with all spaces removed from the name and each part
            // HTML-encoded.
            if (!string.IsNullOrEmpty(Widget.EMInfoSequenceBuilderID))
            {
                sb.Append(new MinoLix.Common.Builder.InfoSequenceBuilder(Widget.EMInfoSequenceBuilderID).BuildStringInfoDataRow(dr));
            }
            else
                sb.Append("来自 <b>" + HttpUtility.HtmlEncode(dr["提供人姓名"].ToString().Replace(" ", "")) + " </b>" + HttpUtility.HtmlEncode(dr["提醒主题"].ToString()) + " (" + HttpUtility.HtmlEncode(dr["功能名称"].ToString()) + ")");

            sb.Append("</a></td>");

            if (((i + 1) % cel == 0) || (i == count - 1))
            {
                sb.Append("</tr>");
            }
        }

        // Only null is replaced by "-1"; an empty builder ID stays empty. In the footer, GNID 0 or
        // Widgetclass "XieTong" opens OpenCoRemindPage, and any other widget opens OpenPage with
        // the GUID. The title is first escaped as a JavaScript string literal and then
        // attribute-encoded, because it sits inside a quoted JS argument that is itself inside an
        // HTML attribute.
        string _EMInfoSequenceBuilderID = "-1";
        if (Widget.EMInfoSequenceBuilderID != null)
            _EMInfoSequenceBuilderID = Widget.EMInfoSequenceBuilderID;

        //如果是协同提醒，点击跳到协同的提醒列表去
        if (Widget.GNID == 0 || Widget.Widgetclass == "XieTong")
            sb.Append("<tr><td align='center'><a href=\"javascript:void(0);\" onclick=\"RefreshWidget(this,null,'true')\"><span>︾</span></a></td><td width='80' align='right'><a href=\"javascript:void(0);\" onclick=\"OpenCoRemindPage('" + Widget.GNID + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Widget.Titletext)) + "','" + _EMInfoSequenceBuilderID + "')\"><span>更多...</span></a></td></tr>");
        else
            sb.Append("<tr><td align='center' width='200'><a href=\"javascript:void(0);\" onclick=\"RefreshWidget(this,null,'true')\"><span>︾</span></a></td><td width='80' align='right'><a href=\"javascript:void(0);\" onclick=\"OpenPage('" + _EMInfoSequenceBuilderID + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Widget.Titletext)) + "','" + Widget.GNID + "','" + Widget.GUID + "','','')\"><span>更多...</span></a></td></tr>");


        sb.Append("</table></div>");

        #endregion

        return sb.ToString();
    }
}
