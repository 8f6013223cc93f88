/*
 * Renders the quick statistics page. Page_Load shows or hides chart and panel cells according to
 * the module's function code. It then computes frame sizes from XML parameters and localizes two
 * captions. It loads grouping schemes (by user and view) and cross schemes (by function code and
 * user), and turns each into table-row HTML through CreatFieldSetString. Any error while loading
 * schemes is written into the response text instead of propagating.
 */
namespace ContractSoftWare.ShortcutStat
{
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI.HtmlControls;

    public partial class WebPage_ShortcutStat_ShortcutStat : EMSessionPage
    {
        protected HtmlHead Head1;
        protected HtmlInputHidden txtGUID;
        protected HtmlTableCell tdJSAP;
        protected HtmlTableRow trJSAP;
        protected HtmlTableCell tdYJJZ;
        protected HtmlTableRow trYJJZ;
        protected HtmlTableCell tdCompareChart;
        protected HtmlForm form1;
        public string strGroupingScheme;
        public string strAcrossScheme;
        public int WebWidth;
        public int WebHeight;
        public int StatWebWidth;
        public int StatWebHeight;
        public string GroupStat;
        public string GroupingScheme;
        public string AcrossScheme;

        public WebPage_ShortcutStat_ShortcutStat()
        {
            this.GroupStat = "";
            this.GroupingScheme = "分组汇总";
            this.AcrossScheme = "交叉汇总";
        }

        /// <summary>
        /// Turns the scheme rows flagged as common into table rows, each holding a link that calls
        /// SearchScheme with the operation, the scheme number and a parameter string. Each row is
        /// prefixed with "&lt;/tr&gt;". After the final "&lt;/tr&gt;", the leading five characters
        /// are removed. For one scheme, "&lt;/tr&gt;&lt;tr …&gt;&lt;td&gt;…&lt;/td&gt;&lt;/tr&gt;"
        /// becomes "&lt;tr …&gt;&lt;td&gt;…&lt;/td&gt;&lt;/tr&gt;".
        /// </summary>
        private string CreatFieldSetString(DataSet ds, string operateWay)
        {
            StringBuilder builder = new StringBuilder();
            string schemeParam = "";
            int num = 0;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                string str2 = "";
                // A DBNull flag skips the row; other values go through bool.Parse and throw if
                // they are not "True"/"False".
                if ((ds.Tables[0].Rows[i]["常用标志"] != DBNull.Value) && bool.Parse(ds.Tables[0].Rows[i]["常用标志"].ToString()))
                {
                    num++;
                    builder.Append("</tr><tr height=\"20px\" class=\"" + str2 + "\">");
                    // Grouping schemes pass schemeParam, which stays empty, as the third
                    // SearchScheme argument.
                    if (operateWay == "GroupingScheme")
                    {
                        builder.Append("<td width=\"100%\"  align=\"left\" title=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["说明"].ToString()) + "\"><img src='../images/P_leftbtn.gif'><a href=\"javascript:SearchScheme('" + operateWay + "','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["编号"].ToString()) + "','" + HttpUtility.JavaScriptStringEncode(schemeParam) + "');\" >" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["方案名称"].ToString()) + "</a></td>");
                    }
                    else
                    {
                        StringBuilder builder2 = new StringBuilder();
                        // Cross schemes pack their X-axis, Y-axis and calculated fields into a
                        // small tag string passed as the third SearchScheme argument.
                        builder2.Append("<table><X轴数据字段>");
                        builder2.Append(ds.Tables[0].Rows[i]["X轴数据字段"].ToString());
                        builder2.Append("</X轴数据字段>");
                        builder2.Append("<Y轴数据字段>");
                        builder2.Append(ds.Tables[0].Rows[i]["Y轴数据字段"].ToString());
                        builder2.Append("</Y轴数据字段>");
                        builder2.Append("<计算字段>");
                        builder2.Append(ds.Tables[0].Rows[i]["计算字段"].ToString());
                        builder2.Append("</计算字段>");
                        builder2.Append("</table>");
                        string fieldXml = builder2.ToString();
                        // The packed string is JavaScript-encoded for the quoted literal, then
                        // attribute-encoded because the whole call sits inside an href attribute.
                        builder.Append("<td width=\"100%\"  align=\"left\" title=\"" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["说明"].ToString()) + "\"><img src='../images/P_leftbtn.gif'><a href=\"javascript:SearchScheme('" + operateWay + "','" + HttpUtility.JavaScriptStringEncode(ds.Tables[0].Rows[i]["编号"].ToString()) + "','" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(fieldXml)) + "');\" >" + HttpUtility.HtmlEncode(ds.Tables[0].Rows[i]["方案名称"].ToString()) + "</a></td>");
                    }
                }
            }
            // With no common schemes, a single 30px blank row is emitted, so the caller still
            // receives one well-formed row.
            if (num == 0)
            {
                builder.Append("</tr><tr height=\"30px\">");
                builder.Append("<td width=\"100%\"  align=\"left\">&nbsp;</td>");
            }
            builder.Append("</tr>");
            builder.Remove(0, 5);
            return builder.ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            this.txtGUID.Value = base.GUID;
            // The cases pair up function codes with the same layout; unlisted codes hide only the
            // compare chart and leave the other rows as the markup sets them.
            switch (base.EMModuleInfo.FunCode)
            {
                case 0x12d:
                case 0x12e:
                    this.tdCompareChart.Visible = true;
                    break;

                case 0x134:
                case 310:
                    this.tdCompareChart.Visible = true;
                    this.tdJSAP.Visible = false;
                    this.trJSAP.Visible = false;
                    this.tdYJJZ.Visible = true;
                    this.trYJJZ.Visible = true;
                    break;

                case 0x135:
                case 0x137:
                    this.tdCompareChart.Visible = true;
                    this.tdJSAP.Visible = true;
                    this.trJSAP.Visible = true;
                    this.tdYJJZ.Visible = false;
                    this.trYJJZ.Visible = false;
                    break;

                default:
                    this.tdCompareChart.Visible = false;
                    break;
            }
            // The frame is made 40 pixels narrower and 30 shorter than the passed size, e.g.
            // IWidth "1000" gives 960. A missing value converts to 0 and gives -40, while
            // non-numeric text throws.
            this.WebWidth = Convert.ToInt32(base.XmlParam.GetParamValue("IWidth")) - 40;
            this.WebHeight = Convert.ToInt32(base.XmlParam.GetParamValue("IHeight")) - 30;
            // The constructor's Chinese captions act as defaults that the language lookup may
            // replace.
            this.GetEMLanguageRef(0x5dc, ref this.GroupingScheme, ref this.GroupingScheme);
            this.GetEMLanguageRef(0x5dd, ref this.AcrossScheme, ref this.AcrossScheme);
            this.StatWebWidth = Convert.ToInt32(base.XmlParam.GetParamValue("StatWebWidth"));
            this.StatWebHeight = Convert.ToInt32(base.XmlParam.GetParamValue("StatWebHeight"));
            string userID = base.UserID;
            string viewName = base.EMModuleInfo.ViewName;
            int funCode = base.EMModuleInfo.FunCode;
            // Visibility and sizes are already set, so a failed scheme load leaves the page
            // rendering with the exception text written into the response.
            try
            {
                DataSet groupingSchemeDS = new global::ShortcutStat().getGroupingSchemeDS(userID, viewName);
                this.strGroupingScheme = this.CreatFieldSetString(groupingSchemeDS, "GroupingScheme");
                DataSet acrossSchemeDS = new global::ShortcutStat().getAcrossSchemeDS(funCode.ToString(), userID);
                this.strAcrossScheme = this.CreatFieldSetString(acrossSchemeDS, "AcrossScheme");
            }
            catch (Exception exception)
            {
                base.Response.Write(exception.ToString());
            }
        }
    }
}
