/*
 * Builds DevExpress chart series from the first table of a DataSet. GetWebChartSeries picks a view
 * from a chart type code and creates a two-column table, with the argument as text and the value
 * as double. StatisticCount fills that table, and the series is then bound to it. Statistic codes
 * 1 to 6 group rows by argument text: 1 and 3 sum, 2 counts, 4 keeps the minimum, 5 keeps the
 * maximum and 6 averages. Other codes copy rows one to one. The oldValue field passes the caller's
 * original value column name from GetWebChartSeries to StatisticCount, so StatisticCount depends
 * on GetWebChartSeries having set it first. setChartStyle sizes the control separately.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using DevExpress.XtraCharts.Web;
using DevExpress.XtraCharts;

namespace MinoLix.ChartDisplayOperator
{
    /// <summary>
    /// 页面展示图表样式
    /// </summary>
    public class ChartDisplayOperator
    {
        /// <summary>
        /// Holds the value column name as passed in, before any "_1" suffix; StatisticCount reads
        /// it to detect that the argument and value columns were the same.
        /// </summary>
        string oldValue;
        /// <summary>
        /// 设置页面与统计图表的关系
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public Series GetWebChartSeries(DataSet ds, string Argument, string value, string chartType, string statistic, string displayContent, string collectWayDetail)
        {
            oldValue = value;
            // A DataTable cannot hold two columns with the same name, so when both names match the
            // value column becomes e.g. "Qty_1" while the argument stays "Qty".
            if (Argument == value)
            {
                value = value + "_1";
            }
            Series series1 = new Series();
            setChartType(chartType, series1);
            DataTable dt = new DataTable();
            DataColumn dcArgument = new DataColumn(Argument, typeof(string));

            DataColumn dcValue = new DataColumn(value, typeof(double));

            dt.Columns.Add(dcValue);
            dt.Columns.Add(dcArgument);
            StatisticCount(ds, ref dt, Argument, value, dcArgument, dcValue, statistic);
            // Compares against the unsuffixed name, so in the "Qty"/"Qty" case the series is named
            // "Qty" rather than "Qty_1".
            if (oldValue == Argument)
            {
                series1.Name = Argument;
            }
            else
            {
                series1.Name = value;
            }
            series1.ArgumentDataMember = Argument;
            // The value member must be the possibly suffixed name, because that is the column that
            // exists in dt.
            series1.ValueDataMembersSerializable = value;
            if (displayContent == "1")
            {
                series1.PointOptions.PointView = PointView.Values;
            }
            else
            {
                series1.PointOptions.PointView = PointView.Argument;
            }
            // Code "5" is the pie view chosen in setChartType; its legend shows the argument and
            // the value as a percentage.
            if (chartType == "5")
            {
                series1.LegendPointOptions.PointView = PointView.ArgumentAndValues;
                series1.LegendPointOptions.ValueNumericOptions.Format = NumericFormat.Percent;
                series1.PointOptions.PointView = PointView.ArgumentAndValues;
                series1.PointOptions.ValueNumericOptions.Format = NumericFormat.Percent;
                series1.PointOptions.PointView = PointView.Argument;
            }
            series1.DataSource = dt;
            return series1;
        }

        /// <summary>
        /// 设置chart控件的样式，宽、高、等
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="webC1"></param>
        public static void setChartStyle(string width, string height, DevExpress.XtraCharts.Web.WebChartControl webC1, string paletteName)
        {
            // Width must be an integer string or Int64.Parse throws. Larger widths are capped,
            // e.g. "40000" becomes 32766 pixels, while height is passed through unchanged.
            if (Int64.Parse(width) > 32766)
            {
                webC1.Width = Unit.Parse("32766");
            }
            else
            {
                webC1.Width = Unit.Parse(width);
            }
            webC1.Height = Unit.Parse(height);
            webC1.PaletteName = paletteName;
        }

        /// <summary>
        /// series1的类型
        /// </summary>
        /// <param name="chartType"></param>
        /// <param name="series1"></param>
        private static void setChartType(string chartType, Series series1)
        {
            // Codes "1" and "2" both give a bar view; any other code leaves the series with its
            // default view.
            switch (chartType)
            {
                case "1":
                    series1.ChangeView(ViewType.Bar);
                    break;
                case "2":
                    series1.ChangeView(ViewType.Bar);
                    break;
                case "3":
                    series1.ChangeView(ViewType.Line);
                    break;
                case "4":
                    series1.ChangeView(ViewType.Area);
                    break;
                case "5":
                    series1.ChangeView(ViewType.Pie);
                    break;
            }
        }
        /// <summary>
        /// 数据统计计算
        /// </summary>
        /// <param name="ds">数据集</param>
        /// <param name="dt">A数据集</param>
        /// <param name="Argument">Argument</param>
        /// <param name="value">value</param>
        /// <param name="dcArgument">dcArgument</param>
        /// <param name="dcValue">dcValue</param>
        /// <param name="statistic">statistic</param>
        private void StatisticCount(DataSet ds, ref DataTable dt, string Argument, string value, DataColumn dcArgument, DataColumn dcValue, string statistic)
        {
            // A null statistic converts to 0 and takes the copy branch, while an empty or
            // non-numeric string throws. A value such as "1.5" passes the range test but matches
            // no case below, so the table stays empty.
            if (Convert.ToDouble(statistic) >= 1.0 && Convert.ToDouble(statistic) <= 6.0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    // The first source row seeds the table; each later row either updates the row
                    // with the same argument or appends a new one.
                    if (dt.Rows.Count == 0)
                    {
                        dr[dcArgument] = ds.Tables[0].Rows[i][Argument];
                        switch (statistic)
                        {
                            case "1":
                            case "3":
                            case "4":
                            case "5":
                                setinitializtionValue(ds, dt, value, dcValue, i, dr);
                                break;
                            case "2":
                                dr[dcValue] = "1";
                                dt.Rows.Add(dr);
                                break;
                            case "6":
                                // For code "6" the whole average is computed during the first
                                // outer iteration. Later iterations find every argument already
                                // present, and there is no "6" case in the update switch, so they
                                // change nothing.
                                DataColumn dccount = new DataColumn("count", typeof(int));
                                dt.Columns.Add(dccount);
                                for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
                                {
                                    int ct = 0;
                                    int sub = 0;
                                    for (int count = 0; count < dt.Rows.Count; count++)
                                    {
                                        // Looks for an existing row with the same argument text;
                                        // ct flags a match and sub holds its index.
                                        if (ds.Tables[0].Rows[j][Argument].ToString() == dt.Rows[count][Argument].ToString())
                                        {
                                            ct = 1;
                                            sub = count;
                                            break;
                                        }
                                    }
                                    if (ct == 0)
                                    {
                                        DataRow dr1 = dt.NewRow();
                                        dr1[Argument] = ds.Tables[0].Rows[j][Argument];
                                        dr1[value] = ds.Tables[0].Rows[j][value];
                                        dr1["count"] = 1;
                                        dt.Rows.Add(dr1);
                                    }
                                    else
                                    {
                                        // DBNull values count as 0 in the running sum but still
                                        // increase the row count.
                                        dt.Rows[sub][value] = (dt.Rows[sub][value] == System.DBNull.Value ? 0 : double.Parse(dt.Rows[sub][value].ToString())) + (ds.Tables[0].Rows[j][value] == System.DBNull.Value ? 0 : double.Parse(ds.Tables[0].Rows[j][value].ToString()));
                                        dt.Rows[sub]["count"] = int.Parse(dt.Rows[sub]["count"].ToString()) + 1;
                                    }
                                }
                                for (int z = 0; z < dt.Rows.Count; z++)
                                {
                                    // Turns each sum into an average, e.g. source rows (A,2),
                                    // (A,4), (B,3) give sums A=6 with count 2 and B=3 with count
                                    // 1, so the averages are A=3 and B=3.
                                    dt.Rows[z][value] = (dt.Rows[z][value] == System.DBNull.Value ? 0 : double.Parse(dt.Rows[z][value].ToString())) / int.Parse(dt.Rows[z]["count"].ToString());
                                }
                                // The helper count column is removed so the bound table again
                                // holds only the argument and value columns.
                                dt.Columns.Remove("count");
                                break;
                        }
                    }
                    else
                    {
                        int k = 0;
                        // Linear search by argument text, so the total work grows with the source
                        // row count times the number of distinct arguments.
                        for (; k < dt.Rows.Count; k++)
                        {
                            if (dt.Rows[k][Argument].ToString() == ds.Tables[0].Rows[i][Argument].ToString())
                            {
                                double num = 0;
                                // A value column missing from either table counts as 0, as does
                                // DBNull.
                                if (dt.Columns.Contains(value))
                                {
                                    num = dt.Rows[k][value] == System.DBNull.Value ? 0 : System.Convert.ToDouble(dt.Rows[k][value]);
                                }
                                double num1 = 0;
                                if (ds.Tables[0].Columns.Contains(value))
                                {
                                    num1 = ds.Tables[0].Rows[i][value] == System.DBNull.Value ? 0 : System.Convert.ToDouble(ds.Tables[0].Rows[i][value]);
                                }
                                switch (statistic)
                                {
                                    case "1":
                                        dt.Rows[k][dcValue] = num + num1;
                                        break;
                                    case "2":
                                        // Code "2" counts rows: each repeat of an argument adds 1
                                        // to the count seeded as 1.
                                        dt.Rows[k][value] = num + 1;
                                        break;
                                    case "3":
                                        dt.Rows[k][dcValue] = num1 + num;
                                        break;
                                    case "4":
                                        // Code "4" keeps the smaller value and code "5" the
                                        // larger. For example, with code "5", rows (A,2), (B,7),
                                        // (A,5) give A=2 then B=7, and finally A=5 because 2 is
                                        // less than 5.
                                        if (num > num1)
                                        {
                                            dt.Rows[k][dcValue] = num1;
                                        }
                                        break;
                                    case "5":
                                        if (num < num1)
                                        {
                                            dt.Rows[k][dcValue] = num1;
                                        }
                                        break;
                                }
                                break;
                            }
                        }
                        // The loop ran past the last row without breaking, so this argument has
                        // not been seen and gets a new row, seeded as in the first-row case.
                        if (k >= dt.Rows.Count)
                        {
                            dr[dcArgument] = ds.Tables[0].Rows[i][Argument];
                            switch (statistic)
                            {
                                case "1":
                                case "3":
                                case "4":
                                case "5":
                                    setinitializtionValue(ds, dt, value, dcValue, i, dr);
                                    continue;
                                case "2":
                                    dr[dcValue] = "1";
                                    dt.Rows.Add(dr);
                                    continue;

                            }
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dt.NewRow();
                    // The column count tested is that of the source table. With fewer than two
                    // columns only the argument is copied and the value is left null.
                    if (ds.Tables[0].Columns.Count >= 2)
                    {
                        dr[Argument] = ds.Tables[0].Rows[i][Argument];
                        if (!String.IsNullOrEmpty(value))
                        {
                            // When argument and value were the same column, the argument itself is
                            // copied into the suffixed value column and converted to double, so it
                            // must be numeric.
                            if (Argument == oldValue)
                            {
                                dr[value] = ds.Tables[0].Rows[i][Argument];
                            }
                            else
                            {
                                dr[value] = ds.Tables[0].Rows[i][value];
                            }
                        }
                    }
                    else
                    {
                        dr[Argument] = ds.Tables[0].Rows[i][Argument];
                    }
                    dt.Rows.Add(dr);
                }
            }
        }

        /// <summary>
        /// 初始化参数值
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="dt"></param>
        /// <param name="value"></param>
        /// <param name="dcValue"></param>
        /// <param name="i"></param>
        /// <param name="dr"></param>
        private void setinitializtionValue(DataSet ds, DataTable dt, string value, DataColumn dcValue, int i, DataRow dr)
        {
            // The source lacks the value column when it was renamed with "_1", for example; the
            // new row then starts at 0.
            if (ds.Tables[0].Columns.Contains(value) == false)
            {
                dr[dcValue] = 0;
            }
            else
            {
                dr[dcValue] = ds.Tables[0].Rows[i][value];
            }
            dt.Rows.Add(dr);
        }
    }
}
