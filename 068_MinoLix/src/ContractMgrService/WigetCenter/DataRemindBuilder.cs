/*
 * Builds the HTML table for a reminder widget from rows loaded with the widget's stored
 * search-condition XML and row count. Each data row becomes one left-aligned cell holding an
 * anchor with an image and a text label. The click target depends on the row's function id, the
 * hover tooltip lists the columns from index 3 onward, and the label comes either from the
 * info-sequence builder or from columns 1 and 2. A right-aligned "more" row follows the data rows,
 * and an empty result gives a single placeholder cell instead. Widget must be assigned before
 * CreateContent is called, since every step reads it.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ContractMgrService.ROService.DataRevelationServer;
using MinoLix.Util;
using MinoLix.Web.BLL;
using MinoLix.Web.BLL.EMDataCommon;
using MinoLix.EMData;
using MinoLix.Common.Builder;
using MinoLix.Util.Xml;
using MinoLix.Util.DS;

namespace ContractMgrService.WigetCenter
{
    public class DataRemindBuilder : IContentBuilder
    {
        /// <summary>
        /// Static, so it is created once when the type is first used and shared by every builder
        /// instance; the grid service on the next line is obtained from it at that same moment.
        /// </summary>
        private static AccessROServer AccessSer = new AccessROServer();
        private static IGridAndRelationDataService IDataSer = AccessSer.GetIGridAndRelationDataService();
        private EMLayOutWidget _widget;
        public EMLayOutWidget Widget
        {
            get { return _widget; }
            set { _widget = value; }
        }

        /// <summary>
        ///创建内容
        /// </summary>
        public HtmlControl CreateContent()
        {
            HtmlTable htmlTable = new HtmlTable();
            string CondXMLGrp = Widget.XmlSearchGroup;
            WebDALCommonService CommonSer = new WebDALCommonService();
            // The widget's condition XML and Datarowcount are passed straight to the common
            // service, and every later step reads only the first table of the returned set.
            DataSet LoadDataSet = CommonSer.GetGridData(Widget.XmlSearchGroup, Widget.Datarowcount);
            // Only a set that has rows reaches the link-building branch; otherwise the no-content
            // placeholder row is emitted.
            if (!DataSetUtil.IsEmptyRows(LoadDataSet))
            {
                // Checked once before the loop, because every row shares the same column set.
                bool hasRemindCatColumn = false;
                if (LoadDataSet.Tables[0].Columns.Contains("提醒类别"))
                {
                    hasRemindCatColumn = true;
                }
                int ColCount = LoadDataSet.Tables[0].Columns.Count;
                // Constructed even when EMInfoSequenceBuilderID is empty, but it is only used for
                // labels when that ID is non-empty.
                InfoSequenceBuilder _infoSeqBuilder = new InfoSequenceBuilder(Widget.EMInfoSequenceBuilderID);
                foreach (DataRow row in LoadDataSet.Tables[0].Rows)
                {
                    HtmlTableRow contenTableRow = new HtmlTableRow();
                    HtmlTableCell tableCell = new HtmlTableCell();
                    StringBuilder Sbhref = new StringBuilder();
                    string tgnid = "";
                    // The function id comes from the row's own "功能编号" column when that column
                    // exists, and otherwise from the widget's GNID, so mixed-module result sets
                    // can route each row separately.
                    if (LoadDataSet.Tables[0].Columns.Contains("功能编号"))
                    {
                        tgnid = row["功能编号"].ToString();
                    }
                    else
                    {
                        tgnid = Widget.GNID.ToString();
                    }

                    string Remindtype = "";
                    if (hasRemindCatColumn)
                    {
                        Remindtype = row["提醒类别"].ToString();
                    }
                    else
                    {
                        // Without a category column, only widgets with GNID 522 or 535 get a fixed
                        // category; every other widget leaves Remindtype empty.
                        if (Widget.GNID.ToString() == "522" || Widget.GNID.ToString() == "535")
                        {
                            Remindtype = "业务审核提醒";
                        }
                    }
                    // Rows with function id "124" call OpenPage with the widget's builder id,
                    // title and GNID, and the title is first JavaScript-string-encoded and then
                    // attribute-encoded because it sits inside a JS literal inside an HTML
                    // attribute. All other rows carry data attributes, with sourceID taken from
                    // column 0, that OpenWinModle reads from the clicked element.
                    if (tgnid == "124")
                    {
                        Sbhref.Append("<a href=\"javascript:void(0);\" class=\"remindLink\" onclick=\"OpenPage('" + Widget.EMInfoSequenceBuilderID + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Widget.Titletext)) + "','" + Widget.GNID + "','','','','')\" ");
                    }
                    else
                    {
                        //传模块、来源编号GUID ，数据库跟处理

                        Sbhref.Append("<a href=\"javascript:void(0);\" class=\"remindLink\" remindtype=\"" + HttpUtility.HtmlAttributeEncode(Remindtype) + "\" funName=\"" + HttpUtility.HtmlAttributeEncode(Widget.Titletext) + "\" gnid=\"" + HttpUtility.HtmlAttributeEncode(tgnid) + "\" sourceID=\"" + HttpUtility.HtmlAttributeEncode(row[0].ToString()) + "\" onclick='OpenWinModle(this)' ");
                    }
                    // The title attribute uses header=[...] body=[...] cssbody=[...] syntax, so
                    // the tooltip body assembled below must not contain a raw "]".
                    Sbhref.Append("title=\"header=[<span style='align:left;'>详细信息</span>] body=[");
                    // Columns 0 to 2 are left out of the tooltip because column 0 supplies
                    // sourceID and columns 1 and 2 supply the label; a table with three or fewer
                    // columns gives an empty tooltip body.
                    for (int j = 3; j < ColCount; j++)
                    {
                        // The " 0:00:00" suffix is stripped so that a date with a midnight time
                        // shows only its date part. The text is HTML-encoded and then
                        // attribute-encoded so the tooltip script renders it as literal text,
                        // while the unencoded "<br>" still acts as a line break.
                        Sbhref.Append(HttpUtility.HtmlAttributeEncode(HttpUtility.HtmlEncode(LoadDataSet.Tables[0].Columns[j].ColumnName + ":" + row[j].ToString().Replace(" 0:00:00", ""))) + "<br>");
                    }
                    Sbhref.Append("] cssbody=[tipcontent]\">");
                    Sbhref.Append("<img style='border:none;' src='../Images/P_leftbtn.gif' /> ");
                    if (!string.IsNullOrEmpty(Widget.EMInfoSequenceBuilderID))
                    {
                        Sbhref.Append(HttpUtility.HtmlEncode(_infoSeqBuilder.BuildStringInfoDataRow(row)));
                    }
                    else
                    {
                        // The fallback label is column 1, then "—" and the source number when a
                        // "来源编号" column exists, then "—" and the module text from column 2.
                        Sbhref.Append(HttpUtility.HtmlEncode(row[1].ToString()));
                        if (LoadDataSet.Tables[0].Columns.Contains("来源编号"))
                        {
                            Sbhref.Append("—");
                            Sbhref.Append(HttpUtility.HtmlEncode(row["来源编号"].ToString()));
                        }
                        Sbhref.Append("—");
                        string moudleFuncName = row[2].ToString();
                        // When column 2 holds function numbers, its value is parsed with
                        // int.Parse, which throws on non-numeric text, and looked up in the cached
                        // module list; an id with no match gives an empty name.
                        if (LoadDataSet.Tables[0].Columns[2].ColumnName == "功能编号")//是功能编号时转换为功能名称
                        {
                            EMDataCache.EMClientDataCache cache = new EMDataCache.EMClientDataCache();
                            // The cache is backed by HttpContext.Current.Application, so this path
                            // needs a live HTTP request.
                            cache.DataCacheContainer = HttpContext.Current.Application;
                            SysModuleList model = cache.SysModuleList.FindFirst("FunctionID", int.Parse(moudleFuncName));
                            moudleFuncName = model == null ? "" : model.FunctionName;
                        }
                        Sbhref.Append(HttpUtility.HtmlEncode(moudleFuncName));
                    }
                    Sbhref.Append("</a>");
                    tableCell.InnerHtml = Sbhref.ToString();
                    tableCell.Align = "left";

                    contenTableRow.Controls.Add(tableCell);
                    htmlTable.Controls.Add(contenTableRow);
                }

                //增加一个更多的操作
                HtmlTableRow htr = new HtmlTableRow();
                {
                    HtmlTableCell htd = new HtmlTableCell();
                    // The "more" link is added only when there is data, and it passes the encoded
                    // title, the GNID and the widget id to MoreClick.
                    htd.InnerHtml = "<a class=\"widget-more\" href=\"javascript:void(0);\" onclick=\"MoreClick('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Widget.Titletext)) + "','" + Widget.GNID + "','" + Widget.Widgetid + "')\"><span>更多...</span></a>";
                    htd.Align = "right";
                    htr.Controls.Add(htd);
                    htmlTable.Controls.Add(htr);
                }
            }
            else
            {
                //没有数据给一个提示
                HtmlTableRow contenTableRow = new HtmlTableRow();
                HtmlTableCell tableCell = new HtmlTableCell();
                tableCell.InnerHtml = "<img src=\"../Images/nodata.gif\" /><div class=\"nocontent\">没有可以显示的内容</div>";
                contenTableRow.Controls.Add(tableCell);
                htmlTable.Controls.Add(contenTableRow);
            }
            // Applied after both branches, so the placeholder table and the data table both span
            // the full container width.
            htmlTable.Style.Add("width", "100%");
            return htmlTable;
        }

    }
}
