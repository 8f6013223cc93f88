/*
 * Groups the rows of a DataSet's first table into year, quarter or month periods by a date column
 * and writes one summary row per period into a new single-table DataSet. Callers fill
 * StatisticItems before calling Execute. Execute validates the input, builds the output columns
 * from the items, walks the period range adding one row each, and then, if asked, turns the first
 * statistic column into a running total within each year. Output column 0 holds a text header such
 * as 2020年3月, and items that share an output name write into one column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using MinoLix.Util;

/// <summary>
/// 对DataSet进行时间排序的统计
/// </summary>
public class DataSetDateStatistic
{
    /// <summary>
    /// Selects both the period size and the header text format.
    /// </summary>
    DateStasticType StatisticType;
    DataSet SourceData;
    string DateField;
    DateTime StartDate;
    DateTime EndDate;
    /// <summary>
    /// When true, Execute ends with DoIteration, which accumulates the first statistic column year
    /// by year.
    /// </summary>
    bool IsIterated;

    public List<StatisticItem> StatisticItems { get; set; }
    public DataSet OutputDataSet { get; private set; }

    /// <summary>
    /// Only stores settings; the output table starts with no columns and gets them when Execute
    /// runs, so StatisticItems can still be filled after construction.
    /// </summary>
    public DataSetDateStatistic(DataSet sourceDS,
        DateStasticType dateStasticType,
        string dateFieldName,
        DateTime startDate,
        DateTime endDate,
        bool isIterated)
    {
        this.SourceData = sourceDS;
        this.StatisticType = dateStasticType;
        this.DateField = dateFieldName;
        this.StatisticItems = new List<StatisticItem>();
        this.OutputDataSet = new DataSet();
        this.OutputDataSet.Tables.Add();
        this.StartDate = startDate;
        this.EndDate = endDate;
        this.IsIterated = isIterated;
    }

    /// <summary>
    /// Same as the other constructor, but with no running totals.
    /// </summary>
    public DataSetDateStatistic(DataSet sourceDS, 
        DateStasticType dateStasticType, 
        string dateFieldName,
        DateTime startDate,
        DateTime endDate)
    {
        this.SourceData = sourceDS;
        this.StatisticType = dateStasticType;
        this.DateField = dateFieldName;
        this.StatisticItems = new List<StatisticItem>();
        this.OutputDataSet = new DataSet();
        this.OutputDataSet.Tables.Add();
        this.StartDate = startDate;
        this.EndDate = endDate;
        this.IsIterated = false;
    }

    /// <summary>
    /// 进行统计
    /// </summary>
    public void Execute()
    {
        // Validation comes first, so a missing date column or an empty item list throws before any
        // output column is added. Call Execute once per instance, because a second call would add
        // the first column name again, which DataColumnCollection rejects.
        ValidateData();

        PreAddColumn();

        switch (this.StatisticType)
        {
            case DateStasticType.Year:
                ExecuteByYear();
                break;
            case DateStasticType.Quarter:
                ExecuteBySeason();
                break;
            case DateStasticType.Month:
                ExecuteByMonth();
                break;
        }

        // Runs last because it rewrites rows the period loop has already added.
        if (IsIterated)
        {
            DoIteration();
        }
    }

    /// <summary>
    /// 按月进行统计
    /// </summary>
    private void ExecuteByMonth()
    {
        // The range includes StartDate's month and stops before EndDate, and each step keeps
        // StartDate's day. For example, 2020-11-15 to 2021-02-01 gives the rows 2020年11月, 2020年12月
        // and 2021年1月.
        for (var sDate = StartDate; sDate < EndDate; sDate = sDate.AddMonths(1))
        {
            string rowHeader = sDate.Year + "年" + sDate.Month + "月";
            // This is a deferred query, so every statistic item enumerates it again and rescans
            // the whole source table.
            var drs = SourceData.Tables[0].AsEnumerable()
                .Where(r => r.EMGet<DateTime>(DateField).Year == sDate.Year)
                .Where(r => r.EMGet<DateTime>(DateField).Month == sDate.Month);

            CalcItemAndInsert(rowHeader, drs);
        }
    }

    /// <summary>
    /// 按季度进行统计
    /// </summary>
    private void ExecuteBySeason()
    {
        // Steps three months from StartDate. Rows are matched by year and GetQuarter, not by the
        // exact three-month window from sDate.
        for (var sDate = StartDate; sDate < EndDate; sDate = sDate.AddMonths(3))
        {
            string rowHeader = sDate.Year + "年第" + sDate.GetQuarter() + "季度";
            var drs = SourceData.Tables[0].AsEnumerable()
                .Where(r => r.EMGet<DateTime>(DateField).Year == sDate.Year)
                .Where(r => r.EMGet<DateTime>(DateField).GetQuarter() == sDate.GetQuarter());

            CalcItemAndInsert(rowHeader, drs);
        }
    }

    /// <summary>
    /// 按年进行统计
    /// </summary>
    private void ExecuteByYear()
    {
        // Unlike the month and quarter loops, this loop includes EndDate's year. The query
        // captures i but is enumerated inside CalcItemAndInsert before i advances, so each row
        // sees its own year.
        for (int i = StartDate.Year; i <= EndDate.Year; i++)
        {
            string rowHeader = i.ToString() + "年";
            var drs = SourceData.Tables[0].AsEnumerable()
                .Where(r => r.EMGet<DateTime>(DateField).Year == i);

            CalcItemAndInsert(rowHeader, drs);
        }
    }

    /// <summary>
    /// 计算统计项
    /// </summary>
    /// <param name="rowHeader"></param>
    /// <param name="drs"></param>
    private void CalcItemAndInsert(string rowHeader, IEnumerable<DataRow> drs)
    {
        // A row is added for every period, even one with no matching source rows; there Sum,
        // Count and Average give 0.
        DataRow dr = OutputDataSet.Tables[0].NewRow();
        dr[0] = rowHeader;

        foreach (var item in this.StatisticItems)
        {
            // Checked once per period, so a missing source column throws on the first period,
            // after the output columns already exist.
            if (!this.SourceData.Tables[0].Columns.Contains(item.ColumnName))
            {
                throw new Exception("源数据不包含" + item.ColumnName + "字段！");
            }

            switch (item.Operator)
            {
                case StatisticOperation.Sum:
                    dr.EMSetField(item.OutputColName, drs.Sum(r => r.EMGet<decimal>(item.ColumnName)));
                    break;
                case StatisticOperation.Count:
                    // Counts every matching row, including rows that hold DBNull in this column.
                    dr.EMSetField(item.OutputColName, drs.Select(r => r[item.ColumnName]).Count());
                    break;
                case StatisticOperation.Max:
                    // Max and Min compare the raw cell objects, so the column's values must be
                    // comparable with each other.
                    dr.EMSetField(item.OutputColName, drs.Select(r => r[item.ColumnName]).Max());
                    break;
                case StatisticOperation.Min:
                    dr.EMSetField(item.OutputColName, drs.Select(r => r[item.ColumnName]).Min());
                    break;
                case StatisticOperation.Average:
                    // DefaultIfEmpty(0m) keeps Average from throwing on a period with no rows.
                    dr.EMSetField(item.OutputColName, drs.Select(r => r.EMGet<decimal>(item.ColumnName)).DefaultIfEmpty(0m).Average());
                    break;
            }
        }

        OutputDataSet.Tables[0].Rows.Add(dr);
    }

    /// <summary>
    /// 校验数据合法性
    /// </summary>
    private void ValidateData()
    {
        if (this.StatisticItems.Count == 0)
        {
            throw new Exception("至少要有一个统计项！");
        }

        if (SourceData.IsEmptyRows())
        {
            throw new Exception("输入的数据不能为空！");
        }

        if (!this.SourceData.Tables[0].Columns.Contains(DateField))
        {
            throw new Exception("源数据不包含" + DateField + "字段！");
        }
    }

    /// <summary>
    /// 预先添加输出表所需要的字段
    /// </summary>
    private void PreAddColumn()
    {
        DataTable sDT = SourceData.Tables[0];

        // The header column is added with no type, so it defaults to string.
        OutputDataSet.Tables[0].Columns.Add(GetFirstColName());

        foreach (StatisticItem item in StatisticItems)
        {
            // Items sharing an output name share one column, typed from the first such item:
            // int for Count, decimal for Average, otherwise its source column type.
            if (!OutputDataSet.Tables[0].Columns.Contains(item.OutputColName))
            {
                Type thisType = item.Operator == StatisticOperation.Count ? typeof(int)
                    : item.Operator == StatisticOperation.Average ? typeof(decimal)
                    : sDT.Columns[item.ColumnName].DataType;
                OutputDataSet.Tables[0].Columns.Add(item.OutputColName, thisType);
            }
        }
    }

    private string GetFirstColName()
    {
        switch (StatisticType)
        {
            case DateStasticType.Year:
                return "年度";
            case DateStasticType.Quarter:
                return "季度";
            case DateStasticType.Month:
                return "月度";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 按每年做迭代汇总
    /// </summary>
    private void DoIteration()
    {
        DataTable outDT = OutputDataSet.Tables[0];

        for (int i = 0; i < outDT.Rows.Count; i++)
        {
            DataRow row = outDT.Rows[i];

            if (i != 0)
            {
                DataRow prevRow = outDT.Rows[i - 1];

                // The year is the header text before 年; for example, 2020年第2季度 gives 2020. The
                // previous row already holds its accumulated value, so adding it makes a running
                // total: monthly values 5, 3, 4 in one year become 5, 8, 12, and the total
                // restarts in a new year. Only column 1, the first statistic output, is changed.
                string rowYear = row[0].ToString().Split('年')[0];
                if (rowYear == prevRow[0].ToString().Split('年')[0])
                {
                    row[1] = decimal.Parse(prevRow[1].ToString()) + decimal.Parse(row[1].ToString());
                }
            }
        }
    }

}




/// <summary>
/// Describes one statistic: the source column it reads, the output column it writes and the
/// operation applied.
/// </summary>
public class StatisticItem
{
    public string ColumnName { get; set; }
    public string OutputColName { get; set; }
    public StatisticOperation Operator { get; set; }
}

/// <summary>
/// 日期扩展
/// </summary>
public static class DateTimeExts
{
    /// <summary>
    /// 获取季度
    /// </summary>
    /// <param name="source"></param>
    /// <returns></returns>
    public static int GetQuarter(this DateTime source)
    {
        // Maps months to quarters in blocks of three; for example, August (8) gives 3.
        int month = source.Month;

        if (month >= 1 && month <= 3)
        {
            return 1;
        }
        else if (month >= 4 && month <= 6)
        {
            return 2;
        }
        else if (month >= 7 && month <= 9)
        {
            return 3;
        }
        else if (month >= 10 && month <= 12)
        {
            return 4;
        }
        else {
            return 0;
        }
    }
}
