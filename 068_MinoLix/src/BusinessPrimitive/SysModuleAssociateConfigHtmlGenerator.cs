/*
 * Builds HTML fragments of radio buttons from which one related function or one field can be
 * picked, and leaves the text in ResultHtml. The caller sets Language and SourceDS, and also
 * MenuDS for the function list, then calls one of the two Create methods; each call replaces the
 * previous result. Labels come from cache entities found through application state, with
 * GetValue(_Language) picking the text for the current language. Each lookup builds a fresh
 * EMClientDataCache bound to the given HttpApplicationState.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using MinoLix.Util;
using MinoLix.Util.DS;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MinoLix.EMData;
using EMDataCache;
using Mirono.DEO.Typed;

namespace BusinessPrimitive
{
    /// <summary>
    /// 系统功能配置-[配置关联功能]-权限配置
    /// </summary>
    public class SysModuleAssociateConfigHtmlGenerator
    {
      #region 服务器生成用于操作多选框的HTML代码
        /// <summary>
        /// Language key handed to GetValue on each entity to choose the label shown beside a radio
        /// button.
        /// </summary>
        string _Language;
        /// <summary>
        /// For the function list, its first table supplies 菜单名称, 菜单项位置 and 功能编号 per row; for the
        /// field list, only the first table's columns are read.
        /// </summary>
        DataSet sourceDS;
        /// <summary>
        /// Holds the output of whichever Create method ran last.
        /// </summary>
        string resultHtml;
        /// <summary>
        /// Each row of the first table is one menu group; row order sets the order of the
        /// fieldsets.
        /// </summary>
        DataSet menuDS;
        /// <summary>
        /// 主构造函数
        /// </summary>
        public SysModuleAssociateConfigHtmlGenerator(string Language)
        {
            this.Language = Language;
        }
        public SysModuleAssociateConfigHtmlGenerator()
        {
        }
        public string Language { get { return _Language; } set { _Language = value; } }
        public DataSet SourceDS { get { return sourceDS; } set { sourceDS = value; } }
        public string ResultHtml { get { return resultHtml; } set { resultHtml = value; } }
        public DataSet MenuDS { get { return menuDS; } set { menuDS = value; } }

        /// <summary>
        /// 生成菜单列表的HTML
        /// </summary>
        public void CreateRelationFunName(HttpApplicationState application)
        {
            StringBuilder builder = new StringBuilder();

            // When sourceDS counts as empty, menuDS is not read at all and the result is an empty
            // string.
            if (!sourceDS.IsEmptyRows())
            {
                for (int i = 0; i < menuDS.Tables[0].Rows.Count; i++)//菜单个数   
                {
                    // Doubling single quotes keeps a name inside the Select filter literal, e.g.
                    // O'Neil becomes 'O''Neil'; matches are sorted by 菜单项位置 ascending.
                    DataRow[] rows = sourceDS.Tables[0].Select("菜单名称='" + menuDS.Tables[0].Rows[i]["菜单名称"].ToString().Replace("'", "''") + "'", "菜单项位置 asc");
                    // A menu with no matching functions produces no fieldset.
                    if (rows.Length > 0)
                    {
                        builder.Append("<fieldset style=\"width:96%;border-bottom:0px; border-top:solid 1px gray; border-left:0px; border-right:0px;\">");
                        builder.Append(string.Format("<legend>{0}</legend>", menuDS.Tables[0].Rows[i]["菜单名称"].ToString()));
                        builder.Append("<table style=\"width: 100%\" border=\"0px\" align=\"center\">");
                        for (int k = 0; k < rows.Length; k++)
                        {
                            // Three radios per table row: k = 0 opens a row and k = 2 closes it,
                            // then k = 3 opens the next.
                            if (k % 3 == 0)
                            {
                                builder.Append("<tr>");

                            }

                            // Each 功能编号 is converted to int and used to find the module whose
                            // label is shown.
                            SysModuleList module = GetModeleEntity(application, Convert.ToInt32(rows[k]["功能编号"]));

                            // Every radio is named 'a', so only one choice is possible across all
                            // fieldsets; value carries the function number and displayMember the
                            // label.
                            builder.Append("<td style=\"width:220px\"><input type='radio' name='a' value='" + rows[k]["功能编号"].ToString() + "' displayMember='" + module.GetValue(_Language) + "'/>"
                                + module.GetValue(_Language) + "</td>");
                            if ((k + 1) % 3 == 0)
                            {
                                builder.Append("</tr>");

                            }

                        }
                        builder.Append("</table>");
                        builder.Append("</fieldset>");
                    }

                }
            }
            resultHtml = builder.ToString();
        }
        /// <summary>
        /// 生成字段列表的HTML
        /// </summary>
        public void CreateRelationFieldName(HttpApplicationState application,string funCode)
        {
            // The table is opened up front, so a source with no columns still yields an empty
            // table.
            StringBuilder sb = new StringBuilder("<table border='0' cellpadding='0' cellspacing='0' style='width:100% ; height:auto; border-collapse:collapse;'>");
            if (sourceDS.Tables[0].Columns.Count > 0)
            {
                int count = 0;
                for (int i = 0; i < sourceDS.Tables[0].Columns.Count; i++)
                {
                    // String columns whose MaxLength equals int.MaxValue are left out; every other
                    // column is listed.
                    if (!(sourceDS.Tables[0].Columns[i].DataType.Name == "String" && sourceDS.Tables[0].Columns[i].MaxLength == int.MaxValue))
                    {
                        // count advances only for listed columns, so skipped columns do not break
                        // the grid of four per row.
                        if (count % 4 == 0)
                        {
                            sb.Append("<tr>");
                        }
                        // The setting is matched on funCode and the column name; funCode is
                        // converted on every pass.
                        SysBaseViewFindConfig sysbfc = GetTempEntity(application, Convert.ToInt32(funCode), sourceDS.Tables[0].Columns[i].ColumnName);
                        if (sysbfc != null)
                        {
                            sb.Append("<td><input type='radio' name='a' value='" + sourceDS.Tables[0].Columns[i].ColumnName.ToString() + "' displayMember='" + sysbfc.GetValue(_Language) + "'/>" + sysbfc.GetValue(_Language) + "</td>");
                        }
                        else
                        {
                            // With no matching setting, the raw column name serves as both value
                            // and label.
                            sb.Append("<td><input type='radio' name='a' value='" + sourceDS.Tables[0].Columns[i].ColumnName.ToString() + "' displayMember='" + sourceDS.Tables[0].Columns[i].ColumnName + "'/>" + sourceDS.Tables[0].Columns[i].ColumnName + "</td>");
                        }
                        if ((count + 1) % 4 == 0)
                        {
                            sb.Append("</tr>");
                        }
                        count++;

                    }

                }
            }

            sb.Append("</table>");
            resultHtml = sb.ToString();
        }
        /// <summary>
        /// Returns the first view setting whose GNID and FieleName match; the caller treats null as
        /// no setting found.
        /// </summary>
        SysBaseViewFindConfig GetTempEntity(HttpApplicationState application,int funCode, string ColumnName)
        {
            EntitySet<SysBaseViewFindConfig> _baseVFEntity = new EMClientDataCache() { DataCacheContainer = application }.SysBaseViewFindConfig;
            //查找配置信息
            return _baseVFEntity.FindFirst(new string[] { "GNID", "FieleName" }, new object[] { funCode, ColumnName });

        }
        /// <summary>
        /// Returns the first module whose FunctionID equals funCode.
        /// </summary>
        SysModuleList GetModeleEntity(HttpApplicationState application, int funCode)
        {
            return new EMClientDataCache() { DataCacheContainer = application }.SysModuleList.FindFirst("FunctionID", funCode);
        }
        #endregion
    }
}
