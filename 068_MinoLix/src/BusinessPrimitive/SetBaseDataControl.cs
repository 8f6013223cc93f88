/*
 * Builds an HTML form table for one base-data record from two lookups: a control layout keyed by
 * table name, which lists each field's input type, label columns and field name, and the record's
 * current values keyed by table, key field and key value. CreateBaseDataTable reads its parameters
 * from an XML request and fetches both results through the AccessROServer member made in the
 * constructor. It leaves the markup in ResultHtml for the caller to read afterwards. In "add"
 * state inputs are rendered blank; in other states they are filled from the record's first row.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Xml;
using MinoLix.OperateDataSet;
using MinoLix.Util.Xml;

namespace BusinessPrimitive
{
    /// <summary>
    /// 设置自动改变基础资料数据控制器
    /// </summary>
    public class SetBaseDataControl
    {
        /// <summary>
        /// 原始数据集
        /// </summary>
        private DataSet sourceDS;

        /// <summary>
        /// 要写到前台页面上的Html串
        /// </summary>
        private string resultHtml;

        /// <summary>
        /// 数据库连接
        /// </summary>
        private AccessROServer serAcc;

        /// <summary>
        /// 改进后获取资料内容
        /// </summary>
        public DataSet SourceDS
        {
            get { return sourceDS; }
            set { sourceDS = value; }
        }

        /// <summary>
        /// 要写到前台页面上的Html串
        /// </summary>
        public string ResultHtml
        {
            get { return resultHtml; }
            set { resultHtml = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public SetBaseDataControl()
        {
            // Created once per instance and reused for both lookups in CreateBaseDataTable.
            serAcc = new AccessROServer();
        }

        /// <summary>
        /// 产生基础资料数据表
        /// </summary>
        /// <param name="Document">数据源</param>
        public void CreateBaseDataTable(XmlDocument Document)
        {
            // Each parameter is the text of the named element in the request. state selects blank
            // versus filled rendering, and language names the layout column that holds the label
            // text for each field.
            string tableName = XmlOperator.GetInnerText(Document, "tableName");
            string keyField = XmlOperator.GetInnerText(Document, "keyField");
            string keyValue = XmlOperator.GetInnerText(Document, "keyValue");
            string state = XmlOperator.GetInnerText(Document, "state");
            string language = XmlOperator.GetInnerText(Document, "language");
            string emState = "";
            string errInfo = "";

            // Both sets start empty, so a failed content lookup leaves dsContent with no tables
            // rather than null.
            DataSet outDS = new DataSet();
            DataSet dsContent = new DataSet();
            // The layout lookup is mandatory: on failure the method throws before any HTML is
            // built. On success the string returned in emState is converted to a DataSet whose
            // first table drives the loop below.
            if (this.serAcc.GetBaseData().GetBaseControlDataXml(tableName, out  emState, out errInfo))
            {
                outDS = OperateDataSet.ToDataSet(emState);
            }
            else
            {
                throw new Exception("系统出错");
            }
            // The out variables are cleared and reused for the second call.
            emState = "";
            errInfo = "";
            // A failed content lookup is not treated as an error here. The filled branches below
            // read dsContent.Tables[0].Rows[0], so they depend on this call succeeding with at
            // least one row.
            if (this.serAcc.GetBaseData().GetBaseDataContent(tableName, keyField, keyValue, out  emState, out errInfo))
            {
                dsContent = OperateDataSet.ToDataSet(emState);
            }

            StringBuilder realDataTable = new StringBuilder("<table id='opeartorContent' style='width:390px ; margin-top:15px;'><tr><td style='height:5px;' colspan='2'></td></tr>");
            // One output row per layout row. Each input carries its column name from EMFieldName
            // in a fieldName attribute, and labels and stored values are HTML-encoded before being
            // inserted.
            foreach (DataRow dr in outDS.Tables[0].Rows)
            {
                switch (dr["EMImputType"].ToString())
                {
                    case "1"://文本类型
                        realDataTable.Append("<tr style='height:25px'><td style='width:100px' align='center'>" + HttpUtility.HtmlEncode(dr[language].ToString()) + "</td><td>");
                        if (state.Equals("add"))
                        {
                            realDataTable.Append("<input fieldName='" + HttpUtility.HtmlEncode(dr["EMFieldName"].ToString()) + "' type='text' style=' width:290px; border-bottom:#AABDE6 1px solid;'/>");
                        }
                        else
                        {
                            realDataTable.Append("<input fieldName='" + HttpUtility.HtmlEncode(dr["EMFieldName"].ToString()) + "' type='text' value='" + HttpUtility.HtmlEncode(dsContent.Tables[0].Rows[0][dr["EMFieldName"].ToString()].ToString()) + "' style='width:290px;border-bottom:#AABDE6 1px solid;'/>");
                        }
                        break;
                    case "4"://多选类型
                        realDataTable.Append("<tr style='height:25px'><td style='width:100px'></td><td>");
                        if (state.Equals("add"))
                        {
                            realDataTable.Append("<input fieldName='" + HttpUtility.HtmlEncode(dr["EMFieldName"].ToString()) + "' type='checkbox'/>");
                        }
                        else
                        {
                            // The stored value is compared with the exact text "True", which is
                            // what a boolean column converts to. Any other value, including an
                            // empty one, leaves the box unchecked.
                            if (dsContent.Tables[0].Rows[0][dr["EMFieldName"].ToString()].ToString() == "True")
                            {
                                realDataTable.Append("<input fieldName='" + HttpUtility.HtmlEncode(dr["EMFieldName"].ToString()) + "' type='checkbox' checked='checked'/>");
                            }
                            else
                            {
                                realDataTable.Append("<input fieldName='" + HttpUtility.HtmlEncode(dr["EMFieldName"].ToString()) + "' type='checkbox'/>");
                            }
                        }
                        realDataTable.Append("&nbsp&nbsp" + HttpUtility.HtmlEncode(dr[language].ToString()));
                        break;
                    case "8"://备注类型
                        realDataTable.Append("<tr  valign='top'><td style='width:100px' align='center'>" + HttpUtility.HtmlEncode(dr[language].ToString()) + "</td><td>");
                        if (state.Equals("add"))
                        {
                            realDataTable.Append("<textarea fieldName='" + HttpUtility.HtmlEncode(dr["EMFieldName"].ToString()) + "' style='height:100%;width:290px;border: #aabde6 1px solid;' rows='5'></textarea>");
                        }
                        else
                        {
                            realDataTable.Append("<textarea fieldName='" + HttpUtility.HtmlEncode(dr["EMFieldName"].ToString()) + "' style='height:100%;width:290px; border: #aabde6 1px solid;' rows='5'>");
                            realDataTable.Append(HttpUtility.HtmlEncode(dsContent.Tables[0].Rows[0][dr["EMFieldName"].ToString()].ToString()));
                            realDataTable.Append("</textarea>");
                        }
                        break;
                    case "26"://手动排序类型
                        // The sort field is only rendered when state is exactly "edit". Its fixed
                        // id txtSort and the OnlyNums and OrderFucus handlers tie it to functions
                        // defined on the page.
                        if (state.Equals("edit"))
                        {
                            realDataTable.Append("<tr style='height:25px'><td style='width:100px' align='center'>" + HttpUtility.HtmlEncode(dr[language].ToString()) + "</td><td>");
                            realDataTable.Append("<input id='txtSort' fieldName='" + HttpUtility.HtmlEncode(dr["EMFieldName"].ToString()) + "' type='text' value='" +
                                                 HttpUtility.HtmlEncode(dsContent.Tables[0].Rows[0][dr["EMFieldName"].ToString()].ToString()) +
                                                 "' onkeyup='OnlyNums(this)' onfocus='OrderFucus()' style='width:290px;border-bottom:#AABDE6 1px solid;'/>");
                        }
                        break;
                }
                realDataTable.Append("</td></tr>");
            }
            realDataTable.Append("</table>");
            // The finished markup is only stored here; callers read it through ResultHtml.
            resultHtml = realDataTable.ToString();
        }
    }
}
